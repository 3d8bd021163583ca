/*
 * Opens a three-seat roomType 2 table straight after login, taking the owner and bet limit as
 * parameters. The facts check the start button, the bet buttons and the bet messages by object
 * name and rendered text.
 */
using LitJson;
using Xunit;

/// <summary>
/// Tui Gang Gang in the table its roomType 2 opens (DDZGameMain): the owner's start (773), a bet
/// per region while betting is open (4900 → 791 → 4887 shown, closed by the deal 4896).
/// </summary>
[Collection("engine")]
public class TuiGangGangTests
{
    private static string Room(string ownerId, int betLimit)
    {
        // Three ready players p1 to p3 (10001 to 10003) at table indexes 0 to 2; the local player
        // is 10001.
        string players = "";
        for (int i = 0; i < 3; i++)
        {
            players += (i > 0 ? "," : "") + "{\"userId\":\"1000" + (i + 1) + "\",\"nickName\":\"p" + (i + 1) + "\",\"img\":\"\",\"sex\":1,\"tableIndex\":" + i
                + ",\"state\":\"Ready\",\"ip\":\"1.1.1." + i + "\",\"isOnline\":true,\"score\":0}";
        }
        // roomMode "0" with the given betLimit; ownerId decides whether the local player sees
        // start.
        return "{\"mid\":8708,\"room\":{\"id\":333,\"roomType\":2,\"ownerId\":\"" + ownerId + "\",\"state\":\"Wait\",\"isStartGame\":false,\"playNum\":0,"
            + "\"maxPlayerNum\":3,\"roomSetting\":{\"roomType\":2,\"roomMode\":\"0\",\"betLimit\":" + betLimit + "},\"playerList\":[" + players + "]}}";
    }

    private static Session AtTable(string ownerId, int betLimit)
    {
        var game = new Session();
        game.LogIn();
        game.Server(Room(ownerId, betLimit));
        game.Until(() => game.Show().Contains("[DDZGameMain"), "no table");
        return game;
    }

    [Fact]
    public void TheOwnersStartSends773()
    {
        using var game = AtTable("10001", 200);
        game.Type("click ButtonKaiShi");
        game.Expect(773);
        game.Server("{\"mid\":4900}");
        // Opening betting with 4900 hides start.
        game.Until(() => Program.FindActive("ButtonKaiShi") == null, "start still shown after betting opened");
    }

    [Fact]
    public void ABetSendsItsRegionAndTheBetLimitAndIsShown()
    {
        // With 10002 as owner the local player only bets, and the bet buttons stay hidden until
        // 4900.
        using var game = AtTable("10002", 200);
        Assert.Null(Program.FindActive("ButtonXiaZhu2"));
        game.Server("{\"mid\":4900}");
        game.Until(() => game.Show().Contains("LabelXiaZhu: \"下注：200\""), "betting not opened");
        game.Type("click ButtonXiaZhu2");
        JsonData bet = game.Expect(791);
        Assert.Equal(2, (int)bet["index"]);
        // The bet is the room's betLimit, 200, and the region is the clicked button's number, 2.
        Assert.Equal(200, (int)bet["bet"]);
        game.Server("{\"mid\":4887,\"userId\":\"10001\",\"playerBet\":[[200],[0],[0],[200]],\"index\":2,\"bet\":200,\"roomBet\":[[200],[0],[0],[200]]}");
        // 4887 is shown as nickname, region and amount.
        game.Until(() => game.Show().Contains("LabelXiaZhu: \"p1 下注 2门 200\""), "the bet not shown");
        game.Server("{\"mid\":4896,\"tableSize\":2,\"tableBing\":[{\"type\":1,\"index\":3}],\"faPaiIndex\":0,\"seed1\":3}");
        // The deal hides the bet buttons again.
        game.Until(() => Program.FindActive("ButtonXiaZhu0") == null, "bets still open after the deal");
    }

    [Theory]
    [InlineData("10001", 100, true)]
    [InlineData("10002", 100, false)]
    [InlineData("10001", 0, false)]
    public void OnlyTheOwnerOfARoomWithABetLimitSeesStart(string ownerId, int betLimit, bool shown)
    {
        using var game = AtTable(ownerId, betLimit);
        // Start shows only for the owner and only with a nonzero betLimit: an owner with 0 gets
        // none.
        Assert.Equal(shown, Program.FindActive("ButtonKaiShi") != null);
    }
}
