/*
 * Drives the lobby and room windows end to end: each test starts a Session, logs in, waits for the
 * main menu, then types clicks, keys and text into the windows and feeds server JSON in through
 * Server. Outgoing requests are checked by command number with Expect, which hands back the sent
 * body for field checks, or with ExpectNone. Screen state is checked against the text of Show,
 * where an open window appears as "[Name " and labels as path: "text". Seat and RoomInfo build the
 * room JSON that the server messages carry. Tests share the "engine" collection, so xUnit runs
 * them one at a time.
 */
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// Rooms from the lobby: create, join by number, ready/leave/kick, the dissolve vote, rooms opened
/// for others and the same-IP and quit prompts, through the real windows and MessageManager.
/// </summary>
[Collection("engine")]
public class RoomTests
{
    /// <summary>
    /// Builds one player entry. The nickname is "p" plus the id, so Seat("10002", 1) gives nickName
    /// "p10002" at tableIndex 1, online with score 0.
    /// </summary>
    private static string Seat(string id, int seat, string state = "None", string ip = "127.0.0.1")
    {
        return "{\"userId\":\"" + id + "\",\"nickName\":\"p" + id + "\",\"img\":\"\",\"sex\":1,\"tableIndex\":" + seat
            + ",\"state\":\"" + state + "\",\"ip\":\"" + ip + "\",\"isOnline\":true,\"score\":0}";
    }

    /// <summary>
    /// Builds a room message for room 123456 in the Wait state. The owner is also the zhuangId, and
    /// setting is pasted raw inside roomSetting, so it must start with a comma.
    /// </summary>
    private static string RoomInfo(int type, string mode, string owner = "10001", string players = null, string setting = "")
    {
        // With players null the list is 10001 at seat 0 and 10002 at seat 1, so the default owner
        // 10001 is the logged-in player sitting in the first seat.
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":" + type + ",\"ownerId\":\"" + owner + "\",\"zhuangId\":\"" + owner
            + "\",\"state\":\"Wait\",\"isStartGame\":false,\"playNum\":0,\"maxPlayerNum\":4,\"isMatchRoom\":false,\"roomSetting\":{\"roomType\":"
            + type + ",\"roomMode\":\"" + mode + "\"" + setting + "},\"playerList\":[" + (players ?? Seat("10001", 0) + "," + Seat("10002", 1)) + "]}}";
    }

    /// <summary>
    /// A null login uses the session's default login. Otherwise the given login message is used, as
    /// in the match tests.
    /// </summary>
    private static Session InLobby(string login = null)
    {
        var game = new Session();
        if (login == null) game.LogIn(); else game.LogIn(login);
        // Until keeps waiting for the condition and fails with the given text if it never comes.
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        return game;
    }

    /// <summary>
    /// Pushes a server message and waits until the named window is open.
    /// </summary>
    private static void Open(Session game, string json, string window)
    {
        game.Server(json);
        // The leading bracket and trailing space make the match exact, so waiting for "GameMain"
        // is not satisfied by "[DDZGameMain ".
        game.Until(() => game.Show().Contains("[" + window + " "), "no " + window);
    }

    [Fact]
    public void YanqingMahjongIsCreatedWithThePickedSettingsAndItsTableDescribesThem()
    {
        using var game = InLobby();
        game.Type("click UIButtoncreatemajiang");
        game.Type("click fufei");
        // Two clicks on hunpai bring the label to the value shown and make the request carry
        // hunpai 2.
        game.Type("click hunpai");
        game.Type("click hunpai");
        Assert.Contains("CreateMajing/yanqing/hunpai/Label: \"混牌：本混\"", game.Show());
        game.Type("click createButton");
        JsonData sent = game.Expect(516);
        Assert.Equal(4, (int)sent["type"]);
        Assert.Equal(1, (int)sent["fufei"]);
        Assert.Equal(2, (int)sent["hunpai"]);
        Assert.DoesNotContain("[CreateMajing ", game.Show());
        // The room comes back with zhifu 1 and hun 2 in its settings, and the table label is built
        // from those plus mode Round4.
        Open(game, RoomInfo(0, "Round4", setting: ",\"zhifu\":1,\"hun\":2"), "GameMain");
        Assert.Contains("RoomInfoLabel: \"延庆麻将 共8局 AA支付 点炮 不可吃 本混 \"", game.Show());
    }

    [Theory]
    [InlineData("click UIButtoncreatemajiang", 0, "daikai", 520, "Bao3jia", 0)]
    [InlineData("click UIButtoncreatemajiang", 1, "daikai", 520, "havefeng", 0)]
    [InlineData("click UIButtoncreatetuolaji", 0, "daikai", 520, "type", 1)]
    [InlineData("click UIButtoncreatetuolaji", 1, "mazi", 516, "wafa", 1)]
    [InlineData("click UIButtoncreatetuolaji", 2, "nntype", 516, "nnType", 1)]
    [InlineData("click UIButtoncreatetuolaji", 3, "betlimit", 516, "betLimit", 200)]
    public void EachGameIsSentWithItsBuilder(string open, int gameClicks, string option, int command, string key, int value)
    {
        using var game = InLobby();
        game.Type(open);
        // Repeated gameButton clicks pick the game inside the create window. Zero clicks leaves
        // the first one selected, and each row checks one option key under the command it is sent
        // with.
        for (int i = 0; i < gameClicks; i++) game.Type("click gameButton");
        game.Type("click " + option);
        game.Type("click createButton");
        Assert.Equal(value, (int)game.Expect(command)[key]);
    }

    [Theory]
    [InlineData("{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false,\"matchId\":7}", "click UIButtoncreatemajiang", "您已报名比赛场，暂时不能创建房间！")]
    [InlineData("{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":false,\"matchId\":7}", "click UIButtonjoinmajiang", "您已报名比赛场，暂时不能加入房间！")]
    [InlineData(null, "click UIButtoncreatetuolaji", "您已在房间中，请点击加入房间！")]
    public void CreatingAndJoiningAreRefusedInAMatchOrWhenOwningARoom(string login, string click, string toast)
    {
        // Both login rows carry a matchId, which blocks creating and joining.
        using var game = InLobby(login);
        // With the default login, the player is made the owner of a room by opening one owned by
        // 10001 and going back to the lobby.
        if (login == null)
        {
            Open(game, RoomInfo(2, "0"), "DDZGameMain");
            game.Type("click ButtonFanHuiDaTing");
            game.Until(() => game.Show().Contains("[MainMenu"), "the owner did not go back to the lobby");
        }
        game.Type(click);
        Assert.Contains("[toast] " + toast, game.Show());
        // The "[Create" and "[JoinRoom" prefixes cover every create window and the join window, so
        // none may open after the toast.
        Assert.DoesNotContain("[Create", game.Show());
        Assert.DoesNotContain("[JoinRoom", game.Show());
    }

    [Theory]
    [InlineData(0, "Round2", "GameMain")]
    [InlineData(1, "0", "FennoDorMain")]
    [InlineData(2, "0", "DDZGameMain")]
    [InlineData(3, "Ju10", "NNGameMain")]
    public void JoiningByNumberOpensTheTableOfTheRoomType(int type, string mode, string table)
    {
        using var game = InLobby();
        game.Type("click UIButtonjoinmajiang");
        game.Type("type roomInput 123456");
        game.Type("click joinButton");
        // The room number typed as text is sent as an integer roomId.
        Assert.Equal(123456, (int)game.Expect(259)["roomId"]);
        // The room is owned by 10002, so the local player joins as a guest and only the room type
        // picks the table window.
        Open(game, RoomInfo(type, mode, "10002"), table);
        Assert.DoesNotContain("[JoinRoom", game.Show());
    }

    [Theory]
    [InlineData("")]
    [InlineData("12345")]
    public void AnEmptyOrShortRoomNumberIsRefused(string number)
    {
        using var game = InLobby();
        game.Type("click UIButtonjoinmajiang");
        game.Type("type roomInput " + number);
        game.Type("click joinButton");
        Assert.Contains("[toast] 请输入6位房间号！", game.Show());
        // A too-short number must be refused locally, with no 259 request sent.
        game.ExpectNone(259);
    }

    [Fact]
    public void TheOwnerGoesBackToTheLobbyAndTheJoinButtonReopensHisTable()
    {
        using var game = InLobby();
        Open(game, RoomInfo(0, "Round2"), "GameMain");
        game.Type("click DelSprite");
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        // When the owner leaves through DelSprite no 820 is sent, unlike the guest case below. The
        // room stays his, so the join button takes him straight back to the open table.
        game.ExpectNone(820);
        game.Type("click UIButtonjoinmajiang");
        Assert.Contains("[GameMain ", game.Show());
        Assert.DoesNotContain("[JoinRoom", game.Show());
    }

    [Fact]
    public void APlayerLeavesTheRoomAndTheReplyTakesHimToTheLobby()
    {
        using var game = InLobby();
        Open(game, RoomInfo(0, "Round2", "10002"), "GameMain");
        game.Type("click DelSprite");
        // The guest's leave request goes out first. Only the 4916 reply moves him to the lobby.
        game.Expect(820);
        game.Server("{\"mid\":4916}");
        game.Until(() => game.Show().Contains("[toast] 你已退出房间！"), "no leave toast");
        Assert.Contains("[MainMenu", game.Show());
    }

    [Theory]
    [InlineData(2, "0", "click ButtonZhunBei")]
    [InlineData(3, "Ju10", "click DelSprite")]
    public void ReadyIsSentFromTheTable(int type, string mode, string click)
    {
        using var game = InLobby();
        // The ready control differs per table type, but both send 774.
        Open(game, RoomInfo(type, mode), type == 2 ? "DDZGameMain" : "NNGameMain");
        game.Type(click);
        game.Expect(774);
    }

    [Fact]
    public void TheOwnerKicksAPlayerByHisSeat()
    {
        using var game = InLobby();
        Open(game, RoomInfo(0, "Round2"), "GameMain");
        game.Type("click UIGameMain/IconSprite1");
        // IconSprite1 is seat 1, which the default RoomInfo gives to 10002, so that id is sent.
        Assert.Equal("10002", (string)game.Expect(4112)["id"]);
    }

    [Theory]
    [InlineData(0, "Round2", "GameMain", "10001", true)]
    [InlineData(0, "Round2", "GameMain", "10003", false)]
    [InlineData(2, "0", "DDZGameMain", "10001", true)]
    public void OnlyTheKickedPlayerLeavesTheTable(int type, string mode, string table, string kicked, bool leaves)
    {
        using var game = InLobby();
        // Owner 10002 sits at seat 0, the local player 10001 at seat 1 and 10003 at seat 2.
        // Kicking 10001 must end on the lobby with the toast, and kicking 10003 must leave the
        // table open.
        Open(game, RoomInfo(type, mode, "10002", Seat("10002", 0) + "," + Seat("10001", 1) + "," + Seat("10003", 2)), table);
        game.Server("{\"mid\":4113,\"id\":\"" + kicked + "\"}");
        // The stay case has nothing to wait for, so a fixed 20 frames lets any reaction show
        // before the checks.
        game.Frames(20);
        Assert.Equal(leaves, game.Show().Contains("[toast] 您被房主踢出房间"));
        Assert.Equal(!leaves, game.Show().Contains("[" + table + " "));
        Assert.Equal(leaves, game.Show().Contains("[MainMenu "));
    }

    [Theory]
    [InlineData(0, "Round2", "GameMain")]
    [InlineData(1, "0", "FennoDorMain")]
    [InlineData(2, "0", "DDZGameMain")]
    [InlineData(3, "Ju10", "NNGameMain")]
    public void EachTablesDisbandButtonAsksAndSendsTheRequest(int type, string mode, string table)
    {
        using var game = InLobby();
        Open(game, RoomInfo(type, mode), table);
        game.Type("click ButtonJieSanFangJian");
        // The prompt opens first, and nothing is sent until okButton is clicked.
        Assert.Contains("textLabel: \"游戏还未开始，确定要解散房间吗？\"", game.Show());
        game.Type("click okButton");
        game.Expect(770);
        Assert.DoesNotContain("[UIJiesanfangjian", game.Show());
    }

    [Fact]
    public void TheVotePopupShowsEachReplyAndTheCountdownAndSendsTheVote()
    {
        using var game = InLobby();
        Open(game, RoomInfo(0, "Round2", "10002", Seat("10002", 0) + "," + Seat("10001", 1)), "GameMain");
        // 10002 started the vote with reply 1 and 10001 has reply 0. The labels map these to the
        // agreed and still-waiting texts, in list order.
        game.Server("{\"mid\":4866,\"lastSecond\":300,\"firstId\":\"10002\",\"breakId\":\"\",\"replyList\":[{\"userId\":\"10002\",\"disbandReply\":1},{\"userId\":\"10001\",\"disbandReply\":0}]}");
        game.Until(() => game.Show().Contains("[UIJiesantishi "), "no vote popup");
        Assert.Contains("titleLabel: \"p10002申请解散房间\"", game.Show());
        Assert.Contains("playersLabel: \"p10002：同意\\np10001：等待选择\\n\"", game.Show());
        Assert.Contains("timeLabel: \"300秒\"", game.Show());
        // After 70 frames the countdown has gone from 300 to 298 seconds.
        game.Frames(70);
        Assert.Contains("timeLabel: \"298秒\"", game.Show());
        game.Type("click refuseButton");
        // Refusing sends reply 2.
        Assert.Equal(2, (int)game.Expect(772)["reply"]);
        game.Server("{\"mid\":4868}");
        game.Until(() => game.Show().Contains("[toast] 有玩家拒绝解散房间"), "no refusal shown");
        // The 4868 message shows the refusal toast and closes the vote popup. A later 4865 naming
        // the first requester ends the room and returns everyone to the lobby.
        Assert.DoesNotContain("[UIJiesantishi ", game.Show());
        game.Server("{\"mid\":4865,\"firstId\":\"10002\"}");
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby after the room was dissolved");
        Assert.Contains("[toast] p10002解散了房间。", game.Show());
    }

    [Fact]
    public void RoomsOpenedForOthersAreListedAndEachRowActsOnItsRoom()
    {
        using var game = InLobby();
        // Room 234567 has isStart 0 and a player in slot 0. Room 345678 has isStart 2, which the
        // row shows as the ended status.
        game.Server("{\"mid\":37,\"roomid\":234567,\"isStart\":0,\"wanfa\":{\"roomType\":2,\"roomMode\":\"1\",\"mazi\":1},\"roomDate\":\"d1\",\"player0\":" + Seat("10002", 0) + "}");
        game.Server("{\"mid\":37,\"roomid\":345678,\"isStart\":2,\"wanfa\":{\"roomType\":2,\"roomMode\":\"0\"},\"roomDate\":\"d2\"}");
        // Both 37 messages must land in daikaiList before the list window is opened, or it would
        // show fewer rows.
        game.Until(() => MessageManager.Instance.daikaiList.Count == 2, "the rooms did not arrive");
        game.Type("click wode");
        string shown = game.Show();
        Assert.Contains("Pk4DaiItem234567/wanfa: \"玩法：硬麻子 共16局 3人场 \"", shown);
        Assert.Contains("Pk4DaiItem234567/player0/Label: \"p10002\"", shown);
        Assert.Contains("Pk4DaiItem345678/statusLabel: \"已结束\"", shown);
        // jieshan on a row sends 297 and shanchu sends 48, each with that row's room id as a
        // string in fanjan.
        game.Type("click Pk4DaiItem234567/jieshan");
        Assert.Equal("234567", (string)game.Expect(297)["fanjan"]);
        game.Type("click Pk4DaiItem345678/shanchu");
        Assert.Equal("345678", (string)game.Expect(48)["fanjan"]);
        // After both rows are acted on, the list is empty and no row is left on screen.
        Assert.Empty(MessageManager.Instance.daikaiList);
        Assert.DoesNotContain("Pk4DaiItem", game.Show());
    }

    [Fact]
    public void TheSameIpWarningNamesThePlayersSharingAnIp()
    {
        using var game = InLobby();
        game.Server("{\"mid\":4357}");
        // The prompt only shows when 4357 has first set IsShowSameIP.
        game.Until(() => MessageManager.Instance.IsShowSameIP, "4357 was not taken");
        // The first two seats share one IP and the third has its own, so only p10001 and p10002
        // are named, with their shared address.
        Open(game, RoomInfo(0, "Round2", players: Seat("10001", 0, ip: "10.0.0.9") + "," + Seat("10002", 1, ip: "10.0.0.9") + "," + Seat("10003", 2, ip: "10.0.0.7")), "UIIPTiShi");
        Assert.Contains("textLabel: \"IP相同，请保持警惕！\\np10001、p10002（10.0.0.9）\"", game.Show());
        game.Type("click UIIPTiShi/closeButton");
        Assert.DoesNotContain("[UIIPTiShi", game.Show());
        // Closing the prompt also clears the flag.
        Assert.False(MessageManager.Instance.IsShowSameIP);
    }

    [Theory]
    [InlineData("cancelButton", false)]
    [InlineData("okButton", true)]
    public void OnAndroidTheBackKeysQuitPromptStaysOrQuitsAndHomeQuits(string button, bool quits)
    {
        // The platform is set before the session starts so that the lobby behaves as on Android.
        System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
        try
        {
            using var game = InLobby();
            game.Type("key Escape");
            Assert.Contains("textLabel: \"确定要退出游戏吗？\"", game.Show());
            game.Type("click " + button);
            // Cancel keeps the game running and closes the prompt. Then the Home key quits without
            // any prompt.
            Assert.Equal(quits, Engine.QuitRequested);
            if (!quits)
            {
                Assert.DoesNotContain("[UITuiChu", game.Show());
                game.Type("key Home");
                Assert.True(Engine.QuitRequested);
            }
        }
        finally
        {
            // The variable is cleared even when an assert fails, so later tests in the collection
            // do not run as Android.
            System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", null);
        }
    }
}
