/*
 * Shows a player's match progress after a round. InitData fills it from a Match_RoundEnd. Give-up
 * is two-step: the button only sends the request. The server's give-up event, listened to only
 * while the window is shown, hides the window, clears the local user's state and opens the lobby.
 */
using System;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Match progress after a round (mahjong table): round, rank among players; give up when allowed.
/// </summary>
public class UIJinJiMJ : UIBaseWindow
{
    public UILabel matchNameLabel;
    public UILabel roundLabel;
    public UILabel rankLabel;
    public GameObject giveUpButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIJinJiMJ;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(giveUpButton).onClick = GiveUpClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Unsubscribing first keeps a repeated ShowWindow from adding a second handler.
        MessageManager.Instance.Action_MSG_S2C_Match_GiveUp -= GaveUp;
        MessageManager.Instance.Action_MSG_S2C_Match_GiveUp += GaveUp;
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_Match_GiveUp -= GaveUp;
        base.HideWindow(onComplete);
    }

    public void InitData(Match_RoundEnd roundEnd)
    {
        matchNameLabel.text = roundEnd.matchName;
        roundLabel.text = "第" + roundEnd.curLun + "轮";
        // For example, rank 3 of 16 players reads "排名：3/16".
        rankLabel.text = "排名：" + roundEnd.rank + "/" + roundEnd.allUserNum;
        // The button appears only when the round allows leaving.
        giveUpButton.SetActive(roundEnd.canLeave);
    }

    void GiveUpClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_Match_GiveUp();
    }

    void GaveUp()
    {
        UIManager.GetInstance().HideWindow(windowID);
        // The local state is cleared before the lobby opens.
        User.Local.Clean();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
    }
}
