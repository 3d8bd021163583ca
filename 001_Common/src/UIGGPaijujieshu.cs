/*
 * Final result window. On show it lists the room's tggResult as name and score lines. The rank
 * button asks the server for the ranking, which fills the second label if the rank notification
 * arrives while the window is open. Closing clears the local user's state and returns to the main
 * menu.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Tui Gang Gang final result (4901, room tggResult): each player's score; the rank button asks for
/// the room ranking (806 → 4902, room ranks); close returns to the lobby.
/// </summary>
public class UIGGPaijujieshu : UIBaseWindow
{
    public UILabel resultLabel;
    public UILabel rankLabel;
    public GameObject rankButton;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIGGPaijujieshu;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(rankButton).onClick = RankClick;
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        // Subscribed only while the window is shown, so a rank reply after closing is not handled
        // here.
        MessageManager.Instance.Action_MSG_S2C_TggRank -= ShowRanks;
        MessageManager.Instance.Action_MSG_S2C_TggRank += ShowRanks;
        resultLabel.text = Lines(User.Local.LocalUserSHRoom.tggResult);
    }

    public override void HideWindow(Action onComplete = null)
    {
        MessageManager.Instance.Action_MSG_S2C_TggRank -= ShowRanks;
        base.HideWindow(onComplete);
    }

    void ShowRanks()
    {
        rankLabel.text = Lines(User.Local.LocalUserSHRoom.ranks);
    }

    /// <summary>
    /// Shared by both labels. A player no longer found in the room shows their user id instead of a
    /// nickname, and a null list gives an empty text.
    /// </summary>
    static string Lines(List<TggResult> results)
    {
        StringBuilder sb = new StringBuilder();
        if (results != null)
        {
            foreach (TggResult r in results)
            {
                Player p = User.Local.LocalUserSHRoom.GetPlayerFromID(r.userId);
                sb.Append(p != null ? p.nickName : r.userId).Append("  ").Append(r.score).Append("\n");
            }
        }
        return sb.ToString();
    }

    void RankClick(GameObject button)
    {
        MessageManager.Instance.MSG_C2S_TggRank();
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        User.Local.Clean();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
    }
}
