/*
 * Animates a dealt tile flying to its slot with an NGUI TweenPosition. StartTweenPositionAni is a
 * coroutine: Type picks one of four start/target vector pairs (bottom, right, top, left), and
 * Index moves the target along that seat's row by a fixed step. Each branch sets the tween's
 * values, restarts it and registers OnFinished. When the tween ends, OnFinished stores the final
 * local position in TargetVector and disables the tween. OnFinished1 and OnFinished2 do the same
 * and also set a flag on UpdateCard.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BRIDEMEX;

public class FaPaiAni : MonoBehaviour
{
    public TweenPosition tweenPosition;
    public Vector3 TarVec;
    public Vector3 TargetVector;
    /// <summary>
    /// Per-slot row steps. The X steps are used for bottom (440) and top (-183), and the Y steps
    /// for right (130) and left (-127).
    /// </summary>
    Vector3 DisX1 = new Vector3(440, 0, 0);
    Vector3 DisX2 = new Vector3(-183, 0, 0);
    Vector3 DisY1 = new Vector3(0, 130, 0);
    Vector3 DisY2 = new Vector3(0, -127, 0);
    Vector3 BottomStartVec = new Vector3(-100, 453, 0);
    Vector3 BottomTarVec = new Vector3(-695, 0, 0);
    Vector3 RightStartVec = new Vector3(-559, 59, 0);
    Vector3 RightTarVec = new Vector3(0, -151, 0);
    Vector3 TopStartVec = new Vector3(0, -363, 0);
    Vector3 TopTarVec = new Vector3(318, -43, 0);
    Vector3 LeftStartVec = new Vector3(551, 66, 0);
    Vector3 LeftTarVec = new Vector3(0, 245, 0);

    public float AniTimes3 = 0.3f;
    /// <summary>
    /// A Type outside 0 to 3 changes nothing. Every call then yields a single 0.1 s wait, which is
    /// shorter than the default 0.3 s tween.
    /// </summary>
    public IEnumerator StartTweenPositionAni(int Type, int Index)
    {
        if (Type == 0)
        {
            tweenPosition.transform.localPosition = BottomStartVec;
            // Example: Index 2 gives (-695,0,0) + 2*(440,0,0) = (185,0,0).
            TarVec = BottomTarVec + Index * DisX1;
            tweenPosition.duration = AniTimes3;
            tweenPosition.from = BottomStartVec;
            tweenPosition.to = TarVec;
            tweenPosition.style = UITweener.Style.Once;
            tweenPosition.enabled = true;
            tweenPosition.gameObject.SetActive(true);
            // Rewinds the tween so that a reused component plays again from the start position.
            tweenPosition.ResetToBeginning();
            EventDelegate.Add(tweenPosition.onFinished, OnFinished);
        }
        else if (Type == 1)
        {
            tweenPosition.transform.localPosition = RightStartVec;
            // Example: Index 2 gives (0,-151,0) + (0,260,0) = (0,109,0).
            TarVec = RightTarVec + Index * DisY1;
            tweenPosition.duration = AniTimes3;
            tweenPosition.from = RightStartVec;
            tweenPosition.to = TarVec;
            tweenPosition.style = UITweener.Style.Once;
            tweenPosition.enabled = true;
            tweenPosition.gameObject.SetActive(true);
            tweenPosition.ResetToBeginning();
            EventDelegate.Add(tweenPosition.onFinished, OnFinished);
        }
        else if (Type == 2)
        {
            tweenPosition.transform.localPosition = TopStartVec;
            // Example: Index 3 gives (318,-43,0) + (-549,0,0) = (-231,-43,0).
            TarVec = TopTarVec + DisX2 * Index;
            tweenPosition.duration = AniTimes3;
            tweenPosition.from = TopStartVec;
            tweenPosition.to = TarVec;
            tweenPosition.style = UITweener.Style.Once;
            tweenPosition.enabled = true;
            tweenPosition.gameObject.SetActive(true);
            tweenPosition.ResetToBeginning();
            EventDelegate.Add(tweenPosition.onFinished, OnFinished);
        }
        else if (Type == 3)
        {
            tweenPosition.transform.localPosition = LeftStartVec;
            // Example: Index 1 gives (0,245,0) + (0,-127,0) = (0,118,0).
            TarVec = LeftTarVec + DisY2 * Index;
            tweenPosition.duration = AniTimes3;
            tweenPosition.from = LeftStartVec;
            tweenPosition.to = TarVec;
            tweenPosition.style = UITweener.Style.Once;
            tweenPosition.enabled = true;
            tweenPosition.gameObject.SetActive(true);

            tweenPosition.ResetToBeginning();
            EventDelegate.Add(tweenPosition.onFinished, OnFinished);
        }
        yield return new WaitForSeconds(0.1f);

    }
    public void OnFinished()
    {
        // Reads this component's own transform, captured once the tween has reached its target.
        TargetVector = this.transform.localPosition;
        tweenPosition.enabled = false;
    }

    /// <summary>
    /// Not registered by StartTweenPositionAni, and identical to OnFinished2. It also sets the
    /// shared UpdateCard.instance.IsALreadyDoAni flag.
    /// </summary>
    public void OnFinished1()
    {
        TargetVector = this.transform.localPosition;
        tweenPosition.enabled = false;
        UpdateCard.instance.IsALreadyDoAni = true;
    }
    public void OnFinished2()
    {
        TargetVector = this.transform.localPosition;
        tweenPosition.enabled = false;
        UpdateCard.instance.IsALreadyDoAni = true;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
