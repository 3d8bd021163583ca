/*
 * Update prompt window showing the Android and iOS download addresses from User.wxinfo, refreshed
 * on every show. Close only hides it.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Upgrade prompt, opened by the lobby after 5651: the download addresses of User.wxinfo.
/// </summary>
public class UIGengxin : UIBaseWindow
{
    public UILabel androidUrlLabel;
    public UILabel iosUrlLabel;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIGengxin;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // The values are read at show time, so a later change to User.wxinfo appears only after
        // the window is reopened.
        androidUrlLabel.text = User.wxinfo.androidUrl;
        iosUrlLabel.text = User.wxinfo.iosUrl;
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
