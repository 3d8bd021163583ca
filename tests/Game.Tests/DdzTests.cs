/*
 * Drives the Zhuo Mazi table end to end through a Session: the server side is played by JSON
 * strings pushed with Server and keyed by their mid, and the player by typed commands such as
 * "click HandCard17". Json, Hand and Room build those messages from card text, and Deal and Turn
 * bring a fresh session to a dealt hand or to the local player's turn. Each test then waits on the
 * scene text from Show, or reads back the message the client sent by its mid with Expect. The
 * xUnit collection named engine keeps these tests from running in parallel with the others in that
 * collection, and each test disposes its session through using.
 */
using System.Linq;
using BRIDEMEX;
using UnityEngine;
using Xunit;

/// <summary>
/// A Zhuo Mazi hand (roomType 2) through DDZGameMain as the start joins it: the room-info reply
/// opens the table from the lobby, the server's messages drive it, the typed clicks play.
/// </summary>
[Collection("engine")]
public class DdzTests
{
    /// <summary>
    /// The sixteen cards that Deal deals. Turn adds the bottom cards 4 6 9 to make Hand19, whose
    /// sorted slots are listed in the comment below.
    /// </summary>
    const string Hand16 = "3 3 4 5 6 7 8 9 10 J Q Q K A 2 sj";
    // Sorted as the table shows it: HandCard0 sj, 1 2, 2 A, 3 K, 4-5 Q Q, 6 J, 7 10, 8-9 9 9, 10 8,
    // 11 7, 12-13 6 6, 14 5, 15-16 4 4, 17-18 3 3.
    const string Hand19 = Hand16 + " 4 6 9";

    /// <summary>
    /// Turns card text into the JSON card array the server sends, with one {"type":..,"index":..}
    /// object per card. The type and index come from the cards that CardRulesTests.Cards returns.
    /// </summary>
    static string Json(string cards)
    {
        return "[" + string.Join(",", CardRulesTests.Cards(cards).Select(c => "{\"type\":" + c.type + ",\"index\":" + c.index + "}")) + "]";
    }

    /// <summary>
    /// Builds a played hand as the server sends it: the card array plus the value the tests pass
    /// with it, such as 1 for "8 8" and 400 for "sj bj".
    /// </summary>
    static string Hand(string cards, int value)
    {
        return "{\"cards\":" + Json(cards) + ",\"value\":" + value + "}";
    }

    /// <summary>
    /// Builds the room-info reply (mid 8708) for room 123456: roomType 2, owned by 10001, with
    /// three seats that are all Ready and online.
    /// </summary>
    static string Room()
    {
        // This is a format string, so its literal braces are doubled. The arguments are user id,
        // nickname, sex and table index, which puts 10001, 10002 and 10003 at seats 0, 1 and 2,
        // with 10002 the only player of sex 2.
        string seat = "{{\"userId\":\"{0}\",\"nickName\":\"{1}\",\"img\":\"\",\"sex\":{2},\"tableIndex\":{3},\"state\":\"Ready\",\"isOnline\":true,\"score\":0}}";
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":2,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,\"playNum\":0,"
            + "\"maxPlayerNum\":3,\"isMatchRoom\":false,\"roomSetting\":{\"roomType\":2,\"roomMode\":\"0\",\"mazi\":1},\"playerList\":["
            + string.Format(seat, "10001", "player1", 1, 0) + "," + string.Format(seat, "10002", "player2", 2, 1) + "," + string.Format(seat, "10003", "player3", 1, 2) + "]}}";
    }

    /// <summary>
    /// Looks up a shown hand slot. If the slot is not shown, FindActive gives null and GetComponent
    /// would throw, so callers use this only for slots they know are up. Deal does this by testing
    /// FindActive first with &amp;&amp;.
    /// </summary>
    static DDZPuckCardItem Card(int i)
    {
        return Program.FindActive("HandCard" + i).GetComponent<DDZPuckCardItem>();
    }

    /// <summary>Logged in, seated at a table of three ready players, dealt and shown the cards.</summary>
    static void Deal(Session game, string cards = Hand16, string login = null)
    {
        // Logs in with the default or the given login message and waits for the lobby. It then
        // sends the room info and waits for DDZGameMain before sending the deal (mid 4354).
        if (login == null) game.LogIn(); else game.LogIn(login);
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        game.Server(Room());
        game.Until(() => game.Show().Contains("[DDZGameMain"), "no table");
        game.Server("{\"mid\":4354,\"hand\":" + Json(cards) + ",\"userScores\":[0,0,0]}");
        // Waits, with 150 as the wait limit, until the first slot is shown and holds its card.
        game.Until(() => Program.FindActive("HandCard0") != null && Card(0).puckCard != null, "no cards dealt", 150);
    }

    /// <summary>Dealt, the local player took the bottom cards, and has the turn.</summary>
    static void Turn(Session game, string lastUserId = "", string last = null, int value = 0)
    {
        Deal(game);
        // Makes 10001, the local player, landlord with bottom cards 4 6 9. Next comes the
        // nineteen-card hand, then a turn for seat 0 with bidding over. An empty lastUserId and no
        // lastOutHand make it a free lead; otherwise last and value become the hand to beat.
        game.Server("{\"mid\":5890,\"diZhuId\":\"10001\",\"diPai\":" + Json("4 6 9") + "}");
        game.Server("{\"mid\":4888,\"hand\":" + Json(Hand19) + ",\"curwhosTurn\":0}");
        game.Server("{\"mid\":4913,\"curwhosTurn\":0,\"isQiang\":false,\"lastUserId\":\"" + lastUserId + "\""
            + (last == null ? "" : ",\"lastOutHand\":" + Hand(last, value)) + "}");
        // The turn is ready once the nineteenth slot is shown and any of the lead, follow or pass
        // buttons is up. Which of these buttons shows depends on the hand to beat.
        game.Until(() => Program.FindActive("HandCard18") != null
            && new[] { "ButtonChuPaiSuiYi", "ButtonChuPai", "ButtonBuYao1" }.Any(b => Program.FindActive(b) != null), "not the local turn");
    }

    /// <summary>
    /// A bid turn (isQiang true) shows the bid buttons. A click must send mid 1793 with qiang 1 or
    /// 0. Once the server echoes that bid for 10001, the buttons go, and seat 0's card count reads
    /// 20 after a bid and 16 after none.
    /// </summary>
    [Theory]
    [InlineData("ButtonQiang", 1, "20")]
    [InlineData("ButtonBuQiang", 0, "16")]
    public void TheBidButtonsSendTheBidAndEachBidIsShown(string button, int qiang, string cardCount)
    {
        using var game = new Session();
        Deal(game);
        game.Server("{\"mid\":4913,\"curwhosTurn\":0,\"isQiang\":true}");
        game.Until(() => Program.FindActive(button) != null, "no bid buttons");
        game.Type("click " + button);
        Assert.Equal(qiang, (int)game.Expect(1793)["qiang"]);
        game.Server("{\"mid\":5889,\"userId\":\"10001\",\"qiang\":" + qiang + "}");
        game.Until(() => Program.FindActive("ButtonQiang") == null, "the bid buttons stayed");
        Assert.Contains("IconSprite0/LabelShouPaiShuLiang: \"" + cardCount + "\"", game.Show());
    }

    [Fact]
    public void TheBottomCardsShowTheLandlordAndNobodyBiddingClearsTheHand()
    {
        using var game = new Session();
        Deal(game);
        // In Room() 10002 sits at seat 1 with sex 2, so the landlord mark shows on IconSprite1
        // with the sprite named here. The third bottom card, the 9, shows in updateCard.
        game.Server("{\"mid\":5890,\"diZhuId\":\"10002\",\"diPai\":" + Json("4 6 9") + "}");
        game.Until(() => game.Show().Contains("IconSprite1/SpriteDiZhu: sprite 地主女"), "no landlord shown");
        Assert.Contains("updateCard/DDZPuckCardItem2/NumSprite: sprite 9", game.Show());
        // Mid 5895, which has no fields, must clear the dealt hand.
        game.Server("{\"mid\":5895}");
        game.Until(() => Program.FindActive("HandCard0") == null, "the hand stayed after nobody bid");
    }

    [Fact]
    public void ALeadSendsALegalSelectionAndRefusesAnIllegalOne()
    {
        using var game = new Session();
        Turn(game);
        // Slots 15 and 17 hold a 4 and a 3, which is no legal lead. The play button then sends no
        // 1795 and deselects both cards.
        game.Type("click HandCard15");
        game.Type("click HandCard17");
        Assert.True(Card(15).IsSelect && Card(17).IsSelect);
        game.Type("click ButtonChuPaiSuiYi");
        game.ExpectNone(1795);
        Assert.False(Card(15).IsSelect || Card(17).IsSelect);
        // Slots 17 and 18 hold the two 3s, a pair, which is sent as "0_3;1_3".
        game.Type("click HandCard17");
        game.Type("click HandCard18");
        game.Type("click ButtonChuPaiSuiYi");
        Assert.Equal("0_3;1_3", (string)game.Expect(1795)["outCards"]);
    }

    [Fact]
    public void ASwipeOverTheHandSelectsTheCardsItCrosses()
    {
        using var game = new Session();
        Turn(game);
        // One touch per frame: it begins at x 1430, moves to x 1560 at y 300, and ends. On the
        // layout these tests run with, this crosses and selects slots 17 and 18, the two 3s.
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Input.AddTouch(new Touch { phase = phase, position = new Vector2(phase == TouchPhase.Began ? 1430 : 1560, 300) });
            game.Frames(1);
        }
        Assert.Equal(new[] { 17, 18 }, Enumerable.Range(0, 19).Where(i => Card(i).IsSelect));
        game.Type("click ButtonChuPaiSuiYi");
        Assert.Equal("0_3;1_3", (string)game.Expect(1795)["outCards"]);
    }

    [Fact]
    public void FollowingTheHintCyclesToTheNextBeatingHandAndPlaysIt()
    {
        using var game = new Session();
        // The hand to beat is 10002's pair of 8s (value 1). A click on slot 15, a 4, leaves it
        // unselected. The first hint selects slots 8-9, the 9s, the lower of Hand19's two pairs
        // above 8. The second hint moves on to slots 4-5, the queens, and playing them sends
        // "0_12;1_12".
        Turn(game, "10002", "8 8", 1);
        game.Type("click HandCard15");
        Assert.False(Card(15).IsSelect);
        game.Type("click ButtonTiShi");
        Assert.Equal(new[] { 8, 9 }, Enumerable.Range(0, 19).Where(i => Card(i).IsSelect));
        game.Type("click ButtonTiShi");
        Assert.Equal(new[] { 4, 5 }, Enumerable.Range(0, 19).Where(i => Card(i).IsSelect));
        game.Type("click ButtonChuPai");
        Assert.Equal("0_12;1_12", (string)game.Expect(1795)["outCards"]);
    }

    /// <summary>
    /// After 8 8, the play button and ButtonBuYao0 show. After sj bj, which Hand19 cannot beat
    /// because it holds no four of a kind and no bj, only ButtonBuYao1 shows and play is hidden.
    /// After a single 2, play shows and ButtonBuYao1 does not. Clicking a shown pass button sends
    /// 1795 with an empty outCards.
    /// </summary>
    [Theory]
    [InlineData("8 8", 1, "ButtonBuYao0", "ButtonBuYao1")]
    [InlineData("sj bj", 400, "ButtonBuYao1", "ButtonChuPai")]
    [InlineData("2", 0, "ButtonChuPai", "ButtonBuYao1")]
    public void TheLastHandChoosesTheButtonsAndPassSendsTheEmptyHand(string last, int value, string shown, string hidden)
    {
        using var game = new Session();
        Turn(game, "10002", last, value);
        Assert.NotNull(Program.FindActive(shown));
        Assert.Null(Program.FindActive(hidden));
        if (shown.StartsWith("ButtonBuYao"))
        {
            game.Type("click " + shown);
            Assert.Equal("", (string)game.Expect(1795)["outCards"]);
        }
    }

    [Fact]
    public void TheLastCardIsPlayedByItself()
    {
        using var game = new Session();
        // With a one-card hand and a free lead, the client sends the last card, "0_9", without any
        // click.
        Deal(game, "9");
        game.Server("{\"mid\":4913,\"curwhosTurn\":0,\"isQiang\":false,\"lastUserId\":\"\"}");
        Assert.Equal("0_9", (string)game.Expect(1795)["outCards"]);
    }

    [Theory]
    [InlineData("10002", "8 8", 1, "Areo1OutHand", null, "ddzg对8")]
    [InlineData("10002", "3 3 4 4 5 5", 6, "Areo1OutHand", "SpriteLianDui", "ddzg连对")]
    [InlineData("10003", "3 4 5 6 7", 5, "Areo2OutHand", "SpriteShunZi", "ddzn顺子")]
    [InlineData("10003", "7 7 7 7", 200, "Areo2OutHand", "SpriteZaDan", "ddzn炸弹")]
    [InlineData("10001", "sj bj", 400, "Areo0OutHand", "SpriteHuojianWangZA", "ddzn王炸")]
    public void EachPlayIsShownWithItsEffectAndVoiceAndTheTableCounts(string userId, string cards, int value, string area, string effect, string voice)
    {
        using var game = new Session();
        Deal(game);
        // The server announces a play by userId with 9 cards left. The test waits for the named
        // voice clip, then checks that the seat's out-hand area holds one active card per played
        // card and that any named effect is up.
        game.Server("{\"mid\":5891,\"userId\":\"" + userId + "\",\"handSize\":9,\"outHand\":" + Hand(cards, value) + "}");
        game.Until(() => MusicManager.Instance.ASyinxiao.lastOneShot?.name == voice, "no voice " + voice);
        Assert.Equal(cards.Split(' ').Length, Program.FindActive(area).GetComponentsInChildren<DDZPuckCardItem>().Count(c => c.gameObject.activeSelf));
        Assert.True(effect == null || Program.FindActive(effect) != null, "no effect " + effect);
        // Table counts (5893) give the playing user 9 cards and 1 bomb, and every other user 16
        // cards and none.
        game.Server("{\"mid\":5893,\"ddzInfoList\":[" + string.Join(",", new[] { "10001", "10002", "10003" }.Select(id =>
            "{\"userId\":\"" + id + "\",\"handSize\":" + (id == userId ? 9 : 16) + ",\"bombNum\":" + (id == userId ? 1 : 0) + "}")) + "],\"curBei\":2}");
        // Maps the user id to a seat. For example, "10003".Substring(4) is "3", which gives seat
        // 2, matching the table indexes in Room().
        int seat = int.Parse(userId.Substring(4)) - 1;
        game.Until(() => game.Show().Contains("IconSprite" + seat + "/LabelShouPaiShuLiang: \"9\""), "no table counts");
        Assert.Contains("IconSprite" + seat + "/LabelZaDanShuLiang: \"x 1\"", game.Show());
    }

    [Fact]
    public void TheHandEndShowsTheResultAndClosingTheFinalReturnsToTheLobby()
    {
        using var game = new Session();
        Deal(game);
        game.Server("{\"mid\":5890,\"diZhuId\":\"10001\",\"diPai\":" + Json("4 6 9") + "}");
        // Landlord 10001 loses (isDzWin false) with 2 and sj left, so the local title is the
        // losing one. 10003 has K 7 left, which shows in Areo2OutHand, with the K as sprite 13.
        game.Server("{\"mid\":5892,\"results\":[{\"userId\":\"10001\",\"hand\":" + Json("2 sj") + "},{\"userId\":\"10002\",\"hand\":[]},"
            + "{\"userId\":\"10003\",\"hand\":" + Json("K 7") + "}],\"isDzWin\":false,\"isChunTian\":false,\"bombNum\":1,\"curBei\":2,"
            + "\"playNum\":1,\"lastOutUserId\":\"10002\",\"lastOutCard\":" + Hand("5 6", 5) + "}");
        game.Until(() => game.Show().Contains("[UIDDZjieguojiesuan"), "no hand result");
        string shown = game.Show();
        Assert.Contains("titleLabel: \"失败\"", shown);
        Assert.Contains("infoLabel: \"倍数：2  炸弹：1\"", shown);
        Assert.Contains("playersLabel: \"player1（地主）  负\\nplayer2（农民）  胜\\nplayer3（农民）  胜\\n\"", shown);
        Assert.Contains("Areo2OutHand/DDZPackCard(Clone)/NumSprite: sprite 13", shown);
        game.Type("click continueButton");
        // After continue, mid 5894 with isDisband 1 opens the final result, which shows each
        // user's score from resultList.
        game.Server("{\"mid\":5894,\"isDisband\":1,\"resultList\":[{\"userId\":\"10001\",\"score\":-4,\"winNum\":0,\"lostNum\":1},"
            + "{\"userId\":\"10002\",\"score\":2,\"winNum\":1,\"lostNum\":0},{\"userId\":\"10003\",\"score\":2,\"winNum\":1,\"lostNum\":0}]}");
        game.Until(() => game.Show().Contains("[DDZPaijujieshu"), "no final result");
        Assert.Contains("PaijujieshuItem2/Labelname: \"player3\"", game.Show());
        Assert.Contains("PaijujieshuItem0/LabelidScore: \"-4\"", game.Show());
        // Share sends 1558 with type 2. Cancel sends 822 and leads back to MainMenu.
        game.Type("click UIfenxiang");
        Assert.Equal(2, (int)game.Expect(1558)["type"]);
        game.Type("click UIquxiao");
        game.Expect(822);
        game.Until(() => game.Show().StartsWith("[MainMenu"), "not back in the lobby");
    }

    /// <summary>
    /// The ZuoBi value in the login message decides whether clicking zuoBiAnNiu shows 10002's cards
    /// under IconSprite1/zuoBi. The K among those cards is checked by its sprite 13.
    /// </summary>
    [Theory]
    [InlineData(0, false)]
    [InlineData(1, true)]
    public void TheOtherHandsShowOnlyForAZuoBiUser(int zuoBi, bool shown)
    {
        using var game = new Session();
        Deal(game, Hand16, "{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false,\"ZuoBi\":" + zuoBi + "}");
        // Nothing on the wire fills ZuiBiDic: the test puts in what a server message would.
        MessageManager.Instance.ZuiBiDic["10002"] = CardRulesTests.Cards("8 8 K");
        game.Type("click zuoBiAnNiu");
        Assert.Equal(shown, game.Show().Contains("IconSprite1/zuoBi/DDZPackCard(Clone)/NumSprite: sprite 13"));
    }
}
