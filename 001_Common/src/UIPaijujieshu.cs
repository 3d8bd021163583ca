using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Final result of a room (4889): one xiaojujieshuItem row per player with the room's total.
/// Closing clears the room and returns to the lobby, as DDZPaijujieshu does.
/// </summary>
public class UIPaijujieshu : UIBaseWindow
{
    public xiaojujieshuItem item0;
    public xiaojujieshuItem item1;
    public xiaojujieshuItem item2;
    public xiaojujieshuItem item3;
    public xiaojujieshuItem item4;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIPaijujieshu;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public override void ShowWindow()
    {
        base.ShowWindow();
        SHRoom room = User.Local.LocalUserSHRoom;
        xiaojujieshuItem[] items = { item0, item1, item2, item3, item4 };
        List<ShResult> results = new List<ShResult>(room.shResult ?? new List<ShResult>());
        if (results.Count == 0 && room.playerScores != null)
        {
            // The Niuniu final (5912) brings the scores by seat only.
            for (int i = 0; i < room.playerScores.Count; i++)
            {
                Player seat = room.GetPlayerFromTableIndex(i);
                if (seat != null)
                {
                    results.Add(new ShResult { userId = seat.userId, score = room.playerScores[i] });
                }
            }
        }
        ShowRows(items, results);
    }

    /// <summary>
    /// One row per result (the player's name, or the id when he has left, the id and the score);
    /// the rows beyond the results are hidden. The hand result shows its rows the same way.
    /// </summary>
    public static void ShowRows(xiaojujieshuItem[] items, IReadOnlyList<ShResult> results)
    {
        SHRoom room = User.Local.LocalUserSHRoom;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(i < results.Count);
            if (i < results.Count)
            {
                Player p = room.GetPlayerFromID(results[i].userId);
                items[i].LabelName.text = p != null ? p.nickName : results[i].userId;
                items[i].LabelID.text = "ID:" + results[i].userId;
                items[i].LabelSorce.text = results[i].score.ToString();
            }
        }
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        User.Local.Clean();
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
    }
}
