using System.Linq;
using BRIDEMEX;
using Common;
using TinyFrameWork;
using UnityEngine;
using Xunit;

/// <summary>
/// Niuniu (roomType 3) at NNGameMain as the start joins it: grab the banker, bet, show the niu,
/// hand end and final; then the niu rules (card values, the sum of three, the sprite of each niu).
/// </summary>
[Collection("engine")]
public class NiuniuTests
{
    /// <summary>
    /// Five cards for the local hand and for reveals. The pick test's sums show the first three are
    /// worth 3, 7 and 10, which makes a niu (20). The fourth card's index 5 and the last card's
    /// index 9 follow.
    /// </summary>
    const string Hand = "[{\"type\":3,\"index\":3},{\"type\":2,\"index\":7},{\"type\":0,\"index\":13},{\"type\":1,\"index\":5},{\"type\":3,\"index\":9}]";

    /// <summary>
    /// Builds the 8708 room reply for a two-seat room with a ten-round mode, which
    /// `TheLobbyOpensTheTable...` sees as "0/10局". Only the local player's state varies; `AtTable`
    /// passes "None".
    /// </summary>
    static string Room(string state)
    {
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":3,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,\"playNum\":0,\"maxPlayerNum\":5,\"isMatchRoom\":false,"
            + "\"roomSetting\":{\"roomType\":3,\"roomMode\":\"Ju10\",\"userNum\":5,\"nnType\":2,\"beiTop\":4,\"di\":1},\"playerList\":["
            + "{\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"sex\":1,\"tableIndex\":0,\"state\":\"" + state + "\",\"isOnline\":true,\"score\":0},"
            + "{\"userId\":\"10002\",\"nickName\":\"player2\",\"img\":\"\",\"sex\":2,\"tableIndex\":1,\"state\":\"Ready\",\"isOnline\":true,\"score\":0}]}}";
    }

    /// <summary>Logged in, the room info reply typed in the lobby, the hand dealt.</summary>
    static Session AtTable()
    {
        var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        // The room reply alone switches the lobby to the Niuniu table, with no click needed.
        game.Server(Room("None"));
        game.Until(() => game.Show().Contains("[NNGameMain WindowID_UINNGameMain]"), "no Niuniu table");
        // An empty 4354 hand is enough to start the game; `Until` waits for `Room.IsGameIng`
        // rather than for any card to render.
        game.Server("{\"mid\":4354,\"hand\":[]}");
        game.Until(() => NNGameMain.instance.Room.IsGameIng, "no deal");
        return game;
    }

    /// <summary>10002 is the banker, bets are done and the local player's five cards have come.</summary>
    static Session AtShow()
    {
        var game = AtTable();
        // The 5905 message sets 10002 as banker before the cards come.
        game.Server("{\"mid\":5905,\"zhuangId\":\"10002\"}");
        // The 5909 message carries the local hand and the server's niu count of 4. A non-zero
        // count is what makes `Meiniu` refuse later.
        game.Server("{\"mid\":5909,\"niuNum\":4,\"hand\":" + Hand + "}");
        // The third card's index 13 appearing as a sprite is the sign that the dealt hand has been
        // drawn.
        game.Until(() => game.Show().Contains("NumSprite: sprite 13"), "own cards not shown");
        return game;
    }

    [Fact]
    public void TheLobbyOpensTheTableUnderTheIdItHidesAndFinds()
    {
        using var game = AtTable();
        Assert.Equal(WindowID.WindowID_UINNGameMain, NNGameMain.instance.windowID);
        Assert.Contains("JuNum: \"0/10局\"", game.Show());
        // Hiding only deactivates the window after a frame. `ShowWindow` then hands back the same
        // `NNGameMain` instead of building a new one.
        UIManager.GetInstance().HideWindow(WindowID.WindowID_UINNGameMain);
        game.Frames(1);
        Assert.False(NNGameMain.instance.gameObject.activeSelf);
        Assert.Same(NNGameMain.instance, UIManager.GetInstance().ShowWindow(WindowID.WindowID_UINNGameMain));
    }

    /// <summary>
    /// Each `nnType` offers a different button. For example, type 2 shows `kanpaibei3`, which sends
    /// `qiang` 3 and labels the seat "x3", while types 0 and 1 send 1 or 0 with text labels.
    /// </summary>
    [Theory]
    [InlineData(2, "kanpaibei3", 3, "x3")]
    [InlineData(0, "qzqiangzhuang", 1, "抢庄")]
    [InlineData(1, "qzbuqiang", 0, "不抢")]
    public void GrabSendsTheChoiceAndShowsEachGrabThenTheBanker(int nnType, string button, int qiang, string shown)
    {
        using var game = AtTable();
        game.Server("{\"mid\":5904,\"nnType\":" + nnType + "}");
        game.Until(() => game.Show().Contains("ToastLabel: \"请抢庄\""), "no grab phase");
        game.Type("click " + button);
        Assert.Equal(qiang, (int)game.Expect(1793)["qiang"]);
        // The client shows a grab only when the server echoes it back in 5889, not when the button
        // is clicked.
        game.Server("{\"mid\":5889,\"userId\":\"10001\",\"qiang\":" + qiang + "}");
        game.Until(() => game.Show().Contains("user0Sprite/QiangZhuangLabel: \"" + shown + "\""), "own grab not shown");
        // Naming the banker marks seat 0 only, and clears every seat's grab label, so the
        // `QiangZhuangLabel` path disappears from `Show` entirely.
        game.Server("{\"mid\":5905,\"zhuangId\":\"10001\"}");
        game.Until(() => NNGameMain.instance.user0Sprite.ZhuangLabel.gameObject.activeSelf, "banker not marked");
        Assert.DoesNotContain("QiangZhuangLabel", game.Show());
        Assert.False(NNGameMain.instance.user1Sprite.ZhuangLabel.gameObject.activeSelf);
    }

    [Fact]
    public void BetSendsTheMultiplierAndShowsEachBet()
    {
        using var game = AtTable();
        game.Server("{\"mid\":5907}");
        game.Until(() => game.Show().Contains("ToastLabel: \"请下注\""), "no bet phase");
        // Clicking `xiazhubei4` sends the multiplier as `score` 4 and hides the bet buttons at
        // once.
        game.Type("click xiazhubei4");
        Assert.Equal(4, (int)game.Expect(1812)["score"]);
        Assert.False(NNGameMain.instance.XiazhuiButtonAreo.gameObject.activeSelf);
        // Another player's bet, 2, arrives as 5908 and is drawn on that seat, `user1Sprite`, as
        // "x2".
        game.Server("{\"mid\":5908,\"userId\":\"10002\",\"betscore\":2}");
        game.Until(() => game.Show().Contains("user1Sprite/xiazhuLabel: \"x2\""), "bet not shown");
    }

    [Fact]
    public void PickingThreeCardsShowsTheSumThenShowSendsAndEachShownNiuAppears()
    {
        using var game = AtShow();
        // Two picks, 3 + 7, already total 10, but `Youniu` stays hidden until a third card is
        // picked.
        game.Type("click Areo0Hand/PackCard0");
        game.Type("click Areo0Hand/PackCard1");
        Assert.Contains("SelectNumLabel4: \"10\"", game.Show());
        Assert.False(NNGameMain.instance.Youniu.gameObject.activeSelf);
        // The third pick, worth 10, brings the total to 20 and shows `Youniu`; `SelectNumLabel3`
        // reads "10".
        game.Type("click Areo0Hand/PackCard2");
        Assert.Contains("SelectNumLabel4: \"20\"", game.Show());
        Assert.Contains("SelectNumLabel3: \"10\"", game.Show());
        Assert.True(NNGameMain.instance.Youniu.gameObject.activeSelf);
        game.Type("click Youniu");
        game.Expect(1814);
        // A 5910 message for 10002 with `niuNum` 10 puts the 牛牛 sprite on seat 1.
        game.Server("{\"mid\":5910,\"userId\":\"10002\",\"niuNum\":10,\"hand\":" + Hand + "}");
        game.Until(() => game.Show().Contains("user1Sprite/NiuNiuNum: sprite 牛牛_图标_牛牛"), "shown niu not on the seat");
        // Counts the lines for seat 1's hand cards whose background is 牌面; all five must be drawn
        // face up.
        Assert.Equal(5, game.Show().Split('\n').Count(l => l.Contains("Areo1Hand/PackCard") && l.Contains("Bg: sprite 牌面")));
    }

    [Fact]
    public void NoNiuIsRefusedWhileTheServerSaysThereIsOne()
    {
        using var game = AtShow();
        // The last 5909 said `niuNum` 4, so claiming no niu only raises a toast and sends no 1814.
        game.Type("click Meiniu");
        game.ExpectNone(1814);
        Assert.Contains("[toast] 还有牛，你可以再看看呦", game.Show());
    }

    [Fact]
    public void HandEndRevealsMovesTheChipsAndOpensTheResultThenTheFinal()
    {
        using var game = AtShow();
        // The hand-end list gives each seat its niu, score change and cards. 10001 loses 3 and the
        // banker 10002 wins 3 with a niu of 7.
        game.Server("{\"mid\":5911,\"nnEndList\":[{\"userId\":\"10001\",\"niuNum\":4,\"winScore\":-3,\"cards\":" + Hand + "},"
            + "{\"userId\":\"10002\",\"niuNum\":7,\"winScore\":3,\"cards\":" + Hand + "}]}");
        game.Until(() => NNGameMain.instance.user1Sprite.NiuNiuNum.spriteName == "牛牛_图标_牛7", "banker's niu not revealed");
        // At least one cloned `Chouma` object must appear, which means chips are being moved
        // between seats.
        game.Until(() => GameObject.Find("Chouma(Clone)") != null, "no chip moved");
        game.Server("{\"mid\":5912,\"playerScores\":[-3,3]}");
        // The result window waits on animations, so this `Until` allows 400 frames instead of the
        // default 300.
        game.Until(() => game.Show().Contains("[UIxiaojujieshuNN"), "no hand result", 400);
        string shown = game.Show();
        Assert.Contains("item0/LabelSorce: \"-3\"", shown);
        Assert.Contains("item1/LabelName: \"player2\"", shown);
        Assert.Contains("item1/NiuNiuNum: sprite 牛牛_图标_牛7", shown);
        Assert.True(NNGameMain.ISAlreadyComeAllOver);
        // Closing the hand result, after the final scores arrived, leaves the final
        // `UIPaijujieshu` panel in view with 10002's +3.
        game.Type("click closeButton");
        Assert.DoesNotContain("[UIxiaojujieshuNN", game.Show());
        Assert.Contains("UIPaijujieshu/item1/LabelSorce: \"3\"", game.Show());
        Assert.Empty(Engine.Errors);
    }

    [Theory]
    [InlineData(CardType.NUM3, 3)]
    [InlineData(CardType.NUM9, 9)]
    [InlineData(CardType.NUM10, 10)]
    [InlineData(CardType.NUMJ, 10)]
    [InlineData(CardType.NUMK, 10)]
    [InlineData(CardType.NUMA_1, 1)]
    [InlineData(CardType.NUM2_1, 2)]
    [InlineData(CardType.NUM2, 2)]
    [InlineData(0, 0)]
    public void CardValueForTheNiuCount(int index, int value)
    {
        // The lone card object lives in the shared engine, so resetting before and after keeps it
        // out of other tests.
        Engine.Reset();
        PuckCardItem item = new GameObject("card").AddComponent<PuckCardItem>();
        // Only the index matters for the value. Face cards such as `NUMJ` and `NUMK` count 10, the
        // two ace/two variants count 1 and 2, and index 0 counts 0.
        item.puckCard = new PuckCard(0) { type = CardType.HEI, index = index };
        Assert.Equal(value, item.GetCardNNNum());
        Engine.Reset();
    }

    /// <summary>
    /// Cases: 3+7+10 = 20 and 10+10+10 = 30 are niu; 19 is not a multiple of ten; 4+6 is only two
    /// cards. A fourth pick leaves 1+2+7 = 10. In the last case, 1+9+5 = 15 minus the first card
    /// gives 14 over two cards, so `Meiniu` shows.
    /// </summary>
    [Theory]
    [InlineData(new[] { 3, 7, 10 }, "20", true)]
    [InlineData(new[] { 10, 10, 10 }, "30", true)]
    [InlineData(new[] { 3, 7, 9 }, "19", false)]
    [InlineData(new[] { 4, 6 }, "10", false)]
    [InlineData(new[] { 1, 2, 7, 10 }, "10", true)]
    [InlineData(new[] { 1, 9, 5, -1 }, "14", false)]
    public void ThreePickedCardsMakeANiuWhenTheirSumIsATen(int[] picks, string total, bool niu)
    {
        using var game = AtTable();
        NNGameMain main = NNGameMain.instance;
        // `SetSeletNiuNiuNum` takes a slot, a value and 1 to add or 0 to remove; -1 in the data
        // removes slot 0's card.
        for (int i = 0; i < picks.Length; i++)
        {
            // -1: the first pick is put back
            if (picks[i] == -1) main.SetSeletNiuNiuNum(0, picks[0], 0);
            else main.SetSeletNiuNiuNum(i, picks[i], 1);
        }
        Assert.Equal(total, main.SelectNumLabel4.text);
        Assert.Equal(niu, main.Youniu.gameObject.activeSelf);
        Assert.Equal(!niu, main.Meiniu.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(0, "牛牛_图标_没牛", "牛牛_图标_牌子2")]
    [InlineData(1, "牛牛_图标_牛1", "牛牛_图标_牌子2")]
    [InlineData(9, "牛牛_图标_牛9", "牛牛_图标_牌子2")]
    [InlineData(10, "牛牛_图标_牛牛", "牛牛_图标_牌子1")]
    [InlineData(NiuNiuTpye.LianZi, "牛牛_图标_顺子", "牛牛_图标_牌子2")]
    [InlineData(NiuNiuTpye.ZhanDan, "牛牛_图标_炸弹", "牛牛_图标_牌子2")]
    [InlineData(NiuNiuTpye.TongHuaShun, "牛牛_图标_同花顺", "牛牛_图标_牌子2")]
    [InlineData(99, "牛牛_图标_", "牛牛_图标_牌子2")]
    public void EachNiuPicksItsSpriteOnTheSeat(int niuNum, string sprite, string plaque)
    {
        Engine.Reset();
        LoadPlayer_niuniu seat = new GameObject("seat").AddComponent<LoadPlayer_niuniu>();
        seat.m_player = new Player();
        seat.SetPlayerNiuNiuNum(niuNum);
        Assert.Equal(sprite, seat.NiuNiuNum.spriteName);
        Assert.Equal(plaque, seat.NiuNiuNumBg.spriteName);
        // Only niu 10 uses the 牌子1 plaque and moves the sprite down 20. An unknown count such as
        // 99 leaves the name with no suffix.
        Assert.Equal(niuNum == 10 ? -20f : 0f, seat.NiuNiuNum.transform.localPosition.y);
        Engine.Reset();
    }
}
