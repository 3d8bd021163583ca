// Stands in for NGUI's event side: EventDelegate, UIEventListener, UIButton, UIToggle.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    public void Execute()
    {
        if (mCallback != null)
        {
            mCallback();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null)
        {
            return null;
        }
        foreach (EventDelegate del in list)
        {
            if (del != null && Equals(del.mCallback, callback))
            {
                return del;
            }
        }
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate del in new List<EventDelegate>(list))
        {
            if (del != null)
            {
                del.Execute();
            }
        }
    }
}

// A disabled UIButton stands for NGUI's disabled collider: no events reach its object.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public VoidDelegate onDragEnd;
    public BoolDelegate onPress;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    bool Reachable
    {
        get
        {
            UIButton button = GetComponent<UIButton>();
            return button == null || !button.enabled || button.isEnabled;
        }
    }

    void OnClick()
    {
        if (onClick != null && Reachable)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null && Reachable)
        {
            onPress(gameObject, isPressed);
        }
    }

    void OnDragEnd()
    {
        if (onDragEnd != null && Reachable)
        {
            onDragEnd(gameObject);
        }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] bool mIsEnabled = true;

    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        // NGUI's setter also turns the button's collider on or off and shows its disabled colour;
        // here it only stores the flag.
        set { mIsEnabled = value; }
    }

    void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public bool value;

    /// <summary>
    /// NGUI's toggle also runs its onChange delegates and updates its checkmark; this one only
    /// flips value.
    /// </summary>
    void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}
