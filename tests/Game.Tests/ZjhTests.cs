/*
 * AtTurn brings a Session to a dealt Zha Jin Hua hand: login, a roomType 1 room with four of five
 * seats filled, face-down cards, a 5667 round info from Info and a 4913 turn. It then waits for
 * the game state and a bet total of 4. Facts click FennoDorMain's action buttons and read each
 * action with Skill, which takes the next 1569 and checks its type and value. Server echoes drive
 * the chips and the compare and end windows. Theories check the button gates through isEnabled and
 * call UIJiaZhu.RaiseValues directly.
 */
using System.Linq;
using BRIDEMEX;
using LitJson;
using TinyFrameWork;
using Xunit;

/// <summary>
/// Ying San Zhang / Zha Jin Hua (roomType 1) at FennoDorMain as the start joins it: look, call,
/// always-call, fold, raise, compare, hand end and final; then the rules they rest on (turn and
/// round gates, compare targets, raise values, locks).
/// </summary>
[Collection("engine")]
public class ZjhTests
{
    /// <summary>
    /// Three cards of type -1, dealt while the hand is still unseen.
    /// </summary>
    const string Backs = "[{\"type\":-1,\"index\":0},{\"type\":-1,\"index\":0},{\"type\":-1,\"index\":0}]";
    /// <summary>
    /// Three cards, all with index 13, in types 0 to 2; once looked at they show as NumSprite 13.
    /// </summary>
    const string Kings = "[{\"type\":0,\"index\":13},{\"type\":1,\"index\":13},{\"type\":2,\"index\":13}]";

    static string Seat(string id, int tableIndex)
    {
        return "{\"userId\":\"" + id + "\",\"nickName\":\"p" + id + "\",\"img\":\"\",\"sex\":1,\"tableIndex\":" + tableIndex + ",\"state\":\"Ready\",\"isOnline\":true,\"score\":0}";
    }

    static string Info(int turn, int curLun, int curBet, int totalBet, string lost = "", string folded = "", params string[] ids)
    {
        // Every listed player gets betNum equal to curBet. At most one id is marked lost and one
        // folded, and an empty string marks none.
        var list = ids.Select(id => "{\"userId\":\"" + id + "\",\"isKanPai\":false,\"betNum\":" + curBet + ",\"isLost\":" + (id == lost ? "true" : "false") + ",\"isQiPai\":" + (id == folded ? "true" : "false") + "}");
        // curwhosTurn is a table index: the facts give the local player the turn by making it
        // equal selfIndex.
        return "{\"mid\":5667,\"curwhosTurn\":" + turn + ",\"userZjhInfoList\":[" + string.Join(",", list) + "],\"roomZjhInfo\":{\"curLun\":" + curLun + ",\"totalBet\":" + totalBet + ",\"curBet\":" + curBet + ",\"chipList\":[1,1,1]}}";
    }

    /// <summary>Logged in, the room info reply typed in the lobby, the hand dealt, the round info and the turn sent.</summary>
    static Session AtTurn(int turn = 0, int curLun = 1, int curBet = 1, int menNum = 1, int bipaiLun = 1, int selfIndex = 0)
    {
        var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        game.Server("{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":1,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,\"playNum\":0,\"maxPlayerNum\":5,\"isMatchRoom\":false,"
            + "\"roomSetting\":{\"roomType\":1,\"roomMode\":\"0\",\"menNum\":" + menNum + ",\"bipaiLun\":" + bipaiLun + ",\"maxLunNum\":10,\"di\":1},\"playerList\":["
            + Seat("10001", selfIndex) + "," + Seat("10002", (selfIndex + 1) % 5) + "," + Seat("10003", (selfIndex + 2) % 5) + "," + Seat("10004", (selfIndex + 3) % 5) + "]}}");
        game.Until(() => game.Show().Contains("[FennoDorMain WindowID_UIZGameMain]"), "no Zha Jin Hua table");
        game.Server("{\"mid\":4354,\"hand\":" + Backs + "}");
        game.Server(Info(turn, curLun, curBet, 4, "", "", "10001", "10002", "10003", "10004"));
        game.Server("{\"mid\":4913,\"curwhosTurn\":" + turn + "}");
        // The total of 4 in the text shows the round info has been applied, not just received.
        game.Until(() => FennoDorMain.instance.Room.IsGameIng && game.Show().Contains("总下注数：4"), "no round info");
        // A few more frames let the buttons take their gates for this turn.
        game.Frames(5);
        return game;
    }

    static void Skill(Session game, string type, int value = 0)
    {
        JsonData sent = game.Expect(1569);
        Assert.Equal(type, (string)sent["type"]);
        // value defaults to 0, which look, call and fold all send.
        Assert.Equal(value, (int)sent["value"]);
    }

    static bool Shown(string name)
    {
        return Program.FindActive(name) != null;
    }

    [Fact]
    public void TheLobbyOpensTheTableUnderTheIdItHidesAndFinds()
    {
        using var game = AtTurn();
        // The table registers under WindowID_UIZGameMain, so hiding that id through UIManager
        // deactivates FennoDorMain after one frame.
        Assert.Equal(WindowID.WindowID_UIZGameMain, FennoDorMain.instance.windowID);
        Assert.Contains("RoomIDLabel: \"123456\"", game.Show());
        UIManager.GetInstance().HideWindow(WindowID.WindowID_UIZGameMain);
        game.Frames(1);
        Assert.False(FennoDorMain.instance.gameObject.activeSelf);
    }

    [Fact]
    public void AHandSendsLookCallAlwaysCallAndFoldAndShowsTheChipsAndTheLookedCards()
    {
        using var game = AtTurn();
        game.Type("click Kanpai");
        Skill(game, "KanPai");
        // 4888 reveals the local hand into Areo0Hand.
        game.Server("{\"mid\":4888,\"hand\":" + Kings + ",\"curwhosTurn\":0}");
        game.Until(() => game.Show().Contains("Areo0Hand/PackCard(Clone)/NumSprite: sprite 13"), "looked cards not shown");
        game.Type("click Genzhu");
        Skill(game, "GenZhu");
        // The server's call echo and a round info with curBet 2 and total 6 put a chip of 2 on the
        // table and 已下:2 on the local seat.
        game.Server("{\"mid\":5665,\"type\":\"GenZhu\",\"userId\":\"10001\",\"value\":2}");
        game.Server(Info(1, 1, 2, 6, "", "", "10001", "10002", "10003", "10004"));
        game.Until(() => game.Show().Contains("Chouma(Clone)/NumLable: \"2\"") && game.Show().Contains("总下注数：6"), "the call's chip not shown");
        Assert.Contains("user0Sprite/Labelchouma: \"已下:2\"", game.Show());
        // The round info passed the turn to index 1, so a fresh 4913 hands it back before the next
        // clicks.
        game.Server("{\"mid\":4913,\"curwhosTurn\":0}");
        // On the local turn, turning always-call on calls at once with GenZhu, and Qipai folds
        // with RengPai.
        game.Type("click Gendaodi");
        Skill(game, "GenZhu");
        game.Type("click Qipai");
        Skill(game, "RengPai");
    }

    [Fact]
    public void RaiseOffersTheStakesAboveTheCurrentBetAndSendsThePick()
    {
        using var game = AtTurn(curBet: 2);
        game.Type("click Jiazhu");
        Assert.Contains("[UIJiaZhu WindowID_UIJiaZhu]", game.Show());
        // With curBet 2 the raise window hides 2 and offers 3 to 10. Picking 5 sends JiaZhu 5 and
        // closes the window.
        Assert.False(Shown("Value2"));
        Assert.True(Shown("Value3") && Shown("Value10"));
        game.Type("click Value5");
        Skill(game, "JiaZhu", 5);
        Assert.DoesNotContain("[UIJiaZhu", game.Show());
    }

    [Fact]
    public void AtTheTopStakeRaiseStaysOffOnTheOwnTurn()
    {
        using var game = AtTurn(curBet: 10);
        // At curBet 10 no higher stake exists, so raise is disabled while call stays enabled.
        Assert.True(FennoDorMain.instance.Genzhu.isEnabled);
        Assert.False(FennoDorMain.instance.Jiazhu.isEnabled);
    }

    [Fact]
    public void CompareSendsThePickedSeatsTableIndexAndShowsBothHandsAndLocksTheLocalLoser()
    {
        using var game = AtTurn(turn: 3, selfIndex: 3);
        game.Type("click Bipai");
        // With selfIndex 3, 10003 sits at table index 0 but is offered as BiPaiAreo2. The BiPai
        // value sent is that table index, 0, not the area number.
        Assert.True(Shown("BiPaiAreo2"));
        game.Type("click BiPaiAreo2");
        Skill(game, "BiPai", 0);
        game.Server("{\"mid\":5664,\"userId\":\"10001\",\"oppoUserId\":\"10003\",\"winUser\":\"10003\"}");
        game.Until(() => game.Show().Contains("[UIBipai WindowID_UIBipai]"), "no compare window");
        string shown = game.Show();
        Assert.Contains("leftItem/LabelName: \"p10001\"", shown);
        Assert.Contains("rightItem/LabelName: \"p10003\"", shown);
        Assert.Contains("resultLabel: \"p10003 赢\"", shown);
        // The local player lost the compare, so call and look are both off. The window then closes
        // by itself within the longer wait of 150.
        Assert.False(FennoDorMain.instance.Genzhu.isEnabled || FennoDorMain.instance.Kanpai.isEnabled);
        game.Until(() => !game.Show().Contains("[UIBipai"), "compare window not closed", 150);
    }

    [Fact]
    public void CompareOffersOnlyOpponentsStillInAndASecondClickCancels()
    {
        using var game = AtTurn();
        // With 10002 lost and 10003 folded, only 10004 remains to compare, at area 3.
        game.Server(Info(0, 1, 1, 4, "10002", "10003", "10001", "10002", "10003", "10004"));
        game.Frames(5);
        game.Type("click Bipai");
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 6).Where(i => Shown("BiPaiAreo" + i)));
        // While the compare areas are shown, call is off; a second Bipai click hides them and
        // turns call back on.
        Assert.False(FennoDorMain.instance.Genzhu.isEnabled);
        game.Type("click Bipai");
        Assert.DoesNotContain(Enumerable.Range(0, 6), i => Shown("BiPaiAreo" + i));
        Assert.True(FennoDorMain.instance.Genzhu.isEnabled);
    }

    [Fact]
    public void HandEndShowsEachSeatsCardsAndScoreAndClosingAfterTheFinalShowsTheTotals()
    {
        using var game = AtTurn();
        // Each of the four players has put 3 into a pot of 12.
        game.Server(Info(0, 2, 3, 12, "", "", "10001", "10002", "10003", "10004"));
        game.Server("{\"mid\":5668,\"winUserId\":\"10002\",\"myhand\":" + Kings + ",\"hand0\":" + Kings + ",\"hand1\":" + Kings + "}");
        game.Until(() => game.Show().Contains("[UIxiaojujieshu WindowID_UIxiaojujieshuzjh]"), "no hand result", 60);
        string shown = game.Show();
        // The scores fit the pot: 10001 loses its 3, and the winner 10002 gets 12 minus its own 3,
        // which is 9. The table's bet total resets to 0.
        Assert.Contains("item0/LabelSorce: \"-3\"", shown);
        Assert.Contains("item1/LabelSorce: \"9\"", shown);
        Assert.Contains("item1/PackCard2/NumSprite: sprite 13", shown);
        Assert.Contains("ZongxiazhuLabel: \"总下注数：0\"", shown);
        game.Server("{\"mid\":5669}");
        game.Server("{\"mid\":4889,\"results\":[{\"userId\":\"10001\",\"score\":-3},{\"userId\":\"10002\",\"score\":9}],\"isDisband\":0}");
        // After 5669 and the 4889 final, ISAlreadyComeAllOver is set, and closing the hand result
        // opens UIPaijujieshu with the final scores.
        game.Until(() => FennoDorMain.ISAlreadyComeAllOver, "all-over not noted");
        game.Frames(5);
        game.Type("click closeButton");
        Assert.Contains("[UIPaijujieshu WindowID_UIPaijujieshu]", game.Show());
        Assert.Contains("item1/LabelSorce: \"9\"", game.Show());
    }

    [Fact]
    public void AHandEndWithoutTheOtherSeatsHandsStillShowsTheResult()
    {
        using var game = AtTurn();
        // Only myhand is given, and the result window must still open.
        game.Server("{\"mid\":5668,\"winUserId\":\"10001\",\"myhand\":" + Kings + "}");
        game.Until(() => game.Show().Contains("[UIxiaojujieshu WindowID_UIxiaojujieshuzjh]"), "no hand result", 60);
    }

    [Fact]
    public void OutOfTurnOnlyLookIsSent()
    {
        // With the turn at index 1 only look works: the other four clicks send nothing and no
        // raise window opens.
        using var game = AtTurn(turn: 1);
        game.Type("click Genzhu");
        game.Type("click Jiazhu");
        game.Type("click Bipai");
        game.Type("click Gendaodi");
        game.ExpectNone(1569);
        Assert.DoesNotContain("[UIJiaZhu", game.Show());
        game.Type("click Kanpai");
        Skill(game, "KanPai");
    }

    [Fact]
    public void AlwaysCallCallsByItselfOnEachOwnTurnUntilToggledOff()
    {
        using var game = AtTurn(turn: 1);
        // Turned on out of turn, always-call waits and then calls once 4913 gives the local player
        // the turn.
        game.Type("click Gendaodi");
        game.Server("{\"mid\":4913,\"curwhosTurn\":0}");
        Skill(game, "GenZhu");
        game.Type("click Gendaodi");
        game.Server("{\"mid\":4913,\"curwhosTurn\":0}");
        // After always-call is turned off, 45 frames pass on the local turn with no automatic
        // call.
        game.Frames(45);
        game.ExpectNone(1569);
    }

    [Theory]
    [InlineData(1, 3, 1, false, true)]
    [InlineData(1, 1, 2, true, false)]
    [InlineData(2, 2, 2, true, true)]
    public void LookWaitsForTheBlindRoundsAndCompareForTheCompareRound(int curLun, int menNum, int bipaiLun, bool look, bool compare)
    {
        using var game = AtTurn(curLun: curLun, menNum: menNum, bipaiLun: bipaiLun);
        // The cases fit look opening once curLun reaches menNum and compare once curLun reaches
        // bipaiLun, while call stays enabled throughout.
        Assert.Equal(look, FennoDorMain.instance.Kanpai.isEnabled);
        Assert.Equal(compare, FennoDorMain.instance.Bipai.isEnabled);
        Assert.True(FennoDorMain.instance.Genzhu.isEnabled);
    }

    [Theory]
    [InlineData("10001", false)]
    [InlineData("10002", true)]
    public void AFoldLocksTheLocalActionsOnlyWhenItIsTheLocalPlayers(string userId, bool stillOpen)
    {
        using var game = AtTurn();
        game.Server("{\"mid\":5665,\"type\":\"RengPai\",\"userId\":\"" + userId + "\",\"value\":0}");
        game.Frames(10);
        // Only the local player's own fold locks call and look; another player's fold leaves them
        // enabled.
        Assert.Equal(stillOpen, FennoDorMain.instance.Genzhu.isEnabled);
        Assert.Equal(stillOpen, FennoDorMain.instance.Kanpai.isEnabled);
    }

    [Theory]
    [InlineData(1, new[] { 2, 3, 4, 5, 6, 7, 8, 9, 10 })]
    [InlineData(9, new[] { 10 })]
    [InlineData(10, new int[0])]
    [InlineData(12, new int[0])]
    public void RaiseValuesRunAboveTheCurrentBetUpToTen(int curBet, int[] values)
    {
        // RaiseValues lists curBet + 1 through 10: from 1 that is 2 to 10, from 9 only 10, and
        // from 10 or above nothing.
        Assert.Equal(values, UIJiaZhu.RaiseValues(curBet));
    }
}
