/*
 * Checks the lobby's windows one at a time through a Session. InLobby logs in and waits for the
 * client's 775 message. Each test then pushes server messages by mid and clicks or types into
 * named widgets. It checks the scene text, waited for with Sees, or a message the client sent,
 * taken by its mid with Expect and read as LitJson's JsonData. Room builds a three-player
 * room-info reply for the mahjong and match tests, and Login is the base login message, which some
 * tests widen with string Replace.
 */
using LitJson;
using Xunit;

/// <summary>
/// The lobby's windows: leaderboard, mail and notices, daily reward, feedback, wheel,
/// real-name check, upgrade and info pages, match mode and the Tui Gang Gang result.
/// </summary>
[Collection("engine")]
public class LobbyTests
{
    /// <summary>
    /// The login reply (mid 4353) for 10001 with no open room. Tests add the daily reward by
    /// replacing the "haveRoom" key with the reward fields followed by that key, which gives a
    /// DayRewardGold of 3.
    /// </summary>
    private const string Login = "{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false}";

    /// <summary>
    /// Room info (mid 8708) for room 222 with players 10001-10003, named p1-p3, at table indexes
    /// 0-2. 10002 is owner, zhuang and diZhu. roomType 0 gets roomMode "Round2" and any other type
    /// gets "0"; match sets isMatchRoom.
    /// </summary>
    private static string Room(int roomType, bool match)
    {
        string players = "";
        for (int i = 0; i < 3; i++)
        {
            // The separator is written before every player but the first, so the list has no
            // trailing comma. Each player's ip ends in its index.
            players += (i > 0 ? "," : "") + "{\"userId\":\"1000" + (i + 1) + "\",\"nickName\":\"p" + (i + 1) + "\",\"img\":\"\",\"sex\":1,\"tableIndex\":" + i
                + ",\"state\":\"Ready\",\"ip\":\"1.1.1." + i + "\",\"isOnline\":true,\"score\":0}";
        }
        return "{\"mid\":8708,\"room\":{\"id\":222,\"roomType\":" + roomType + ",\"ownerId\":\"10002\",\"state\":\"Wait\",\"isStartGame\":false,"
            + "\"playNum\":0,\"maxPlayerNum\":3,\"isMatchRoom\":" + (match ? "true" : "false") + ",\"zhuangId\":\"10002\",\"diZhuId\":\"10002\","
            + "\"roomSetting\":{\"roomType\":" + roomType + ",\"roomMode\":\"" + (roomType == 0 ? "Round2" : "0") + "\"},\"playerList\":[" + players + "]}}";
    }

    private static Session InLobby(string login = Login)
    {
        // Returns the session for the caller to dispose, once the client has sent 775 after login.
        var game = new Session();
        game.LogIn(login);
        game.Expect(775);
        return game;
    }

    private static void Sees(Session game, string text)
    {
        // Fails, with the text in the message, if the text never shows.
        game.Until(() => game.Show().Contains(text), "not shown: " + text);
    }

    [Fact]
    public void LeaderboardOpensOnTheRankListAndSwitchesToFriends()
    {
        using var game = InLobby();
        game.Server("{\"mid\":5653,\"ranks\":[{\"userID\":\"10003\",\"img\":\"\",\"nickname\":\"bob\",\"rank\":0,\"score\":120}]}");
        Sees(game, "RankItem(Clone)/WeixinNameLabel: \"bob\"");
        // The friend button sends 775 with type 1. The friend ranks reply 4871 replaces the world
        // list, so bob is gone. The world button then sends 1557, and a new 5653 shows fay.
        game.Type("click friendButton");
        Assert.Equal(1, (int)game.Expect(775)["type"]);
        game.Server("{\"mid\":4871,\"type\":1,\"ranks\":[{\"userID\":\"10004\",\"img\":\"\",\"nickname\":\"carol\",\"rank\":0,\"score\":30}]}");
        Sees(game, "UIRankGamePannelItem(Clone)/Label1: \"carol\"");
        Assert.DoesNotContain("bob", game.Show());
        game.Type("click worldButton");
        game.Expect(1557);
        game.Server("{\"mid\":5653,\"ranks\":[{\"userID\":\"10006\",\"img\":\"\",\"nickname\":\"fay\",\"rank\":0,\"score\":777}]}");
        Sees(game, "WeixinNameLabel: \"fay\"");
    }

    [Fact]
    public void MailsAndNoticesAreShownAndAMailIsRemoved()
    {
        using var game = InLobby();
        game.Server("{\"mid\":8707,\"mail\":{\"mailId\":\"m1\",\"title\":\"Welcome\",\"content\":\"Hello\"}}");
        game.Server("{\"mid\":8709,\"notice\":{\"desc\":\"Maintenance at 3:00\"}}");
        // The notice must reach User.Local.UserNotices before the mail window is opened.
        game.Until(() => User.Local.UserNotices.Count == 1, "no notice");
        game.Type("click UIButtonE_Mail");
        Sees(game, "titleLabel: \"Welcome\"");
        game.Type("click deleteButton");
        // Delete sends 8708 with the mail's id and removes its title from the scene.
        Assert.Equal("m1", (string)game.Expect(8708)["mailId"]);
        Assert.DoesNotContain("Welcome", game.Show());
        game.Type("click UIbuttonXiaoxi");
        // The expected text has no closing quote, so it matches the start of the notice label.
        Sees(game, "noticeLabel: \"Maintenance at 3:00");
    }

    [Fact]
    public void DailyRewardOpensWithTheLobbyAndIsClaimed()
    {
        using var game = InLobby(Login.Replace("\"haveRoom\"", "\"dayReward\":true,\"wxinfo\":{\"DayRewardGold\":3},\"haveRoom\""));
        // The widened login opens the reward window with the lobby, showing 3 from DayRewardGold.
        // Claiming sends 819.
        Sees(game, "goldLabel: \"每日奖励：3房卡\"");
        game.Type("click claimButton");
        game.Expect(819);
        Assert.DoesNotContain("[UIFankuixinxi ", game.Show());
    }

    [Fact]
    public void FeedbackIsSentAndTheWindowClosesOnTheReply()
    {
        using var game = InLobby();
        game.Type("click UIButtonwentifankui");
        // A "type" command puts everything after the input's name, spaces included, into that
        // input, so the content sent is "The table froze".
        game.Type("type contentInput The table froze");
        game.Type("type phoneInput 138");
        game.Type("click submitButton");
        JsonData sent = game.Expect(1559);
        Assert.Equal("The table froze", (string)sent["content"]);
        Assert.Equal("138", (string)sent["phone"]);
        // Reply 4614 with result 0 toasts success and closes UIFankuixinxi2.
        game.Server("{\"mid\":4614,\"result\":0}");
        Sees(game, "[toast] 反馈提交成功！");
        Assert.DoesNotContain("[UIFankuixinxi2", game.Show());
    }

    [Fact]
    public void WheelAsksForThePrizesAndDrawsOne()
    {
        using var game = InLobby();
        // UIButtonBangding asks for the prizes with 4116, and 4117 lists them. Spin sends 4114.
        // Reply 4115 with jiang 2 picks 20, the prize at zero-based index 2 of [5,10,20,50].
        game.Type("click UIButtonBangding");
        game.Expect(4116);
        game.Server("{\"mid\":4117,\"jiangPin\":[5,10,20,50]}");
        Sees(game, "prizesLabel: \"奖品：5 10 20 50\"");
        game.Type("click spinButton");
        game.Expect(4114);
        game.Server("{\"mid\":4115,\"jiang\":2}");
        Sees(game, "resultLabel: \"抽中：20\"");
    }

    [Fact]
    public void RealNameCheckSendsTheNameAsNameAndTheIdAsId()
    {
        using var game = InLobby();
        game.Type("click UIButtonShimingrenzheng");
        game.Type("type nameInput Zhang San");
        game.Type("type idInput 110101199001011234");
        game.Type("click okButton");
        // Mid 521 carries the name as trueName and the id number as idcard.
        JsonData sent = game.Expect(521);
        Assert.Equal("Zhang San", (string)sent["trueName"]);
        Assert.Equal("110101199001011234", (string)sent["idcard"]);
    }

    [Fact]
    public void UpgradeInfoOpensThePromptWithTheLobby()
    {
        using var game = new Session();
        // The upgrade info (5651) arrives ten frames before login. The prompt must still open with
        // the lobby and show the Android url, and its close button removes it.
        game.Server("{\"mid\":5651,\"androidUrl\":\"http://dl.example/a.apk\",\"iosUrl\":\"http://dl.example/ios\"}");
        game.Frames(10);
        game.LogIn(Login);
        Sees(game, "androidUrlLabel: \"http://dl.example/a.apk\"");
        game.Type("click UIGengxin/closeButton");
        Assert.DoesNotContain("[UIGengxin", game.Show());
    }

    [Theory]
    [InlineData("UIButtonhuodong", "UIHuodong")]
    [InlineData("UIButtondailizhixun", "UILianxiwomen")]
    [InlineData("UIButtonwanfa", "RolesMajiang")]
    public void InfoPagesOpenAndClose(string button, string window)
    {
        // Each button opens the window whose WindowID_ name appears in the scene text, and
        // <window>/closeButton removes it again.
        using var game = InLobby();
        game.Type("click " + button);
        Sees(game, " WindowID_" + window + "]");
        game.Type("click " + window + "/closeButton");
        Assert.DoesNotContain(" WindowID_" + window + "]", game.Show());
    }

    [Fact]
    public void MatchListSignsUpAndLeaves()
    {
        using var game = InLobby();
        // The match button asks for the list with 2308, and 6404 fills it. Join sends 2305 with
        // matchId 8, and 6401 confirms the sign-up. Leave sends 2322, and 6418 confirms it. Mid
        // 6402 then closes UIBiSaiChang.
        game.Type("click UIButtonmajiangfanhuimain");
        game.Expect(2308);
        game.Server("{\"mid\":6404,\"list\":[{\"matchId\":8,\"matchName\":\"Zhuo Mazi Cup\"}]}");
        Sees(game, "nameLabel: \"Zhuo Mazi Cup\"");
        game.Type("click joinButton");
        Assert.Equal(8, (int)game.Expect(2305)["matchId"]);
        game.Server("{\"mid\":6401,\"matchId\":8}");
        Sees(game, "stateLabel: \"已报名比赛：8\"");
        game.Type("click leaveButton");
        game.Expect(2322);
        game.Server("{\"mid\":6418,\"matchId\":8}");
        Sees(game, "stateLabel: \"未报名\"");
        game.Server("{\"mid\":6402}");
        game.Until(() => !game.Show().Contains("[UIBiSaiChang"), "the match window stayed open");
    }

    [Fact]
    public void MahjongMatchHandShowsTheResultReadiesAndGivesUp()
    {
        using var game = InLobby();
        // Room(0, true) opens GameMain as a match room. Result 4885 shows luck card type 0, index
        // 5, as sprite w_5 and each nickname's score. After that the client sends 774.
        game.Server(Room(0, true));
        Sees(game, "[GameMain");
        game.Server("{\"mid\":4885,\"results\":[{\"userId\":\"10001\",\"score\":6},{\"userId\":\"10002\",\"score\":-6}],\"playNum\":1,"
            + "\"luckCards\":[{\"type\":0,\"index\":5}]}");
        Sees(game, "UIjieguojiesuan_luck/cardGrid/card0/TpyeNum: sprite w_5");
        Sees(game, "resultLabel: \"p1  6\\np2  -6\\n\"");
        game.Expect(774);
        // Mid 6406 shows rank 3 of 16 players. Give up sends 2324, and 6420 returns to MainMenu.
        game.Server("{\"mid\":6406,\"matchName\":\"Cup\",\"allUserNum\":16,\"curLun\":1,\"rank\":3,\"canLeave\":true}");
        Sees(game, "rankLabel: \"排名：3/16\"");
        game.Type("click giveUpButton");
        game.Expect(2324);
        game.Server("{\"mid\":6420}");
        Sees(game, "[MainMenu");
    }

    [Fact]
    public void MahjongMatchAwardReturnsToTheLobby()
    {
        using var game = InLobby();
        game.Server(Room(0, true));
        Sees(game, "[GameMain");
        // The award (6407) is waited for with 400 as the wait limit, and the ok button returns to
        // MainMenu.
        game.Server("{\"mid\":6407,\"matchName\":\"Cup\",\"winGold\":100,\"rank\":1}");
        game.Until(() => game.Show().Contains("goldLabel: \"奖励金币：100\""), "no award", 400);
        game.Type("click okButton");
        Sees(game, "[MainMenu");
    }

    [Fact]
    public void TuiGangGangBetIsLoadedAndTheFinalResultAsksForTheRanking()
    {
        using var game = InLobby();
        game.Server(Room(0, false));
        Sees(game, "[GameMain");
        // Mid 4887 loads bet 5 for 10002 into LocalUserSHRoom. The final result 4901 lists scores
        // per nickname. The rank button sends 806, and 4902 shows the ranking.
        game.Server("{\"mid\":4887,\"userId\":\"10002\",\"playerBet\":[[1,2],[3]],\"index\":1,\"bet\":5,\"roomBet\":[[5],[1],[2],[3]]}");
        game.Until(() => User.Local.LocalUserSHRoom.GetPlayerFromID("10002").bet == 5, "the bet was not loaded");
        game.Server("{\"mid\":4901,\"results\":[{\"userId\":\"10001\",\"score\":15},{\"userId\":\"10002\",\"score\":-15}]}");
        Sees(game, "UIGGPaijujieshu/resultLabel: \"p1  15\\np2  -15\\n\"");
        game.Type("click rankButton");
        game.Expect(806);
        game.Server("{\"mid\":4902,\"ranks\":[{\"userId\":\"10002\",\"score\":40}]}");
        Sees(game, "rankLabel: \"p2  40\\n\"");
    }

    /// <summary>
    /// One theory covers two paths. With "", empty feedback toasts a prompt and sends no 1559. With
    /// "refused", claiming sends 819, and the server's refusal (4356) is toasted with its msg.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("refused")]
    public void EmptyFeedbackIsNotSentAndARefusedClaimIsToasted(string path)
    {
        using var game = InLobby(Login.Replace("\"haveRoom\"", "\"dayReward\":true,\"wxinfo\":{\"DayRewardGold\":3},\"haveRoom\""));
        if (path == "")
        {
            game.Type("click UIButtonwentifankui");
            game.Type("click submitButton");
            Sees(game, "[toast] 请输入反馈内容！");
            game.ExpectNone(1559);
            return;
        }
        game.Type("click claimButton");
        game.Expect(819);
        game.Server("{\"mid\":4356,\"msg\":\"今日奖励已领取\"}");
        Sees(game, "[toast] 今日奖励已领取");
    }
}
