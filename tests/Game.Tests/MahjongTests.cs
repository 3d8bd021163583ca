using System;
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
    const string Seat = "\"img\":\"\",\"ip\":\"127.0.0.1\",\"isOnline\":true,\"score\":0,\"state\":\"Ready\"";

    static string Room()
    {
        string[] names = { "player1", "p2", "p3", "p4" };
        string players = string.Join(",", names.Select((n, i) =>
            "{\"userId\":\"1000" + (i + 1) + "\",\"nickName\":\"" + n + "\",\"sex\":1,\"tableIndex\":" + i + "," + Seat + "}"));
        return "{\"mid\":8708,\"room\":{\"id\":123456,\"roomType\":0,\"ownerId\":\"10001\",\"state\":\"Wait\",\"isStartGame\":false,"
            + "\"playNum\":0,\"maxPlayerNum\":4,\"isMatchRoom\":false,\"roomSetting\":{\"roomType\":0,\"roomMode\":\"Round2\"},"
            + "\"playerList\":[" + players + "]}}";
    }

    static string C(int type, int index)
    {
        return "{\"type\":" + type + ",\"index\":" + index + "}";
    }

    const string Hand = "[{\"type\":0,\"index\":1},{\"type\":0,\"index\":2},{\"type\":0,\"index\":3},{\"type\":1,\"index\":4},{\"type\":1,\"index\":5},"
        + "{\"type\":1,\"index\":6},{\"type\":2,\"index\":7},{\"type\":2,\"index\":8},{\"type\":2,\"index\":9},{\"type\":3,\"index\":1},"
        + "{\"type\":3,\"index\":1},{\"type\":7,\"index\":1},{\"type\":7,\"index\":1}]";

    /// <summary>Logged in, at the table, dice and deal done: the local player's hand is drawn.</summary>
    static Session Dealt()
    {
        var game = new Session();
        game.LogIn();
        game.Until(() => game.Show().Contains("[MainMenu"), "no lobby");
        game.Server(Room());
        game.Until(() => GameMain.instance != null && GameMain.instance.gameObject.activeSelf, "no table");
        game.Server("{\"mid\":4354,\"hand\":" + Hand + ",\"lastInCard\":" + C(9, 1) + ",\"userScores\":[0,0,0,0]}");
        game.Server("{\"mid\":4359,\"seed1\":3,\"seed2\":5,\"faPaiIndex\":0,\"zhuangId\":\"10001\"}");
        game.Server("{\"mid\":4880,\"curwhosTurn\":0,\"handSize\":14,\"tableSize\":83,\"cardWall\":[{\"index\":0,\"size\":17}]}");
        game.Frames(200);
        System.IO.File.WriteAllText("/tmp/i5/dump.txt", Dump(GameMain.instance.transform) + "\n" + game.Show() + "\n" + string.Join("\n", Engine.Errors));
        game.Until(() => game.Show().Contains("sprite bai"), "no hand drawn", 600);
        return game;
    }

    static string Dump(Transform t, string ind = "")
    {
        string s = ind + t.name + (t.gameObject.activeSelf ? "" : " (off)") + "\n";
        for (int i = 0; i < t.childCount; i++) s += Dump(t.GetChild(i), ind + " ");
        return s;
    }

    [Fact]
    public void ADealtHandIsDrawn()
    {
        using var game = Dealt();
    }
}
