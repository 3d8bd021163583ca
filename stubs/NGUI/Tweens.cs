// Stands in for NGUI's tweens (UITweener, TweenPosition) and SpringPanel: they advance each frame by Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
    }

    public Style style = Style.Once;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;

    protected abstract void OnUpdate(float factor);

    protected void Update()
    {
        // NGUI tweens ignore the time scale by default; this one advances by scaled
        // Time.deltaTime, so it halts while the time scale is zero.
        mFactor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (mFactor >= 1f)
        {
            mFactor = 1f;
            OnUpdate(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            OnUpdate(mFactor);
        }
    }

    public void ResetToBeginning()
    {
        mFactor = 0f;
        OnUpdate(mFactor);
    }

    public void PlayForward()
    {
        enabled = true;
        Update();
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        float factor = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
        Vector3 after = transform.localPosition + (target - transform.localPosition) * factor;
        Vector3 left = target - after;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
    }
}
