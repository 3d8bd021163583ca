/*
 * Plays the mahjong table's extras through Session. AtTable logs in, waits for the lobby, sends an
 * 8708 room and waits for GameMain to be active. Facts then click and type by object name and
 * check both the client's messages and the rendered text. Theories pin the underlying rules by
 * calling components directly: GpsDistanceBoard and GPSxianshi on a fresh User.Local,
 * MusicManager.updateSetting and GameMain.updatePing. Facts that set process-wide state,
 * environment variables or UIBaseWindow.IsFangyan, clear it again afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BRIDEMEX;
using Common;
using LitJson;
using TinyFrameWork;
using UnityEngine;
using Xunit;

/// <summary>
/// The tables' extras from the start, at the mahjong table: chat, voice, profile and gifts, GPS,
/// share, settings and the status bar; then the rules they rest on (chat strings, gift seats, GPS
/// distances and labels, settings read back, ping icons).
/// </summary>
[Collection("engine")]
public class TableExtrasTests
{
    /// <summary>
    /// Shared tail of each player entry: ready, online, score 0 and ip 127.0.0.1.
    /// </summary>
    const string Seat = "\"img\":\"\",\"ip\":\"127.0.0.1\",\"isOnline\":true,\"score\":0,\"state\":\"Ready\"";

    /// <summary>Mahjong room: player1 (10001, the local player) at selfSeat, p2..p4 in the next seats.</summary>
    static string Room(int selfSeat = 0)
    {
        string[] names = { "player1", "p2", "p3", "p4" };
        // Seats rotate by selfSeat modulo 4: with selfSeat 2, player1 sits at 2, p2 at 3, p3 at 0
        // and p4 at 1.
        string players = string.Join(",", names.Select((n, i) =>
            "{\"userId\":\"1000" + (i + 1) + "\",\"nickName\":\"" + n + "\",\"sex\":1,\"tableIndex\":" + (i + selfSeat) % 4 + "," + Seat + "}"));
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":0,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,"
            + "\"playNum\":0,\"maxPlayerNum\":4,\"isMatchRoom\":false,\"roomSetting\":{\"roomType\":0,\"roomMode\":\"Round2\"},"
            + "\"playerList\":[" + players + "]}}";
    }

    static Session InLobby()
    {
        var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        return game;
    }

    static Session AtTable(int selfSeat = 0)
    {
        var game = InLobby();
        game.Server(Room(selfSeat));
        // Waits on GameMain.instance itself rather than the text, and checks it for null first,
        // since it may not exist before the table opens.
        game.Until(() => GameMain.instance != null && GameMain.instance.gameObject.activeSelf, "no table");
        return game;
    }

    static string Chat(string userId, int type, string data)
    {
        // Builds a server 4616 chat. As the facts below use it, type 0 carries text, a phrase key
        // or an emoji key, and type 1 carries a voice URL.
        return "{\"mid\":4616,\"userId\":\"" + userId + "\",\"type\":" + type + ",\"data\":\"" + data + "\"}";
    }

    [Fact]
    public void ChatSendsTextPhrasesAndEmojiOncePerSecondAndShowsBubblesAndHistory()
    {
        using var game = AtTable();
        game.Type("click wenziButton");
        Assert.Contains("phraseGrid/yunyin1end: \"快捷语1\"", game.Show());
        // A send with the input still empty must produce no 519, since the next Expect has to read
        // the typed 你好.
        game.Type("click sendButton");
        game.Type("type input 你好");
        game.Type("click sendButton");
        JsonData text = game.Expect(519);
        Assert.Equal(0, (int)text["type"]);
        Assert.Equal("你好", (string)text["datatype"]);
        // A sent text closes the chat window.
        Assert.DoesNotContain("[UILiaotian", game.Show());
        game.Type("click wenziButton");
        game.Type("click yunyin1end");
        // A phrase clicked right after the text send is refused. After 30 more frames the same
        // phrase goes out, and after 31 more the emoji does too.
        game.ExpectNone(519);
        game.Frames(30);
        game.Type("click yunyin1end");
        Assert.Equal("yunyin1end", (string)game.Expect(519)["datatype"]);
        game.Frames(31);
        game.Type("click wenziButton");
        game.Type("click biaoqing11end");
        Assert.Equal("biaoqing11end", (string)game.Expect(519)["datatype"]);

        // With the local player at seat 0, 10002 to 10004 show on IconSprite1 to IconSprite3.
        // Phrase keys display their text and the emoji gets a sprite instead.
        game.Server(Chat("10003", 0, "yunyin1end"));
        game.Server(Chat("10002", 0, "你好"));
        game.Server(Chat("10004", 0, "biaoqing11end"));
        game.Until(() => game.Show().Contains("IconSprite3/ChatSpriteBiaoqing: sprite"), "no emoji bubble");
        string show = game.Show();
        Assert.Contains("IconSprite2/ChatSpritetext: \"快捷语1\"", show);
        Assert.Contains("IconSprite1/ChatSpritetext: \"你好\"", show);
        game.Type("click wenziButton");
        // The history lists sender nickname and shown text in arrival order and leaves the emoji
        // out.
        Assert.Contains("jiluLabel: \"p3:快捷语1\\np2:你好\"", game.Show());
    }

    [Theory]
    [InlineData("ab", "ab", 96)]
    [InlineData("你好世界朋友", "你好世界朋友", 192)]
    [InlineData("yunyin2end", "快捷语2", 128)]
    [InlineData("biaoqing11end", null, 0)]
    public void ChatStringsPickTheirBubbleWidthAndOnlyEmojiStayOutOfTheHistory(string data, string text, int width)
    {
        using var game = AtTable();
        game.Server(Chat("10002", 0, data));
        LoadPlayer seat = GameMain.instance.IconSprite1;
        game.Until(() => text == null ? seat.ChatSpriteBiaoqing.spriteName == "11" : seat.ChatSpritetext.text == text, "no bubble");
        // Each case pins a bubble width: 96 for two Latin letters, 192 for six CJK characters, 128
        // for the phrase, and 0 with the text bubble hidden for an emoji. The emoji's sprite name
        // is the number in its key, 11.
        Assert.Equal(width, seat.ChatSpriteString.width);
        Assert.Equal(text != null, seat.ChatSpriteString.gameObject.activeSelf);
        if (text != null)
        {
            Assert.Equal(text, seat.ChatSpritetext.text);
        }
        // Only text and phrases enter LiaotianjiluList, each stored as "nickname:shown text".
        Assert.Equal(text == null ? new string[0] : new[] { "p2:" + text }, User.Local.LocalUserSHRoom.LiaotianjiluList);
    }

    [Fact]
    public void HoldToTalkUploadsAndSendsTheVoiceAndAReceivedVoiceIsDownloaded()
    {
        using var game = AtTable();
        game.Type("press yuyinButton");
        Assert.Contains("正在录入语音，请说话", game.Show());
        game.Frames(20);
        game.Type("release yuyinButton");
        JsonData voice = game.Expect(519);
        Assert.Equal(1, (int)voice["type"]);
        string url = (string)voice["datatype"];
        Assert.StartsWith("file://", url);
        int files = Directory.GetFiles(Application.persistentDataPath, "*.amr").Length;
        // Echoing that URL back as another player's voice must add one .amr file under
        // persistentDataPath, counted before and after.
        game.Server(Chat("10002", 1, url));
        game.Until(() => Directory.GetFiles(Application.persistentDataPath, "*.amr").Length == files + 1, "the voice was not downloaded");
    }

    [Fact]
    public void ARecordingUnderHalfASecondIsNotSent()
    {
        using var game = AtTable();
        game.Type("press yuyinButton");
        // Releasing at once gives a recording too short to send, so only the 语音太短！ toast appears.
        game.Type("release yuyinButton");
        game.Until(() => game.Show().Contains("[toast] 语音太短！"), "no toast");
        game.ExpectNone(519);
    }

    [Fact]
    public void AnAvatarOpensTheProfileWhereGiftsAreGivenToOthersAndBoughtOnOnesOwn()
    {
        using var game = AtTable();
        game.Type("click IconSprite1/SpriteIcon");
        // Clicking another seat's avatar asks for that user's profile with 1312.
        Assert.Equal("10002", (string)game.Expect(1312)["friendId"]);
        game.Server("{\"mid\":5408,\"userId\":\"10002\",\"nickName\":\"p2\",\"ip\":\"10.1.2.3\",\"address\":\"北京\",\"charmValue\":5,\"score\":30,\"UserStatistics\":{\"totalNum\":10,\"winNum\":4}}");
        // The win rate is winNum over totalNum: 4 / 10 shows as 40%.
        game.Until(() => game.Show().Contains("winLabel: \"胜率：40%（4/10）\""), "no profile");
        Assert.Contains("nameLabel: \"p2\"", game.Show());
        // In someone else's profile a gift click gives that gift to the user with 1026.
        game.Type("click gift3");
        JsonData give = game.Expect(1026);
        Assert.Equal("10002", (string)give["toUid"]);
        Assert.Equal(3, (int)give["giftId"]);

        game.Type("click IconSprite/SpriteIcon");
        Assert.Equal("10001", (string)game.Expect(1312)["friendId"]);
        game.Server("{\"mid\":5408,\"userId\":\"10001\",\"nickName\":\"player1\",\"ip\":\"10.1.2.4\",\"charmValue\":1,\"score\":0}");
        game.Until(() => game.Show().Contains("ipLabel: \"IP:10.1.2.4\""), "no own profile");
        // In one's own profile the same kind of click buys the gift with 1025 instead, and 5121
        // confirms the purchase with a toast.
        game.Type("click gift2");
        Assert.Equal(2, (int)game.Expect(1025)["giftId"]);
        game.ExpectNone(1026);
        game.Server("{\"mid\":5121}");
        game.Until(() => game.Show().Contains("[toast] 购买成功！"), "no toast");
    }

    [Theory]
    [InlineData("10002", 1)]
    [InlineData("10003", 2)]
    [InlineData("10004", 3)]
    public void AGiftFliesFromTheSendersSeatToTheReceiver(string sender, int slot)
    {
        // selfSeat 2 puts 10002, 10003 and 10004 at table indexes 3, 0 and 1. The fact expects
        // them on IconSprite1 to IconSprite3 around the local seat.
        using var game = AtTable(2);
        LoadPlayer[] seats = { GameMain.instance.IconSprite, GameMain.instance.IconSprite1, GameMain.instance.IconSprite2, GameMain.instance.IconSprite3 };
        for (int i = 0; i < 4; i++)
        {
            // Spacing the seats 100 apart on x makes the animation's start name its sender: a gift
            // from 10003 must start at x 200.
            seats[i].transform.localPosition = new Vector3(100 * i, 0, 0);
        }
        game.Server("{\"mid\":5122,\"gift\":3,\"sendId\":\"" + sender + "\",\"receiveId\":\"10001\"}");
        game.Until(() => seats[0].DonghuaUISprite.spriteName == "baoza00", "no gift animation");
        Assert.Equal(100f * slot, seats[0].DonghuaUISprite.GetComponent<TweenPosition>().from.x);
    }

    [Fact]
    public void TheGpsPanelShowsTheDistancesFrom4105()
    {
        // UNITY_LOCATION gives the client a fix, which it reports in 8195. The variable is cleared
        // right after so it does not reach later facts.
        System.Environment.SetEnvironmentVariable("UNITY_LOCATION", "39.90,116.40");
        using var game = AtTable();
        Assert.Equal(39.9, (double)game.Expect(8195)["GPSN"], 4);
        System.Environment.SetEnvironmentVariable("UNITY_LOCATION", null);
        // 10002 is 0.01° north of 10001, 10004 is 0.01° east, and 10003 is at 0,0, which counts as
        // no fix.
        game.Server("{\"mid\":4105,\"player0\":\"10001\",\"weidu0\":39.90,\"jingdu0\":116.40,\"player1\":\"10002\",\"weidu1\":39.91,\"jingdu1\":116.40,"
            + "\"player2\":\"10003\",\"weidu2\":0.0,\"jingdu2\":0.0,\"player3\":\"10004\",\"weidu3\":39.90,\"jingdu3\":116.41}");
        game.Frames(5);
        game.Type("click GPsButon");
        string show = game.Show();
        // 0.01° of latitude is about 1113 m and 0.01° of longitude at 39.9° about 854 m. The
        // diagonal between 10002 and 10004 is √(1113² + 854²) ≈ 1403 m. The label for 10003 names
        // it by its nickname, p3.
        Assert.Contains("uabeltran0: \"1113米\"", show);
        Assert.Contains("uabeltran1: \"p3GPS未开\"", show);
        Assert.Contains("uabeltran3: \"1403米\"", show);
        Assert.Contains("uabeltran5: \"854米\"", show);
    }

    [Theory]
    [InlineData(39.90, 39.91, "1113米", "1113米")]
    [InlineData(0.0, 39.91, "GPS未开", "aGPS未开")]
    [InlineData(39.90, 0.0, "GPS未开", "bGPS未开")]
    [InlineData(0.0, 0.0, "GPS未开", "两人GPS都未开")]
    public void TheGpsBoardsLabelADistanceInMetresOrAMissingFix(double weidu0, double weidu1, string board, string xianshi)
    {
        Engine.Reset();
        // A fresh User.Local with four players set directly lets both boards run Init without a
        // Session. Only the first two players' latitudes vary.
        User.Local = new User();
        User.Local.LocalUserSHRoom.playerList = new List<Player>
        {
            new Player { userId = "1", nickName = "a", weidu = weidu0, jingdu = 116.4 },
            new Player { userId = "2", nickName = "b", weidu = weidu1, jingdu = 116.4 },
            new Player { userId = "3", nickName = "c", weidu = 39.9, jingdu = 116.4 },
            new Player { userId = "4", nickName = "d", weidu = 39.9, jingdu = 116.4 },
        };
        var three = new GameObject("board").AddComponent<GpsDistanceBoard>();
        three.Init();
        // The distance board shows metres, or just GPS未开 when either player lacks a fix.
        // GPSxianshi names the player who lacks one (a or b) or reports that both do.
        Assert.Equal(board, three.uabeltran.GetChild(0).GetComponent<UILabel>().text);
        var four = new GameObject("xianshi").AddComponent<GPSxianshi>();
        four.Init();
        Assert.Equal(xianshi, four.uabeltran.GetChild(0).GetComponent<UILabel>().text);
        // GetColor is true exactly for labels that are not distances, that is, those not ending in
        // 米.
        Assert.Equal(!xianshi.EndsWith("米"), four.GetColor(xianshi));
        Engine.Reset();
    }

    [Fact]
    public void TheLobbyShareAndTheInviteShareThroughWeChatAndEarnTheReward()
    {
        using var game = InLobby();
        game.Type("click UIButtonfenxiang");
        game.Type("click weChatButton");
        // In the lobby's share panel weChatButton sends 1558 type 1 and momentsButton sends type
        // 2. A 5654 reward of 2 for type 2 is toasted with its amount.
        Assert.Equal(1, (int)game.Expect(1558)["type"]);
        game.Type("click momentsButton");
        Assert.Equal(2, (int)game.Expect(1558)["type"]);
        game.Server("{\"mid\":5654,\"gold\":2,\"type\":2}");
        game.Until(() => game.Show().Contains("[toast] 分享到朋友圈成功，获得2房卡！"), "no reward toast");
        game.Server(Room());
        game.Until(() => GameMain.instance != null && GameMain.instance.gameObject.activeSelf, "no table");
        // At the table ShareSprite shares with type 1 directly.
        game.Type("click ShareSprite");
        Assert.Equal(1, (int)game.Expect(1558)["type"]);
    }

    [Fact]
    public void SettingsAreStoredAppliedAndShownAgain()
    {
        using var game = AtTable();
        try
        {
            game.Type("click shezhiSprite");
            // Each click flips one setting: music and sound go to 0, the background track moves to
            // 2 and dialect turns on.
            game.Type("click musicButton");
            game.Type("click soundButton");
            game.Type("click bgButton");
            game.Type("click fangyanButton");
            // Defaults of 1 in these reads mean a key left unset fails instead of passing as 0.
            Assert.Equal(0f, PlayerPrefs.GetFloat("shezhi_yinyue", 1f));
            Assert.Equal(0f, PlayerPrefs.GetFloat("shezhi_yinxiao", 1f));
            Assert.Equal(2, PlayerPrefs.GetInt("bgyingyue"));
            // The new values must reach the live AudioSources and MusicManager at once, not just
            // storage.
            Assert.Equal(0f, MusicManager.Instance.AS.volume);
            Assert.Equal(0f, MusicManager.Instance.ASyinxiao.volume);
            Assert.Equal(2, MusicManager.Instance.bgInt);
            Assert.True(UIBaseWindow.IsFangyan);
            // Reopening the settings must read the stored values back into the labels.
            game.Type("click closeButton");
            game.Type("click shezhiSprite");
            string show = game.Show();
            Assert.Contains("musicLabel: \"音乐：关\"", show);
            Assert.Contains("soundLabel: \"音效：关\"", show);
            Assert.Contains("bgLabel: \"背景音乐2\"", show);
            Assert.Contains("fangyanLabel: \"方言：开\"", show);
        }
        finally
        {
            // IsFangyan is static, so it is switched off even when an assert fails; otherwise the
            // next fact would start with dialect on.
            UIBaseWindow.IsFangyan = false;
        }
    }

    [Theory]
    [InlineData("shezhi_yinyue", 0.25f)]
    [InlineData("shezhi_yinxiao", 0.5f)]
    public void StoredVolumesAreReadBackByTheMusicManager(string key, float volume)
    {
        using var game = new Session();
        // A value stored before updateSetting must reach the matching AudioSource unchanged.
        PlayerPrefs.SetFloat(key, volume);
        MusicManager.Instance.updateSetting();
        AudioSource source = key == "shezhi_yinyue" ? MusicManager.Instance.AS : MusicManager.Instance.ASyinxiao;
        Assert.Equal(volume, source.volume);
    }

    [Fact]
    public void TheStatusBarShowsBatterySignalAndClock()
    {
        using var game = AtTable();
        // Waits for the signal icon xinhao1 before reading the battery icon and the clock from the
        // same text.
        game.Until(() => game.Show().Contains("TopSprite/Sprite/WifiSprite: sprite xinhao1"), "no signal icon");
        string show = game.Show();
        Assert.Contains("TopSprite/Sprite/batSprite: sprite 电池2", show);
        // The clock has two accepted forms after number-number: two colon groups ending in 0 and
        // one digit, or a dash group then a colon and two digits.
        Assert.Matches(new Regex("TimeLabel: \"\\d+-\\d+(:\\d+:0\\d|-\\d+:\\d\\d)\""), show);
    }

    [Theory]
    [InlineData(10, "xinhao1")]
    [InlineData(60, "xinhao2")]
    [InlineData(150, "xinhao3")]
    [InlineData(250, "xinhao3")]
    public void ThePingPicksTheSignalIconAndAPingOf200OrMoreKeepsTheLastOne(int ping, string sprite)
    {
        using var game = AtTable();
        // A ping of 150 is set first so a later ping of 200 or more has an icon to keep. 250
        // leaves xinhao3 from it, while 10, 60 and 150 pick xinhao1, xinhao2 and xinhao3.
        GameMain.instance.updatePing(150);
        GameMain.instance.updatePing(ping);
        Assert.Equal(sprite, GameMain.instance.Wifi.spriteName);
    }
}
