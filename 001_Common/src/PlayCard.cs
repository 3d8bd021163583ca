/*
 * Reads the card items under this hand object and decides whether the raised cards can be played.
 * CheckSelectCards first checks that the cards form a valid type on their own. When another player
 * made the last play, it also checks that they beat it. Only then does it return CardRules.ChuPai
 * of them. Inactive children and items without a card are skipped.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// 本人手牌区（GamePage/0areo/Hand）上的出牌检查：读取子物体上选起或滑动选中的牌
/// </summary>
public class PlayCard : MonoBehaviour
{
    /// <summary>
    /// 选起的牌是否可以出：不合牌型或管不住上家时返回空字符串，否则返回要发送的牌
    /// </summary>
    public string CheckSelectCards()
    {
        List<PuckCard> cards = GetCards(false);
        CardRules.SortCards(cards);
        PuckCard[] LP = cards.ToArray();
        PokerGroupType LPtype;
        if (!CardRules.PopEnable(LP, out LPtype))
        {
            return string.Empty;
        }
        SHRoom room = User.Local.LocalUserSHRoom;
        DdzHand lastHand = room.lastOutHand;
        // Following means someone other than the local player played last. When the local player
        // made the last play, or no one has played, any valid type may be played.
        bool isFollow = !string.IsNullOrEmpty(room.lastUserId) && !room.lastUserId.Equals(User.Local.id);
        if (isFollow && lastHand != null && lastHand.cards != null && lastHand.cards.Count > 0)
        {
            List<PuckCard> lastCards = new List<PuckCard>(lastHand.cards);
            CardRules.SortCards(lastCards);
            PuckCard[] RP = lastCards.ToArray();
            PokerGroupType RPtype;
            // A last play that CardRules doesn't recognise also blocks the move, because there is
            // nothing to compare against.
            if (!CardRules.PopEnable(RP, out RPtype) || !CardRules.LPDaYuRP(LP, LPtype, RP, RPtype))
            {
                return string.Empty;
            }
        }
        return CardRules.ChuPai(cards);
    }

    /// <summary>
    /// 滑动选中的牌
    /// </summary>
    public List<PuckCard> CheckHuaDongSelectCards()
    {
        return GetCards(true);
    }

    private List<PuckCard> GetCards(bool isHuaDong)
    {
        List<PuckCard> cards = new List<PuckCard>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            DDZPuckCardItem item = child.GetComponent<DDZPuckCardItem>();
            if (!child.gameObject.activeSelf || item == null || item.puckCard == null)
            {
                continue;
            }
            // The flag read depends on the mode: raised cards for playing, and swipe-marked cards
            // for CheckHuaDongSelectCards.
            if (isHuaDong ? item.IsHuaDongSelect : item.IsSelect)
            {
                cards.Add(item.puckCard);
            }
        }
        return cards;
    }
}
