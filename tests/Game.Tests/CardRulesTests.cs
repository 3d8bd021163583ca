/*
 * Tests the card rules. Cards turns a space-separated rank string into PuckCard objects, and Ranks
 * turns cards back into text for comparison. The hand-type and follow tests call CardRules
 * directly. The PlayCard test builds a hand object whose children carry DDZPuckCardItem
 * components, sets the local user's last hand and calls CheckSelectCards. The hint test feeds each
 * hint back in as the hand to beat, which walks upward through the beating hands.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// The Zhuo Mazi rules: what a selection makes (CardRules.PopEnable), whether PlayCard lets it beat
/// the last hand, the hint, the cards that can follow and the must-play rule.
/// </summary>
[Collection("engine")]
public class CardRulesTests
{
    /// <summary>"3 3 10 A 2 sj bj": ranks, the n-th of a rank in the n-th suit; sj/bj the jokers.</summary>
    internal static List<PuckCard> Cards(string text)
    {
        var cards = new List<PuckCard>();
        var seen = new Dictionary<string, int>();
        // A null string gives an empty list, and RemoveEmptyEntries ignores extra spaces.
        foreach (string r in (text ?? "").Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            // seen counts earlier copies of the same rank. For "3 3" the first card gets type 0
            // and the second type 1, so equal ranks land in different suits.
            seen[r] = seen.TryGetValue(r, out int n) ? n + 1 : 0;
            // Both jokers use type 4; index 0 is the small joker and 1 the big one.
            int type = r == "sj" || r == "bj" ? 4 : seen[r];
            // Any other text goes to int.Parse, so "10" becomes 10 and an unknown rank throws
            // FormatException.
            int index = r switch { "sj" => 0, "bj" => 1, "J" => 11, "Q" => 12, "K" => 13, "A" => 14, "2" => 15, _ => int.Parse(r) };
            cards.Add(new PuckCard(JsonMapper.ToObject("{\"type\":" + type + ",\"index\":" + index + "}")));
        }
        return cards;
    }

    static string Ranks(List<PuckCard> cards)
    {
        // Ordinary cards print their weight, which is why the expected strings write K as 13 and 2
        // as 15.
        return string.Join(" ", cards.Select(c => c.type == 4 ? (c.index == 0 ? "sj" : "bj") : c.weight.ToString()));
    }

    [Theory]
    [InlineData("5", PokerGroupType.单张)]
    [InlineData("8 8", PokerGroupType.对子)]
    [InlineData("sj bj", PokerGroupType.双王)]
    [InlineData("9 9 9", PokerGroupType.三张相同)]
    [InlineData("7 7 7 7", PokerGroupType.炸弹)]
    [InlineData("6 6 6 9", PokerGroupType.三带一)]
    [InlineData("6 6 6 9 9", PokerGroupType.三带二)]
    [InlineData("3 4 5 6 7", PokerGroupType.五张顺子)]
    [InlineData("10 J Q K A", PokerGroupType.五张顺子)]
    [InlineData("3 3 4 4 5 5", PokerGroupType.三连对)]
    [InlineData("5 5 5 5 8 9", PokerGroupType.四带二)]
    [InlineData("5 5 5 6 6 6", PokerGroupType.二连飞机)]
    [InlineData("5 5 5 6 6 6 7 7 7", PokerGroupType.三连飞机)]
    [InlineData("3 3 4 4 5 5 6 6 7 7 8 8 9 9 10 10 J J", PokerGroupType.九连对)]
    [InlineData("", PokerGroupType.none)]
    [InlineData("5 6", PokerGroupType.none)]
    [InlineData("4 4 5 6 7", PokerGroupType.none)]
    [InlineData("3 5 6 7 8", PokerGroupType.none)]
    [InlineData("J Q K A 2", PokerGroupType.none)]
    [InlineData("3 3 3 4 5", PokerGroupType.none)]
    [InlineData("5 5 5 7 8 9", PokerGroupType.none)]
    [InlineData("5 5 5 6 6 6 7 8 9", PokerGroupType.none)]
    [InlineData("3 4 5 6 7 8 9 10 J Q K A 2", PokerGroupType.none)]
    public void ASelectionMakesOneHandTypeOrNone(string selection, PokerGroupType expected)
    {
        List<PuckCard> cards = Cards(selection);
        CardRules.SortCards(cards);
        bool legal = CardRules.PopEnable(cards.ToArray(), out PokerGroupType type);
        // A refused selection counts as none, so the none rows hold whatever type PopEnable
        // reports when it returns false.
        Assert.Equal(expected, legal ? type : PokerGroupType.none);
    }

    /// <summary>PlayCard on the hand: what it would send for the selected cards, "" when refused.</summary>
    [Theory]
    [InlineData("9 9", "8 8", "10002", true)]
    [InlineData("7 7", "8 8", "10002", false)]
    [InlineData("9", "8 8", "10002", false)]
    [InlineData("9 Q", "8 8", "10002", false)]
    [InlineData("4 4 4 4", "2", "10002", true)]
    [InlineData("5 5 5 5", "6 6 6 6", "10002", false)]
    [InlineData("sj bj", "2 2 2 2", "10002", true)]
    [InlineData("A A A A", "sj bj", "10002", false)]
    [InlineData("4 5 6 7 8", "3 4 5 6 7", "10002", true)]
    [InlineData("4 5 6 7 8 9", "3 4 5 6 7", "10002", false)]
    [InlineData("8 8 9 9 10 10 J J Q Q K K", "3 3 4 4 5 5 6 6 7 7 8 8 9 9 10 10 J J", "10002", false)]
    [InlineData("3 3", "8 8", "10001", true)]
    [InlineData("3 3", null, "", true)]
    [InlineData("3 4", null, "", false)]
    public void PlayCardSendsOnlyALegalHandThatBeatsTheLast(string selected, string last, string lastUserId, bool sends)
    {
        Engine.Reset();
        // The local id 10001 matters: when lastUserId equals it, the last hand was the player's
        // own. That is why "3 3" may then go out over "8 8".
        User.Local = new User { id = "10001" };
        User.Local.LocalUserSHRoom.lastUserId = lastUserId;
        // A null last hand with an empty lastUserId means there is nothing to beat, so any legal
        // hand is sent and "3 4" is still refused.
        User.Local.LocalUserSHRoom.lastOutHand.cards = last == null ? null : Cards(last);
        var hand = new GameObject("Hand");
        PlayCard playCard = hand.AddComponent<PlayCard>();
        List<PuckCard> chosen = Cards(selected);
        // The unselected cards 3, 10 and K keep the hand larger than the selection, so
        // CheckSelectCards has to pick out only the selected items.
        foreach (PuckCard card in chosen.Concat(Cards("3 10 K")))
        {
            var go = new GameObject("card");
            go.transform.parent = hand.transform;
            DDZPuckCardItem item = go.AddComponent<DDZPuckCardItem>();
            item.puckCard = card;
            item.IsSelect = chosen.Contains(card);
        }
        // Sorted so that the expected ChuPai text is built the same way as the text PlayCard
        // produces.
        CardRules.SortCards(chosen);
        Assert.Equal(sends ? CardRules.ChuPai(chosen) : "", playCard.CheckSelectCards());
        Engine.Reset();
    }

    [Theory]
    [InlineData("3 5 8 8 K 2", "7", "8|13|15")]
    [InlineData("3 5 8 8 K K 2", "6 6", "8 8|13 13")]
    [InlineData("3 5 8 8 8 8 K", "A", "8 8 8 8")]
    [InlineData("3 5 9 K 2 sj bj", "sj bj", "")]
    [InlineData("4 9 9 9 J J J", "K 5 5 5", "9 9 9 4|11 11 11 4")]
    [InlineData("3 4 4 4 5 5 5 9 9 9 10 10 10 J Q", "8 8 8 7 7 7 4 3", "9 9 9 10 10 10 3 4")]
    [InlineData("3 4 7 7 7 8 8 8 J J Q Q K", "6 6 6 5 5 5 4 4 3 3", "7 7 7 8 8 8 11 11 12 12")]
    public void TheHintCyclesUpThroughTheHandsThatBeatTheLast(string hand, string last, string expected)
    {
        List<PuckCard> cards = Cards(hand);
        var shown = new List<string>();
        // Each hint is passed back as the last hand. For "3 5 8 8 K 2" over 7 this gives 8, then
        // 13, then 15, then nothing.
        List<PuckCard> hint = CardRules.MyselfCardsRecommendCards(cards, Cards(last));
        // Stops at a null or empty hint, or after five hints, so a hint sequence that kept
        // repeating could not loop forever.
        while (hint != null && hint.Count > 0 && shown.Count < 5)
        {
            shown.Add(Ranks(hint));
            hint = CardRules.MyselfCardsRecommendCards(cards, hint);
        }
        Assert.Equal(expected, string.Join("|", shown));
    }

    [Theory]
    [InlineData("3 5 8 8 K 2", "7", "15 13 8 8")]
    [InlineData("3 5 8 8 9 9 9 9", "10", "9 9 9 9")]
    [InlineData("3 5 8 8 9 9 9 9", "6 6", "9 9 9 9 8 8")]
    [InlineData("3 4 5 6 7 8 K sj bj", "7 6 5 4 3", "bj sj 4 5 6 7 8")]
    [InlineData("3 5 9 K 2 sj bj", "sj bj", "")]
    [InlineData("4 9 9 9 J J J", "K 5 5 5", "11 11 11 9 9 9 4")]
    [InlineData("4 4 9 9 9", "K K 5 5 5", "9 9 9 4 4")]
    [InlineData("3 7 7 7 8 8 8 Q K A 2", "A K Q 6 6 6 5 5 5 4 4 4", "")]
    public void TheCardsThatCanFollowAreThoseOfABeatingHand(string hand, string last, string expected)
    {
        // The result is every card that can be part of some beating hand. "3 5 8 8 K 2" over 7
        // yields 15 13 8 8 in the order CardRules returns them.
        Assert.Equal(expected, Ranks(CardRules.MyselfCardsGreaterLastCards(Cards(hand), Cards(last))));
    }

    [Theory]
    [InlineData("A", "K", true)]
    [InlineData("A 4 4 4 4", "K", false)]
    [InlineData("sj", "2", true)]
    [InlineData("A A", "K K", true)]
    [InlineData("5 5", "4 4", false)]
    [InlineData("6 6 6 6", "5 5 5 5", true)]
    public void SomeLastHandsMustBeAnswered(string greater, string last, bool mustOut)
    {
        // By these rows, a single A over K must be played, but not when the hand also holds the
        // bomb 4 4 4 4. A A over K K must be played, while 5 5 over 4 4 need not be.
        Assert.Equal(mustOut, CardRules.GetIsMustOut(Cards(greater), Cards(last)));
    }
}
