using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Lobby share window: share the game to a WeChat friend or to Moments. A successful share asks
/// for the share reward (1558 type 1 or 2, ShareManager.ShareResultHandler).
/// </summary>
public class UIFenxiang : UIBaseWindow
{
    public GameObject weChatButton;
    public GameObject momentsButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIFenxiang;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(weChatButton).onClick = go => ShareManager.Instance.ShareMainWeChat();
        UIEventListener.Get(momentsButton).onClick = go => ShareManager.Instance.ShareWechatMoments();
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

}
