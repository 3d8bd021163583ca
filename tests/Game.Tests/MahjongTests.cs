/*
 * Plays Yanqing mahjong through a Session that logs in and receives server JSON by mid. Tests
 * assert on the rendered scene text (Show) or on what the client sends (Expect and ExpectNone).
 * Dealt is the shared starting point, with a four-player room and the local hand drawn. Rules
 * instead builds only a bare room, a GameMain and an UpdateCard, so the tile sorting and
 * comparison can be called directly without a session.
 */
using System.Collections.Generic;
using System.Linq;
using BRIDEMEX;
using Common;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>Yanqing mahjong (roomType 0): a hand from the deal to the final result, and its tile rules.</summary>
[Collection("engine")]
public class MahjongTests
{
    /// <summary>
    /// Seat fields shared by all four players.
    /// </summary>
    const string Seat = "\"img\":\"\",\"ip\":\"127.0.0.1\",\"isOnline\":true,\"score\":0,\"state\":\"Ready\"";
    /// <summary>
    /// Thirteen tiles; together with the dealt lastInCard this makes the handSize of 14 in the wall
    /// message.
    /// </summary>
    const string Hand = "[{\"type\":0,\"index\":1},{\"type\":0,\"index\":2},{\"type\":0,\"index\":3},{\"type\":1,\"index\":4},{\"type\":1,\"index\":5},"
        + "{\"type\":1,\"index\":6},{\"type\":2,\"index\":7},{\"type\":2,\"index\":8},{\"type\":2,\"index\":9},{\"type\":3,\"index\":1},"
        + "{\"type\":3,\"index\":1},{\"type\":7,\"index\":1},{\"type\":7,\"index\":1}]";
    /// <summary>
    /// Path prefix of the claim buttons on the local player's panel.
    /// </summary>
    const string Bottom = "UserCardPanel/Bottom/UIPannelHu/";

    static string Room()
    {
        // Players 10001 to 10004 sit at table indices 0 to 3, and 10001 also owns the room.
        string players = string.Join(",", Enumerable.Range(1, 4).Select(i =>
            "{\"userId\":\"1000" + i + "\",\"nickName\":\"p" + i + "\",\"sex\":1,\"tableIndex\":" + (i - 1) + "," + Seat + "}"));
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":0,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,"
            + "\"playNum\":0,\"maxPlayerNum\":4,\"isMatchRoom\":false,\"roomSetting\":{\"roomType\":0,\"roomMode\":\"Round2\"},"
            + "\"playerList\":[" + players + "]}}";
    }

    static string C(int type, int index)
    {
        return "{\"type\":" + type + ",\"index\":" + index + "}";
    }

    /// <summary>Logged in, the room typed in the lobby, dice, start and wall: the local hand is drawn.</summary>
    static Session Dealt()
    {
        var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        game.Server(Room());
        game.Until(() => GameMain.instance != null && GameMain.instance.gameObject.activeSelf, "no table");
        game.Server("{\"mid\":4359,\"seed1\":3,\"seed2\":5,\"faPaiIndex\":0,\"zhuangId\":\"10001\"}");
        game.Server("{\"mid\":4354,\"hand\":" + Hand + ",\"lastInCard\":" + C(9, 1) + ",\"userScores\":[0,0,0,0]}");
        game.Server("{\"mid\":4880,\"curwhosTurn\":0,\"handSize\":14,\"tableSize\":83,\"cardWall\":[{\"index\":0,\"size\":17}]}");
        // The deal is awaited by its visible sprite rather than by a fixed number of frames.
        game.Until(() => game.Show().Contains("Hand/MyIn(Clone)/TpyeNum: sprite bai"), "no hand drawn", 600);
        return game;
    }

    [Fact]
    public void ADealtHandIsDrawnAndADiscardIsSentOnlyOnOwnTurn()
    {
        using var game = Dealt();
        string show = game.Show();
        Assert.Contains("Bottom/Hand/MyIn(Clone)/TpyeNum: sprite w_1", show);
        Assert.Contains("TopSprite/Sprite/CardNum: \"83张\"", show);
        // The local seat is 0, which is the seat the turn messages below refer to.
        Assert.Equal(0, User.Local.LocalUserSHRoom.GetSelfPlayerRole());
        // With the turn at seat 1, the two clicks on a hand tile must send nothing with id 513.
        game.Server("{\"mid\":4913,\"curwhosTurn\":1}");
        game.Frames(10);
        game.Type("click Hand/MyIn(Clone)");
        game.Type("click Hand/MyIn(Clone)");
        game.ExpectNone(513);
        game.Server("{\"mid\":4913,\"curwhosTurn\":0}");
        game.Frames(10);
        game.Type("click Hand/MyIn(Clone)");
        game.Type("click Hand/MyIn(Clone)");
        // Once the turn is back at seat 0, the same clicks send 513. The sent type 9 matches the
        // type of the dealt lastInCard.
        JsonData sent = game.Expect(513);
        Assert.Equal(9, (int)sent["type"]);
        Assert.False((bool)sent["ting"]);
    }

    [Fact]
    public void AQuickChatArrivingDuringTheOwnDiscardLetsTheDiscardFinish()
    {
        using var game = Dealt();
        game.Server("{\"mid\":4913,\"curwhosTurn\":0}");
        game.Frames(10);
        game.Type("click Hand/MyIn(Clone)");
        // The chat from 10002 arrives between the two clicks of the discard. The second click is
        // run directly after a wait, before the frames that let the discard finish.
        game.Server("{\"mid\":4616,\"userId\":\"10002\",\"type\":0,\"data\":\"yunyin1end\"}");
        System.Threading.Thread.Sleep(500);
        Program.Run("click Hand/MyIn(Clone)");
        game.Frames(5);
        Assert.Contains("p2:", User.Local.LocalUserSHRoom.LiaotianjiluList.Last());
        Assert.False(UpdateCard.instance.IsBottomClientOutShow);
    }

    [Theory]
    [InlineData("{\"isCanDui\":true}", "PengSprite", "Peng")]
    [InlineData("{\"isZimo\":true}", "GuoSprite", "Guo")]
    [InlineData("{\"isCanFangGang\":true}", "GangSprite", "FangGang")]
    [InlineData("{\"isCanFangGang\":true,\"gangList\":[{\"type\":0,\"index\":5}]}", "GangSprite", "AnGang")]
    [InlineData("{\"isCanQiangGang\":true,\"isZimo\":true}", "HuSprite", "ZiMo")]
    [InlineData("{\"isCanHu\":true}", "HuSprite", "Hu")]
    [InlineData("{\"isQiangMingGang\":true}", "HuSprite", "QiangGang")]
    [InlineData("{\"chiList\":[{\"cards\":[{\"type\":0,\"index\":1},{\"type\":0,\"index\":2},{\"type\":0,\"index\":3}]}]}", "chisprite", "Chi")]
    [InlineData("{\"outTingCards\":[{\"type\":0,\"index\":1}]}", "tingSprite", "Ting")]
    [InlineData("{\"isCanAnYou\":true}", "tingSprite", "Ting")]
    public void AClaimButtonSendsTheSkillItStandsFor(string offer, string button, string skill)
    {
        using var game = Dealt();
        // Each offer shows one claim button, and clicking it sends 777 with the skill name. A
        // gangList turns FangGang into AnGang, and isZimo together with isCanQiangGang gives ZiMo.
        // The confirmation from another user that follows must not raise engine errors.
        game.Server("{\"mid\":4882,\"event\":" + offer + "}");
        game.Until(() => Program.FindActive(Bottom + button) != null, "no " + button);
        game.Type("click " + Bottom + button);
        JsonData sent = game.Expect(777);
        Assert.Equal(skill, (string)sent["type"]);
        game.Server("{\"mid\":4873,\"type\":\"" + skill + "\",\"userId\":\"10002\"}");
        game.Frames(5);
        Assert.Empty(UnityEngine.Engine.Errors);
    }

    [Fact]
    public void OneOfSeveralChowsIsSentWithItsIndex()
    {
        using var game = Dealt();
        string heap = "{\"cards\":[" + C(0, 1) + "," + C(0, 2) + "," + C(0, 3) + "]}";
        // Two chow heaps put a chooser on the hand. Clicking chiareo1 picks the second heap, so
        // chiIndex 1 is sent.
        game.Server("{\"mid\":4882,\"event\":{\"chiList\":[" + heap + "," + heap + "]}}");
        game.Until(() => Program.FindActive(Bottom + "chisprite") != null, "no chi button");
        game.Type("click " + Bottom + "chisprite");
        game.Type("click Hand/chiareo1");
        JsonData sent = game.Expect(777);
        Assert.Equal("Chi", (string)sent["type"]);
        Assert.Equal(1, (int)sent["chiIndex"]);
    }

    [Theory]
    [InlineData(false, "[UIjieguojiesuan")]
    [InlineData(true, "[UIPaijujieshu")]
    public void AHandEndShowsTheScoresAndClosingGoesOn(bool roomOver, string next)
    {
        using var game = Dealt();
        game.Server("{\"mid\":4885,\"results\":[{\"userId\":\"10001\",\"score\":3},{\"userId\":\"10002\",\"score\":-1}],"
            + "\"luckCards\":[" + C(0, 5) + "],\"baoCard\":" + C(2, 4) + ",\"zhuangId\":\"10001\",\"playNum\":1,\"playerScores\":[3,-1,-1,-1]}");
        game.Until(() => game.Show().Contains("[UIjieguojiesuan"), "no hand result");
        string show = game.Show();
        Assert.Contains("item0/LabelName: \"p1\"", show);
        Assert.Contains("item0/LabelSorce: \"3\"", show);
        Assert.Contains("item1/LabelSorce: \"-1\"", show);
        // The lucky and bao tiles are printed as type-index, so C(0,5) shows as "0-5".
        Assert.Contains("cardsLabel: \"中码：0-5 宝牌：2-4\"", show);
        if (roomOver)
        {
            // The room-end message arrives before the close click, and AllOver must already be
            // true. Otherwise closing would send 774 instead of opening the final result.
            game.Server("{\"mid\":4889,\"results\":[{\"userId\":\"10001\",\"score\":9}],\"isDisband\":0}");
            game.Until(() => MessageManager.Instance.AllOver, "no room end");
        }
        game.Type("click UIjieguojiesuan/closeButton");
        if (roomOver)
        {
            game.Until(() => game.Show().Contains(next), "no final result");
            Assert.Contains("item0/LabelSorce: \"9\"", game.Show());
            game.ExpectNone(774);
            game.Type("click UIPaijujieshu/closeButton");
            game.Until(() => game.Show().Contains("[MainMenu"), "not back in the lobby");
        }
        else
        {
            // Without a room end, closing sends 774 and no final result appears.
            game.Expect(774);
            Assert.DoesNotContain(next, game.Show());
        }
    }

    [Theory]
    [InlineData("{\"mid\":4918,\"userId\":\"10002\",\"huaPaiList\":[{\"type\":10,\"index\":1}]}", 1, 0)]
    [InlineData("{\"mid\":4918,\"playerHands\":[{\"userId\":\"10002\",\"cards\":[{\"type\":0,\"index\":1}]}]}", 0, 1)]
    public void Id4918IsEitherFlowersOrTheReveal(string message, int flowers, int reveals)
    {
        using var game = Dealt();
        int hua = 0, tan = 0;
        // Both handlers are counted, so the test can tell which one the shared mid 4918 reached:
        // huaPaiList goes to flowers and playerHands to the reveal.
        MessageManager.Instance.Action_MSG_S2C_FindHuaPai += id => hua++;
        MessageManager.Instance.Action_MSG_S2C_TanPai += () => tan++;
        game.Server(message);
        game.Until(() => hua + tan > 0, "4918 did nothing");
        // Five more frames after the first hit, so a second, wrong dispatch would also be counted.
        game.Frames(5);
        Assert.Equal((flowers, reveals), (hua, tan));
    }

    static bool OnJinHolder(Session game, string sprite)
    {
        return game.Show().Split('\n').Any(l => l.Contains("UserCardPanel/JinPai/") && l.EndsWith("sprite " + sprite));
    }

    [Fact]
    public void TheJinAndBaoTilesAndThePaoMultiplierReachTheTable()
    {
        using var game = Dealt();
        // C(1,5) is drawn as tong_5 and C(2,3) as tiao_3 on the JinPai holder.
        game.Server("{\"mid\":4919,\"jinPai\":" + C(1, 5) + "}");
        game.Until(() => OnJinHolder(game, "tong_5"), "no jin tile");
        game.Server("{\"mid\":4917,\"baoCard\":" + C(2, 3) + "}");
        game.Until(() => OnJinHolder(game, "tiao_3"), "no bao tile");
        // The same message without a card clears the holder; the wait accepts only no JinPai lines
        // at all, so the jin tile goes too.
        game.Server("{\"mid\":4917}");
        game.Until(() => !game.Show().Contains("JinPai/"), "the bao tile stays");
        game.Server("{\"mid\":5657}");
        game.Until(() => Program.FindActive("Pao2") != null, "no pao buttons");
        // Clicking Pao2 sends 1560 with score 2.
        game.Type("click Pao2");
        Assert.Equal(2, (int)game.Expect(1560)["score"]);
    }

    static UpdateCard Rules(Card jin = null)
    {
        // Each call starts from a reset engine and a fresh local room, so one rules test cannot
        // affect the next.
        UnityEngine.Engine.Reset();
        User.Local = new User();
        User.Local.LocalUserSHRoom = new SHRoom();
        var main = new GameObject("table").AddComponent<GameMain>();
        GameMain.instance = main;
        main.Room = User.Local.LocalUserSHRoom;
        main.JinPaicard = jin;
        return new GameObject("cards").AddComponent<UpdateCard>();
    }

    static List<Card> Cards(params int[] typeIndex)
    {
        var list = new List<Card>();
        // Reads the arguments as type,index pairs; an odd count would make typeIndex[i + 1] throw.
        for (int i = 0; i < typeIndex.Length; i += 2) list.Add(new Card(typeIndex[i], typeIndex[i + 1]));
        return list;
    }

    [Theory]
    [InlineData(new[] { 0, 1, 0, 5, 1, 2 }, 0, 3, 1)]   // between w1 and w5
    [InlineData(new[] { 0, 1, 0, 5 }, 1, 1, 2)]         // after the last: Count
    [InlineData(new[] { 0, 5, 0, 7 }, 0, 1, 0)]         // before the first
    [InlineData(new[] { 0, 1, 7, 1 }, 2, 3, 1)]         // a suited tile goes before the honours
    [InlineData(new[] { 0, 1, 3, 1, 9, 1 }, 8, 1, 2)]   // honours sort among themselves
    public void ADrawnTileGoesToItsSortedSlot(int[] hand, int type, int index, int slot)
    {
        UpdateCard cards = Rules();
        // The result is the index at which the drawn tile is inserted in the sorted hand, as the
        // row comments show.
        Assert.Equal(slot, cards.getAniIndex(Cards(hand), new Card(type, index)));
    }

    [Theory]
    [InlineData(1, 5, 0)]   // the jin tile itself goes first
    [InlineData(1, 7, 2)]   // another tile is placed by sort, past the jin tiles
    public void WithAJinTileTheDrawnTileIsStillSorted(int type, int index, int slot)
    {
        UpdateCard cards = Rules(new Card(1, 5));
        // The jin tile 1,5 goes to slot 0 even though the hand holds it at position 1.
        Assert.Equal(slot, cards.getAniIndex(Cards(0, 1, 1, 5, 2, 2), new Card(type, index)));
    }

    [Theory]
    [InlineData(1, 3, 1, 5, -2)]
    [InlineData(0, 9, 2, 1, -2)]
    [InlineData(7, 1, 7, 1, 0)]
    public void TilesCompareByTypeThenIndex(int t1, int i1, int t2, int i2, int expected)
    {
        // These rows fit a type difference first, then an index difference. 1-3 against 1-5 has
        // equal types and gives 3-5 = -2, while 0-9 against 2-1 gives 0-2 = -2.
        Assert.Equal(expected, Rules().compareTo(new Card(t1, i1), new Card(t2, i2)));
    }

    [Fact]
    public void SortCardCountsDuplicates()
    {
        // Duplicates merge into one entry carrying SameNum: three 0-1 tiles and one 0-2 give
        // counts 3 and 1, and the replay's sortCard does the same.
        List<Card> sorted = Rules().sortCard(Cards(0, 1, 0, 1, 0, 2, 0, 1));
        Assert.Equal(new[] { 3, 1 }, sorted.Select(c => c.SameNum));
        PbUpdateCard replay = new GameObject("replay").AddComponent<PbUpdateCard>();
        Assert.Equal(3, replay.sortCard(Cards(0, 1, 0, 1, 0, 1)).Single().SameNum);
    }

    [Theory]
    [InlineData(7, 1, 7, 1, true, true)]
    [InlineData(7, 2, 7, 1, true, false)]
    [InlineData(0, 7, 7, 7, false, false)]
    public void RedDragonAndSameTile(int t1, int i1, int t2, int i2, bool hongZhong, bool same)
    {
        // Of these tiles only 7-1 counts as the red dragon, and CheckSameAs is true only when both
        // type and index match.
        Assert.Equal(hongZhong, CardItem.IsHongZhong(new Card(t1, i1)));
        Assert.Equal(same, CardItem.CheckSameAs(new Card(t1, i1), new Card(t2, i2)));
    }
}
