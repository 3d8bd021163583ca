using System.Collections.Generic;
using System.Text;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Mahjong hand result (4885): one xiaojujieshuItem row per result with the player and the
/// hand's score, the luck tiles and the bao tile. Closing shows the final result once the room is
/// over, otherwise clears the table and sends ready for the next hand.
/// </summary>
public class UIjieguojiesuan : UIBaseWindow
{
    public xiaojujieshuItem item0;
    public xiaojujieshuItem item1;
    public xiaojujieshuItem item2;
    public xiaojujieshuItem item3;
    public UILabel cardsLabel;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIjieguojiesuan;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        SHRoom room = User.Local.LocalUserSHRoom;
        UIPaijujieshu.ShowRows(new[] { item0, item1, item2, item3 }, room.playerResult ?? new List<PlayerResult>());
        StringBuilder sb = new StringBuilder();
        if (room.luckCards != null)
        {
            sb.Append("中码：");
            foreach (Card c in room.luckCards)
            {
                sb.Append(c.type).Append('-').Append(c.index).Append(' ');
            }
        }
        if (room.baoCard != null)
        {
            sb.Append("宝牌：").Append(room.baoCard.type).Append('-').Append(room.baoCard.index);
        }
        cardsLabel.text = sb.ToString().TrimEnd();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        if (MessageManager.Instance.AllOver)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu);
            return;
        }
        BRIDEMEX.GameMain.instance.ClearAgain();
        MessageManager.Instance.MSG_C2S_Ready();
    }
}
