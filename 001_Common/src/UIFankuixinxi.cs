/*
 * Daily reward window. The amount is read from User.wxinfo each time the window is shown. Claiming
 * sends the request and hides the window straight away, without waiting for the server.
 */
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Daily reward, opened by the lobby when User.Local.dayReward is set: shows
/// User.wxinfo.DayRewardGold; claiming sends MSG_C2S_DayReward (819).
/// </summary>
public class UIFankuixinxi : UIBaseWindow
{
    public UILabel goldLabel;
    public GameObject claimButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIFankuixinxi;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(claimButton).onClick = ClaimClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // For an amount of 5 the label reads 每日奖励：5房卡.
        goldLabel.text = "每日奖励：" + User.wxinfo.DayRewardGold + "房卡";
    }

    void ClaimClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_DayReward();
        UIManager.GetInstance().HideWindow(windowID);
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
