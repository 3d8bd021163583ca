/*
 * Shows the Ying San Zhang round result. InitUIBipaiData fills five rows in playerList order. Each
 * row gets its player, the end cards for that player's seat, and the winner's id. Closing opens
 * the room's final result when the game is over.
 */
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Ying San Zhang round result: one row per seat with the cards shown at the end and the score.
/// </summary>
public class UIxiaojujieshu : UIBaseWindow
{
    public xiaojujieshuItem item0;
    public xiaojujieshuItem item1;
    public xiaojujieshuItem item2;
    public xiaojujieshuItem item3;
    public xiaojujieshuItem item4;
    public GameObject closeButton;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIxiaojujieshuzjh;
        base.InitWindowOnAwake();
        InitWindowData();
        UIEventListener.Get(closeButton).onClick = CloseClick;
    }

    public void InitUIBipaiData(string winUserId)
    {
        SHRoom room = User.Local.LocalUserSHRoom;
        xiaojujieshuItem[] items = { item0, item1, item2, item3, item4 };
        for (int i = 0; i < items.Length; i++)
        {
            // Rows beyond the number of players get a null player and null cards.
            Player p = i < room.playerList.Count ? room.playerList[i] : null;
            items[i].InitPuckCardPK(p, p != null ? EndCards(room, p) : null, winUserId);
        }
    }

    List<PuckCard> EndCards(SHRoom room, Player p)
    {
        // The end-card lists are indexed by table seat, 0 to 5.
        List<PuckCard>[] hands = { room.hand0EndPuckCards, room.hand1EndPuckCards, room.hand2EndPuckCards, room.hand3EndPuckCards, room.hand4EndPuckCards, room.hand5EndPuckCards };
        List<PuckCard> cards = p.tableIndex >= 0 && p.tableIndex < hands.Length ? hands[p.tableIndex] : null;
        // When the seat's list is missing, the local player falls back to his own end cards.
        if (cards == null && p.userId == User.Local.id)
        {
            cards = room.MyEndPuckCards;
        }
        if (cards == null || cards.Count < 3)
        {
            // Any list with fewer than three cards is replaced by three nulls, so each row gets
            // three entries.
            cards = new List<PuckCard> { null, null, null };
        }
        return cards;
    }

    void CloseClick(GameObject button)
    {
        UIManager.GetInstance().HideWindow(windowID);
        // If the game is not over, closing only hides this window.
        if (BRIDEMEX.FennoDorMain.ISAlreadyComeAllOver)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu);
        }
    }
}
