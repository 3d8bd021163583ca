using System.Text;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Mahjong hand result in a match: each player's score of the hand (room playerResult, 4885); the
/// table shows it for 2 s and readies the next hand itself.
/// </summary>
public class UIjieguojiesuan_match : UIBaseWindow
{
    public UILabel resultLabel;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIjieguojiesuan_match;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        SHRoom room = User.Local.LocalUserSHRoom;
        StringBuilder sb = new StringBuilder();
        if (room.playerResult != null)
        {
            foreach (PlayerResult r in room.playerResult)
            {
                Player p = room.GetPlayerFromID(r.userId);
                sb.Append(p != null ? p.nickName : r.userId).Append("  ").Append(r.score).Append("\n");
            }
        }
        resultLabel.text = sb.ToString();
    }
}
