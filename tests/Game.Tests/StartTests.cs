/*
 * Drives the client end to end through Session. Each fact opens one, plays the server with Server,
 * reads what the client sent with Expect or ExpectNone, waits on the rendered UI with Until and
 * Show, and disposes it at the end. The facts cover the connection and its beat, long messages,
 * login into the lobby, a repeated login, rejoining a running game, an error toast and a login
 * elsewhere. The last two facts skip Session and drive MMOGameSocket against a bare TcpListener.
 * They call Engine.Reset before and after, so the shared singletons start clean for the next fact
 * in the "engine" collection, which xUnit runs one fact at a time.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
    /// <summary>
    /// Room JSON for roomType 2 with three places and two players seated: player1 (10001, the
    /// owner) waiting at index 0 and player2 ready at index 1. Later facts wrap it in an 8708 or
    /// 802 message.
    /// </summary>
    private const string Room = "{\"id\":123456,\"roomType\":2,\"ownerId\":\"10001\",\"isStartGame\":false,\"state\":\"Wait\",\"playNum\":0,"
        + "\"roomSetting\":{\"roomType\":2,\"roomMode\":\"Ju10\",\"userNum\":3},\"playerList\":["
        + "{\"userId\":\"10001\",\"nickName\":\"player1\",\"tableIndex\":0,\"img\":\"\",\"state\":\"Wait\"},"
        + "{\"userId\":\"10002\",\"nickName\":\"player2\",\"tableIndex\":1,\"img\":\"\",\"state\":\"Ready\"}]}";

    [Fact]
    public void ConnectsAndBeatsTheHeartWithThePingUpdated()
    {
        using var game = new Session();
        int ping = -1;
        MMOGameSocket.Instance.OnConnectUpdatePing += value => ping = value;
        // 1556 is read before the 771 beat, whose "time" field must exceed 1.9; the ping handler
        // must then report a value of zero or more.
        game.Expect(1556);
        JsonData beat = game.Expect(771);
        Assert.True((double)beat["time"] > 1.9);
        game.Until(() => ping >= 0, "no ping");
    }

    [Fact]
    public void LongMessagesTravelCompressedBothWays()
    {
        // The 400 and 500 characters make both directions carry long messages. The openid goes out
        // in the login's "wechat" field and the text comes back in a 4356 toast, and each is
        // checked whole.
        string openid = new string('o', 400);
        System.Environment.SetEnvironmentVariable("SHARESDK_USER", "{\"openid\":\"" + openid + "\",\"nickname\":\"p\",\"headimgurl\":\"\",\"sex\":1}");
        try
        {
            using var game = new Session();
            Assert.Equal(openid, (string)game.LogIn()["wechat"]);
            string text = new string('x', 500);
            game.Server("{\"mid\":4356,\"msg\":\"" + text + "\"}");
            game.Until(() => game.Show().Contains("[toast] " + text), "no toast");
        }
        finally
        {
            // Cleared in finally so later Sessions log in as the default user even when an assert
            // fails.
            System.Environment.SetEnvironmentVariable("SHARESDK_USER", null);
        }
    }

    [Fact]
    public void LogInReachesTheLobbyWithTheUserShown()
    {
        using var game = new Session();
        Assert.Equal("o-player1", (string)game.LogIn()["wechat"]);
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        Assert.Contains("NameLabel: \"player1\"", game.Show());
        Assert.Contains("ID:10001", game.Show());
        // After login the client also sends 775, whose "end" must be 19.
        Assert.Equal(19, (int)game.Expect(775)["end"]);
    }

    [Fact]
    public void ASecondLoginRefreshesTheOpenLobbyWhichThenOpensTheTableOnce()
    {
        using var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        // A second 4353 with 20 cards must update the already open lobby's CurrenyLabel rather
        // than keep the first login's value.
        game.Server("{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[20]},\"haveRoom\":false}");
        game.Until(() => game.Show().Contains("CurrenyLabel: \"20\""), "the lobby kept the first login's cards");
        game.Server("{\"mid\":8708,\"room\":" + Room + "}");
        game.Until(() => game.Show().Contains("[DDZGameMain"), "no table");
        // Once the table is up, no JoinSuccess handler may remain on Action_S2C_RoomInfo, so a
        // further room info cannot open the table a second time.
        Assert.DoesNotContain(MessageManager.Instance.Action_S2C_RoomInfo.GetInvocationList(), d => d.Method.Name == "JoinSuccess");
    }

    [Fact]
    public void ReturningToARunningGameReopensItsTable()
    {
        using var game = new Session();
        // haveRoom true in the login reply, then the 802 room, must make the client send 774 and
        // open table 123456 directly, with no lobby shown.
        game.LogIn("{\"mid\":4353,\"userId\":\"10001\",\"nickName\":\"player1\",\"img\":\"\",\"Curreny\":{\"value\":[12]},\"haveRoom\":true}");
        game.Server("{\"mid\":802,\"room\":" + Room + "}");
        game.Expect(774);
        Assert.Contains("[DDZGameMain", game.Show());
        Assert.Contains("房间号:123456", game.Show());
        Assert.DoesNotContain("[MainMenu", game.Show());
    }

    [Fact]
    public void AnErrorIsToastedAndALoginElsewhereSendsBackToTheLoginWindow()
    {
        using var game = new Session();
        game.LogIn();
        game.Server("{\"mid\":4356,\"msg\":\"房卡不足\"}");
        game.Until(() => game.Show().Contains("[toast] 房卡不足"), "no toast");
        // 4361 sends the client back to the start: it sends 1556 again and shows the Loading
        // window.
        game.Server("{\"mid\":4361}");
        game.Expect(1556);
        Assert.Contains("[Loading", game.Show());
    }

    [Fact]
    public void ARefusedConnectIsNotReportedAsMade()
    {
        Engine.Reset();
        // Starting and stopping a listener on port 0 yields a port with nothing listening, so the
        // connect is refused.
        var closed = new TcpListener(IPAddress.Parse(Session.Host), 0);
        closed.Start();
        closed.Stop();
        bool made = false;
        // |= keeps any true once it is reported, so a false report followed by a true one still
        // fails the assert.
        MMOGameSocket.Instance.OnConnect = ok => made |= ok;
        MMOGameSocket.Instance.BeginConnectServer(Session.Host, ((IPEndPoint)closed.LocalEndpoint).Port);
        // Ten frames give the connect attempt's callback a chance to run before the check.
        Session.RunFrames(10);
        Assert.False(made);
        Engine.Reset();
    }

    [Fact]
    public void AReadEndingInsideTheNextLengthWaitsForTheRestOfThatMessage()
    {
        Engine.Reset();
        EventDispatcher.Instance.ClearEvents();
        var listener = new TcpListener(IPAddress.Parse(Session.Host), 0);
        listener.Start();
        string[] sent = { "{\"mid\":4356,\"msg\":\"a\"}", "{\"mid\":4356,\"msg\":\"" + new string('b', 234) + "\"}" };
        var got = new List<string>();
        EventDispatcher.Instance.AddEventListener(4356, (id, buffer) => got.Add(Encoding.UTF8.GetString(buffer)));
        MMOGameSocket.Instance.BeginConnectServer(Session.Host, ((IPEndPoint)listener.LocalEndpoint).Port);
        using (TcpClient peer = listener.AcceptTcpClient())
        {
            // The second message's length (1 + 255) has a low byte of 0, and the first read ends after it.
            var bytes = new List<byte>();
            foreach (string json in sent)
            {
                byte[] payload = Encoding.UTF8.GetBytes(json);
                // Each frame is a four-byte length in the machine's byte order, a 0 byte, then the
                // UTF-8 payload. The length counts the 0 byte, so the first JSON's 22 bytes give
                // 23.
                bytes.AddRange(System.BitConverter.GetBytes(payload.Length + 1));
                bytes.Add(0);
                bytes.AddRange(payload);
            }
            // split = 4 + 1 + 22 + 1 = 28: the 27-byte first frame plus the first byte of the
            // second length, which is 0.
            int split = 4 + 1 + sent[0].Length + 1;
            peer.GetStream().Write(bytes.ToArray(), 0, split);
            // The pause lets the client read the first 28 bytes on their own before the rest
            // arrives.
            Thread.Sleep(200);
            peer.GetStream().Write(bytes.ToArray(), split, bytes.Count - split);
            Thread.Sleep(200);
            Session.RunFrames(5);
        }
        listener.Stop();
        // The socket is closed and joined before Engine.Reset, so no read is still running when
        // the lists are compared. Both messages must arrive whole and in order.
        MMOGameSocket.Instance.CloseAndJoin();
        Engine.Reset();
        Assert.Equal(sent, got);
    }
}
