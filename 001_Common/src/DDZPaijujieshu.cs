/*
 * Popup that fills three result rows from the local room's resultList when shown, and on the
 * cancel button returns to the main menu after clearing the local user's state. Both buttons are
 * bound once in InitWindowOnAwake, and the window registers as a PopUp that leaves other windows
 * as they are.
 */
using UnityEngine;
using System;
using TinyFrameWork;
using Common;
using System.Collections.Generic;

public class DDZPaijujieshu : UIBaseWindow
{
    public UIButton UIfenxiang;
    public UIButton UIquxiao;
    public DDZPaijujieshuItem PaijujieshuItem0;
    public DDZPaijujieshuItem PaijujieshuItem1;
    public DDZPaijujieshuItem PaijujieshuItem2;

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Entries map to rows by position, and only indexes 0 to 2 are used, so further entries
        // are not shown; a row with no entry keeps whatever SetData last wrote to it.
        List<DdzAllResult> Result = User.Local.LocalUserSHRoom.resultList;
        if (Result.Count > 0)
        {
            PaijujieshuItem0.SetData(Result[0]);
        }

        if (Result.Count > 1)
        {
            PaijujieshuItem1.SetData(Result[1]);
        }

        if (Result.Count > 2)
        {
            PaijujieshuItem2.SetData(Result[2]);
        }
    }

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.windowType = UIWindowType.PopUp;
        windowData.colliderMode = UIWindowColliderMode.Normal;
        this.windowID = WindowID.WindowID_UIDDZPaijujieshu;
    }

    public void SetpreWindowID(WindowID windowID)
    {
        this.preWindowID = windowID;
    }

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(UIfenxiang.gameObject).onClick = ButtonClick0;
        UIEventListener.Get(UIquxiao.gameObject).onClick = ButtonClick1;
    }

    private void ButtonClick0(GameObject button)
    {
        // Sharing leaves this window open; only the cancel button closes it.
        Debuger.Log("分享按钮");
        //点击分享
        ShareManager.Instance.CaptureWeChatMoments();
    }
    private void ButtonClick1(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("ui_click", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // User.Local.Clean runs after the hide and before the main menu is shown, so
        // MainMenu.ShowWindow, which reads User.Local to fill its labels, sees the cleared state.
        UIManager.GetInstance().HideWindow(WindowID.WindowID_UIDDZPaijujieshu);
        User.Local.Clean();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
        MessageManager.Instance.MSG_C2S_WarnPrompt();
    }

    public override void DestroyWindow()
    {
        base.DestroyWindow();
    }

    public override void HideWindow(Action action = null)
    {
        base.HideWindow(action);
    }

}
