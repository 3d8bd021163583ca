using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using Common;

/// <summary>
/// Luck tiles of a finished match hand, shown briefly by the mahjong table. The table opens it
/// with ShowWindow and casts it, so it is a window.
/// </summary>
public class JieguojiesuanItem_luck : UIBaseWindow
{
    public Transform cardGrid;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_UIjieguojiesuan_luck;
        base.InitWindowOnAwake();
        InitWindowData();
    }

    /// <summary>
    /// Draws each tile with its CardItem_Fuzhu, card0, card1 …; tiles left from a longer list are hidden.
    /// </summary>
    public void SetData(List<Card> cards)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            Transform card = cardGrid.Find("card" + i);
            card.gameObject.SetActive(true);
            card.GetComponent<CardItem_Fuzhu>().InitItem(cards[i], i * 2);
        }
        for (int i = cards.Count; i < cardGrid.childCount; i++)
        {
            cardGrid.GetChild(i).gameObject.SetActive(false);
        }
    }
}
