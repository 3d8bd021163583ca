using System;
using System.IO;
using System.Linq;
using Common;
using LitJson;
using Xunit;

/// <summary>
/// Records (Zhanjizhong → UIzhanji rows) and the two replays (UIPlayBack, BackDDZGameMainPanel),
/// driven from the lobby as a player does, with the server's 4904 typed in.
/// </summary>
[Collection("engine")]
public class PlaybackTests
{
    /// <summary>
    /// Two rooms: 111111 with two rounds (mj-1, mj-2) and scores 5/-5, then 222222 with one round
    /// (ddz-1). The list shows the later entry, 222222, first.
    /// </summary>
    const string Records = "\"UserPlayBacks\":{\"backList\":["
        + "{\"date\":\"d1\",\"roomId\":111111,\"juNum\":2,\"names\":[\"player1\",\"p2\"],\"scores\":[5,-5],\"backs\":["
        + "{\"id\":\"mj-1\",\"date\":\"d1a\",\"roomId\":111111,\"juNum\":1},{\"id\":\"mj-2\",\"date\":\"d1b\",\"roomId\":111111,\"juNum\":2}]},"
        + "{\"date\":\"d2\",\"roomId\":222222,\"juNum\":1,\"names\":[\"player1\",\"p3\"],\"scores\":[3,-3],\"backs\":["
        + "{\"id\":\"ddz-1\",\"date\":\"d2a\",\"roomId\":222222,\"juNum\":1}]}]}";

    /// <summary>
    /// One card as JSON, given its type and index.
    /// </summary>
    static string C(int t, int i) => "{\"type\":" + t + ",\"index\":" + i + "}";

    /// <summary>
    /// One replay seat with its starting hand; its score equals its seat number.
    /// </summary>
    static string Role(string id, int seat, string hand) =>
        "{\"userId\":\"" + id + "\",\"nickName\":\"n" + id + "\",\"img\":\"\",\"tableIndex\":" + seat + ",\"sex\":1,\"score\":" + seat + ",\"hand\":[" + hand + "]}";

    // Mahjong: seat 0 is the player (bottom). Seat 0 discards w_9 (w_1 drawn); seat 2 (top) pongs zhong and discards bai.
    static readonly string Mahjong = "{\"mid\":4904,\"type\":0,\"playback\":{\"zhuangId\":\"10001\",\"roomId\":111111,\"juNum\":1,\"roles\":["
        + Role("10001", 0, C(0, 9) + "," + C(0, 2)) + "," + Role("10002", 1, C(1, 3)) + ","
        + Role("10003", 2, C(7, 0) + "," + C(7, 0) + "," + C(9, 0) + "," + C(2, 5)) + "," + Role("10004", 3, C(3, 0)) + "],\"eventList\":["
        + "{\"i\":0,\"t\":\"None\",\"hand\":[" + C(0, 2) + "," + C(0, 1) + "],\"outs\":[" + C(0, 9) + "]},"
        + "{\"i\":2,\"t\":\"Peng\",\"hand\":[" + C(2, 5) + "],\"dui\":[" + C(7, 0) + "],\"outs\":[" + C(9, 0) + "]}],\"resultList\":[]}}";

    // Zhuo Mazi: seat 1 is the landlord and takes the three bottom cards; seat 1 plays a 5, seat 2 passes, seat 0 plays a pair of 9.
    static readonly string Ddz = "{\"mid\":4904,\"type\":3,\"playback\":{\"diZhuId\":\"10002\",\"roomId\":222222,\"juNum\":1,\"roles\":["
        + Role("10002", 1, C(0, 5) + "," + C(1, 6)) + "," + Role("10001", 0, C(0, 9) + "," + C(1, 9) + "," + C(2, 4)) + "," + Role("10003", 2, C(3, 7)) + "],"
        + "\"diPai\":[" + C(3, 13) + "," + C(2, 1) + "," + C(4, 0) + "],\"eventList\":["
        + "{\"i\":1,\"hand\":{\"cards\":[" + C(0, 5) + "],\"value\":0}},{\"i\":2,\"hand\":{\"cards\":[],\"value\":100}},"
        + "{\"i\":0,\"hand\":{\"cards\":[" + C(0, 9) + "," + C(1, 9) + "],\"value\":1}}],\"resultList\":[]}}";

    /// <summary>
    /// Logs in with `Records` attached, so the records window has rows without any further server
    /// message.
    /// </summary>
    static Session Lobby()
    {
        var game = new Session();
        game.LogIn("{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false," + Records + "}");
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        return game;
    }

    /// <summary>The sprite names shown under an area (e.g. "Top/Gang/" or "Areo0Hand/"), in order.</summary>
    static string[] Shown(Session game, string area, string sprite = "TpyeNum") =>
        game.Show().Split('\n').Where(l => l.Contains(area) && l.Contains("/" + sprite + ": sprite "))
            .Select(l => l.Substring(l.IndexOf("sprite ") + 7)).ToArray();

    [Fact]
    public void RecordsListRoomsNewestFirstAndARoundRowAsksForItsReplay()
    {
        using var game = Lobby();
        game.Type("click UIButtonzhanji");
        string show = game.Show();
        Assert.Contains("[Zhanjizhong WindowID_Zhanjizhong]", show);
        // `IndexOf` > 0 only proves the 222222 row is present and drawn as row 0.
        Assert.True(show.IndexOf("ZhanjiItem0/LabelRoomID: \"房间号:222222\"") > 0, show);
        Assert.Contains("ZhanjiItem1/LabelScores: \"player1  5\\np2  -5\"", show);

        game.Type("click ZhanjiItem1");
        show = game.Show();
        Assert.Contains("[UIzhanji WindowID_Zhanji]", show);
        // Rounds within a room are listed with d1b above d1a, the reverse of the order they came
        // in.
        Assert.True(show.IndexOf("LabelTime: \"d1b\"") < show.IndexOf("LabelTime: \"d1a\""), show);
        // The first `ButtonHuiFang` found asks for mj-1 with type 0.
        game.Type("click ButtonHuiFang");
        JsonData ask = game.Expect(808);
        Assert.Equal("mj-1", (string)ask["playbackid"]);
        Assert.Equal(0, (int)ask["type"]);
    }

    [Fact]
    public void RecordsAreRefusedWhileOwningARoom()
    {
        using var game = Lobby();
        // Any non-null owner on the local room blocks the records window and raises a toast
        // instead.
        User.Local.LocalUserSHRoom.ownerId = "10001";
        game.Type("click UIButtonzhanji");
        Assert.DoesNotContain("Zhanjizhong", game.Show());
        Assert.Equal("您已在游戏中，无法查看战绩！", UIToast.Instance.label.text);
    }

    [Theory]
    [InlineData("UIButtonMaJiang", 0)]
    [InlineData("UIButtonZhuoMaZi", 3)]
    public void AReplayCodeIsAskedForAsTheChosenGame(string button, int type)
    {
        using var game = Lobby();
        game.Type("click UIButtonzhanji");
        game.Type("click ZhanjiItem0");
        game.Type("click UIButton1");
        Assert.Contains("[chakanhuifang WindowID_chakanhuifang]", game.Show());
        // A shared code typed into `InputCode` is sent as `playbackid`, with the game type taken
        // from the button clicked.
        game.Type("type InputCode shared-77");
        game.Type("click " + button);
        JsonData ask = game.Expect(808);
        Assert.Equal("shared-77", (string)ask["playbackid"]);
        Assert.Equal(type, (int)ask["type"]);
    }

    [Fact]
    public void MahjongReplayStepsForwardAndBackAndSharesItsCode()
    {
        using var game = Lobby();
        game.Type("click UIButtonzhanji");
        game.Type("click ZhanjiItem1");
        game.Type("click ButtonHuiFang");
        game.Expect(808);
        game.Server(Mahjong);
        game.Until(() => game.Show().Contains("[UIPlayBack"), "no mahjong replay");
        // Pausing holds the step still. The Zhuo Mazi test at the end shows a replay otherwise
        // advances by itself. Three steps are two events plus the deal.
        game.Type("click SpriteZanting");
        Assert.DoesNotContain("[UIzhanji", game.Show());
        Assert.Contains("LabelJinDu: \"进度：1/3\"", game.Show());
        // The deal shows each seat's starting hand in the order the role lists it.
        Assert.Equal(new[] { "w_9", "w_2" }, Shown(game, "Bottom/Hand/"));
        Assert.Equal(new[] { "zhong", "zhong", "bai", "tiao_5" }, Shown(game, "Top/Hand/"));

        // After both events, seat 0 has drawn w_1 and discarded w_9. Seat 2's pong moves three
        // zhong into its Gang area and leaves bai in Out.
        game.Type("click SpriteKuaiJin");
        game.Type("click SpriteKuaiJin");
        Assert.Equal(new[] { "w_2", "w_1" }, Shown(game, "Bottom/Hand/"));
        Assert.Equal(new[] { "w_9" }, Shown(game, "Bottom/Out/"));
        Assert.Equal(new[] { "tiao_5" }, Shown(game, "Top/Hand/"));
        Assert.Equal(new[] { "zhong", "zhong", "zhong" }, Shown(game, "Top/Gang/"));
        Assert.Equal(new[] { "bai" }, Shown(game, "Top/Out/"));

        // Stepping back one event undoes the pong and restores seat 2's full starting hand.
        game.Type("click SpriteKuaiTui");
        Assert.Empty(Shown(game, "Top/Gang/"));
        Assert.Equal(new[] { "zhong", "zhong", "bai", "tiao_5" }, Shown(game, "Top/Hand/"));

        // Sharing writes the code to the console, so the output is captured and `Console.Out` is
        // restored in `finally` even if the click throws.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            game.Type("click SpriteFenXiang");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("分享了一个回放码：mj-1，", log.ToString());
        game.Expect(1558);
        game.Type("click SpriteFanHui");
        Assert.StartsWith("[MainMenu", game.Show());
    }

    /// <summary>Step 0 the deal, 1 the landlord with the bottom cards, then one step a play; each shown at once.</summary>
    [Theory]
    [InlineData(0, "5,6-H", "9,9,4", "牌背")]
    [InlineData(1, "13,1-H,5,6-H,小王", "9,9,4", "13")]
    [InlineData(2, "13,1-H,6-H,小王", "9,9,4", "13")]
    [InlineData(4, "13,1-H,6-H,小王", "4", "13")]
    public void ZhuoMaziReplayShowsEachSeatsHandAtEachStep(int step, string landlord, string player, string bottom)
    {
        using var game = Lobby();
        game.Type("click UIButtonzhanji");
        game.Type("click UIButtonZhuoMaZi");
        game.Type("click ZhanjiItem0");
        game.Type("click ButtonHuiFang");
        Assert.Equal(3, (int)game.Expect(808)["type"]);
        game.Server(Ddz);
        game.Until(() => game.Show().Contains("[BackDDZGameMainPanel"), "no Zhuo Mazi replay");
        game.Frames(2);
        for (int i = 0; i < step; i++)
        {
            game.Type("click SpriteKuaiJin");
        }
        Assert.Contains("LabelJinDu: \"进度：" + (step + 1) + "/5\"", game.Show());
        // The player's row is compared with any -H suffix removed, while seat 1's cards, including
        // `SpriteWang` ones, are compared as shown in any order.
        Assert.Equal(player.Split(','), Shown(game, "Areo0Hand/", "NumSprite").Select(s => s.Replace("-H", "")));
        string[] seat1 = Shown(game, "Areo1Hand/", "NumSprite").Concat(Shown(game, "Areo1Hand/", "SpriteWang")).ToArray();
        Assert.Equal(landlord.Split(',').OrderBy(s => s), seat1.OrderBy(s => s));
        // The first bottom card shows its back until the landlord is named, then its face.
        Assert.Contains("DDZPuckCardItem0/" + (bottom == "牌背" ? "Bg: sprite 牌背" : "NumSprite: sprite " + bottom), game.Show());
        Assert.Equal(step == 4, game.Show().Contains("Areo0OutHand/DDZPackCard(Clone)/NumSprite: sprite 9"));
    }

    [Fact]
    public void ZhuoMaziReplayWithoutALandlordKeepsTheDealAndExitsToTheLobbyAndTheNextPlaysFromTheDeal()
    {
        using var game = Lobby();
        game.Type("click UIButtonzhanji");
        game.Type("click ZhanjiItem0");
        game.Type("click UIButton1");
        game.Type("type InputCode x");
        game.Type("click UIButtonZhuoMaZi");
        game.Expect(808);
        // No seat is 10009, so no landlord takes the bottom cards and seat 1 keeps its two dealt
        // cards after a step.
        game.Server(Ddz.Replace("\"diZhuId\":\"10002\"", "\"diZhuId\":\"10009\""));
        game.Until(() => game.Show().Contains("[BackDDZGameMainPanel"), "no Zhuo Mazi replay");
        game.Type("click SpriteKuaiJin");
        Assert.Equal(2, Shown(game, "Areo1Hand/", "NumSprite").Length);
        game.Type("click SpriteZanting");
        game.Type("click SpriteFanHui");
        Assert.StartsWith("[MainMenu", game.Show());
        // Left while paused: the next replay still plays from the deal.
        game.Type("click UIButtonzhanji");
        game.Type("click ZhanjiItem0");
        game.Type("click UIButton1");
        game.Type("click UIButtonZhuoMaZi");
        game.Expect(808);
        game.Server(Ddz);
        game.Until(() => game.Show().Contains("LabelJinDu: \"进度：1/5\""), "the reopened replay is not at the deal");
        // The reopened replay starts at 1/5, unpaused, and reaches 2/5 by itself within 150
        // frames.
        game.Until(() => game.Show().Contains("LabelJinDu: \"进度：2/5\""), "the reopened replay does not play", 150);
    }

    [Fact]
    public void DdzPlaybackSeatsRolesByTableIndexAndRejectsASeatOutsideTheTable()
    {
        // The roles come in JSON as seats 1, 0, 2 and are loaded in seat order. A `tableIndex` of
        // 3 lies outside the three seats and throws.
        var pb = new DdzPlayBack();
        pb.Load(JsonMapper.ToObject(Ddz)["playback"]);
        Assert.Equal(new[] { "10001", "10002", "10003" }, pb.roles.Select(r => r.userId));
        Assert.Equal(3, pb.diPai.Count);
        // A pass is an event with no cards and a value of 100.
        Assert.Empty(pb.eventList[1].hand.cards);
        Assert.Equal(100, pb.eventList[1].hand.value);
        Assert.Throws<ArgumentOutOfRangeException>(() => new DdzPlayBack().Load(JsonMapper.ToObject("{\"roles\":[{\"tableIndex\":3}]}")));
    }

    /// <summary>
    /// The skill can be read either from its name or from a numeric string; "17" reads as `Hu`.
    /// </summary>
    [Theory]
    [InlineData("\"Peng\"", DoSkillType.Peng)]
    [InlineData("\"17\"", DoSkillType.Hu)]
    public void BackEventReadsItsSkillByNameOrNumber(string t, DoSkillType expected)
    {
        var e = new BackEvent();
        e.Load(JsonMapper.ToObject("{\"i\":2,\"t\":" + t + "}"));
        Assert.Equal(expected, e.t);
        Assert.Equal(2, e.i);
        // A missing `outs` field stays null rather than becoming an empty list.
        Assert.Null(e.outs);
    }

    [Fact]
    public void BackEventWithAnUnknownSkillFails()
    {
        // A skill name outside `DoSkillType` makes `Load` throw `ArgumentException`.
        Assert.Throws<ArgumentException>(() => new BackEvent().Load(JsonMapper.ToObject("{\"t\":\"Fly\"}")));
    }
}
