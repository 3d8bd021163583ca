/*
 * Fills five result rows from the local room's players. Each player in room.playerList who has an
 * entry in userNnJuEndList takes the next row, in player-list order, and any rows left over are
 * cleared with null. Closing hides the window and, once BRIDEMEX.NNGameMain.ISAlreadyComeAllOver
 * is set, opens the end-of-game window.
 */
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Niuniu round result: one row per seat from the round-end list (cards, bull, score).
/// </summary>
public class UIxiaojujieshuNN : UIBaseWindow
{
    public xiaojujieshuItemNN item0;
    public xiaojujieshuItemNN item1;
    public xiaojujieshuItemNN item2;
    public xiaojujieshuItemNN item3;
    public xiaojujieshuItemNN item4;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIxiaojujieshunn;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public void InitUIBipaiData(string winUserId)
    {
        SHRoom room = User.Local.LocalUserSHRoom;
        xiaojujieshuItemNN[] items = { item0, item1, item2, item3, item4 };
        int row = 0;
        foreach (Player p in room.playerList)
        {
            // The row check stops filling after five players, and a null end list matches nobody.
            // Example: with players A, B and C where only A and C have entries, A fills row 0, C
            // fills row 1, and rows 2 to 4 get null below.
            if (row < items.Length && room.userNnJuEndList != null && room.userNnJuEndList.Exists(e => e.userId == p.userId))
            {
                items[row++].InitPuckCardPK(p);
            }
        }
        while (row < items.Length)
        {
            items[row++].InitPuckCardPK(null);
        }
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        // The final results window follows this one only after the whole game is over.
        if (BRIDEMEX.NNGameMain.ISAlreadyComeAllOver)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu);
        }
    }
}
