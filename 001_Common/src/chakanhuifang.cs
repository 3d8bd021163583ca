/*
 * Sends a playback request for the code typed into InputCode, after playing the click sound. The
 * mahjong button sends game type 0 and the other button sends 3.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// 查看他人回放：输入别人分享的回放码，按麻将或捉麻子请求这一局的回放（808）
/// </summary>
public class chakanhuifang : UIBaseWindow
{
    public UIInput InputCode;
    public UIButton UIButtonMaJiang;
    public UIButton UIButtonZhuoMaZi;
    public UIButton UIButtonClose;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_chakanhuifang;
        preWindowID = WindowID.WindowID_Zhanji;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(UIButtonMaJiang.gameObject).onClick = go => Send(0);
        UIEventListener.Get(UIButtonZhuoMaZi.gameObject).onClick = go => Send(3);
        UIEventListener.Get(UIButtonClose.gameObject).onClick = go => UIManager.GetInstance().HideWindow(windowID);
    }

    void Send(int type)
    {
        AudioClip clip = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
        MusicManager.Instance.PlayAudioSource(clip);
        // The input text is sent exactly as typed, even when it is empty.
        MessageManager.Instance.MSG_C2S_SHRoomPlayBack(InputCode.value, type);
    }
}
