using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Zhuo Mazi round result in a match; the table shows it briefly and clears itself.
/// </summary>
public class UIDDZjieguojiesuan_match : UIDDZjieguojiesuan
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        windowID = WindowID.WindowID_UIDDZjieguojiesuan_match;
    }

    protected override void ContinueClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
