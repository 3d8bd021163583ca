/*
 * Each time it is shown, it subscribes to the prize and draw-result events, clears the old result
 * and asks the server for the prize list. Hiding it removes both subscriptions. The prizes are
 * read from User.Local.LocalUserSHRoom.JiangPin, and a draw result is looked up as an index into
 * that same list.
 */
using System;
using System.Text;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Lucky wheel: on opening it asks for the prizes (4116 → 4117, room JiangPin); the spin button
/// draws with Choujiang (4114 → 4115, the prize index won).
/// </summary>
public class ZhuanPan : UIBaseWindow
{
    public UILabel prizesLabel;
    public UILabel resultLabel;
    public GameObject spinButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_ZhuanPan;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(spinButton).onClick = SpinClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Removing before adding leaves exactly one subscription when the window is shown again
        // without a hide in between.
        MessageManager.Instance.Action_MSG_S2C_jiangPin_Action -= ShowPrizes;
        MessageManager.Instance.Action_MSG_S2C_jiangPin_Action += ShowPrizes;
        MessageManager.Instance.Action_MSG_S2C_Cheat_Action -= ShowResult;
        MessageManager.Instance.Action_MSG_S2C_Cheat_Action += ShowResult;
        resultLabel.text = "";
        MessageManager.MSG_C2S_jiangPin();
    }

    public override void HideWindow(Action onComplete = null)
    {
        // Unsubscribing before the base hide stops replies that arrive after closing from writing
        // to this window's labels.
        MessageManager.Instance.Action_MSG_S2C_jiangPin_Action -= ShowPrizes;
        MessageManager.Instance.Action_MSG_S2C_Cheat_Action -= ShowResult;
        base.HideWindow(onComplete);
    }

    void ShowPrizes()
    {
        StringBuilder sb = new StringBuilder("奖品：");
        foreach (int prize in User.Local.LocalUserSHRoom.JiangPin)
        {
            sb.Append(prize).Append(" ");
        }
        // Trim drops the space left after the last prize.
        prizesLabel.text = sb.ToString().Trim();
    }

    void ShowResult(int jiang)
    {
        var prizes = User.Local.LocalUserSHRoom.JiangPin;
        // An index inside the list shows that prize, and any other value shows the raw number.
        // Example: with JiangPin [10, 50, 100], jiang 1 shows 50 and jiang 5 shows 5.
        resultLabel.text = "抽中：" + (jiang >= 0 && jiang < prizes.Count ? prizes[jiang] : jiang);
    }

    void SpinClick(GameObject button)
    {
        MessageManager.Instance.Choujiang();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
    }
}
