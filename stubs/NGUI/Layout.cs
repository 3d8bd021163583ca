// Stands in for NGUI's layout and dragging: UIGrid, UIScrollView, UIDragScrollView, UIDragDropItem.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public int maxPerLine;

    void Update()
    {
        Reposition();
        enabled = false;
    }

    // Active children in child order, left to right, starting a new row after maxPerLine (0: one row).
    public void Reposition()
    {
        int index = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            int x = maxPerLine > 0 ? index % maxPerLine : index;
            int y = maxPerLine > 0 ? index / maxPerLine : 0;
            child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, child.localPosition.z);
            index++;
        }
    }
}

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public enum DragEffect
    {
        None,
        Momentum,
        MomentumAndSpring,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public OnDragNotification onDragStarted;
    public OnDragNotification onDragFinished;
    public OnDragNotification onStoppedMoving;

    bool mDragging;

    public bool shouldMoveVertically
    {
        get { return movement == Movement.Vertical; }
    }

    public void Press(bool pressed)
    {
        if (pressed || !mDragging)
        {
            return;
        }
        // NGUI's scroll view glides on momentum and springs back after release, raising
        // onStoppedMoving only once it rests; this stub stops at once and raises both callbacks
        // together.
        mDragging = false;
        if (onDragFinished != null)
        {
            onDragFinished();
        }
        if (onStoppedMoving != null)
        {
            onStoppedMoving();
        }
    }

    public void Drag(Vector2 delta)
    {
        if (!mDragging)
        {
            mDragging = true;
            if (onDragStarted != null)
            {
                onDragStarted();
            }
        }
        Vector3 move = shouldMoveVertically ? new Vector3(0f, delta.y, 0f) : new Vector3(delta.x, 0f, 0f);
        transform.localPosition += move;
    }
}

// Forwards the presses and drags on its object to the scroll view it belongs to.
public class UIDragScrollView : MonoBehaviour
{
    /// <summary>
    /// NGUI looks up the parent scroll view when none is set; here nothing is forwarded until
    /// scrollView is assigned.
    /// </summary>
    UIScrollView mScrollView;

    public UIScrollView scrollView
    {
        get { return mScrollView; }
        set { mScrollView = value; }
    }

    void OnPress(bool pressed)
    {
        if (mScrollView != null && enabled)
        {
            mScrollView.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (mScrollView != null && enabled)
        {
            mScrollView.Drag(delta);
        }
    }
}

public class UIDragDropItem : MonoBehaviour
{
}
