/*
 * Defines the four card games of this create window and their settings through the base's AddGame
 * and Option calls, then turns the chosen game's settings into that game's create-room request.
 * Each Option call comes after the AddGame of the game it configures, and Create reads the
 * settings back with V by the same keys.
 */
using TinyFrameWork;

/// <summary>
/// Create a card-game room (the lobby's second create button): Ying San Zhang, Zhuo Mazi,
/// Niuniu and Tui Gang Gang, with the builders MessageManager has for them.
/// </summary>
public class CreateMajing2 : CreateMajing
{
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        // Set after the base awake, so this window keeps its own id whatever id the base assigned.
        windowID = WindowID.WindowID_CreateMajing2;
    }

    protected override void AddGames()
    {
        AddGame("sanzhang", "赢三张");
        Option("jushu", "局数", new[] { 0, 1 }, new[] { "8局", "16局" });
        Option("wanfa", "玩法", new[] { 0, 1, 2 }, new[] { "比大小", "比花色", "全比" });
        Option("baozi", "豹子送分", NoYes, NoYesText);
        Option("bipaibei", "比牌翻倍", NoYes, NoYesText);
        Option("bukejian", "未比牌不可见", NoYes, NoYesText);
        Option("gongshou", "防勾手", NoYes, NoYesText);
        Option("maxlunum", "轮数", new[] { 10, 15, 20 }, new[] { "10轮", "15轮", "20轮" });
        Option("bipai", "比牌轮数", new[] { 1, 2, 3 }, new[] { "1轮", "2轮", "3轮" });
        Option("men", "闷牌", new[] { 1, 2, 3 }, new[] { "不闷", "闷2轮", "闷3轮" });
        Option("daikai", "开房", NoYes, DaikaiText);
        AddGame("zhuomazi", "捉麻子");
        Option("jushu", "局数", new[] { 0, 1 }, new[] { "8局", "16局" });
        Option("mazi", "麻子", new[] { 0, 1 }, new[] { "捉麻子", "硬麻子" });
        Option("daikai", "开房", NoYes, DaikaiText);
        AddGame("niuniu", "牛牛");
        // Unlike the other games' 0/1 round choices, Niuniu's round values are RoomMode members
        // cast to int.
        Option("jushu", "局数", new[] { (int)RoomMode.Ju10, (int)RoomMode.Ju20, (int)RoomMode.Ju30, (int)RoomMode.Ju50 }, new[] { "10局", "20局", "30局", "50局" });
        Option("usernum", "人数", new[] { 6, 8 }, new[] { "6人", "8人" });
        Option("nntype", "坐庄", new[] { 0, 1, 2 }, new[] { "无牛下庄", "轮流坐庄", "看牌抢庄" });
        Option("di", "底分", new[] { 1, 2, 3 }, new[] { "1分", "2分", "3分" });
        Option("beitop", "封顶", new[] { 5, 10 }, new[] { "5倍", "10倍" });
        AddGame("tuigang", "推杠杠");
        Option("jushu", "局数", new[] { 0, 1 }, new[] { "8局", "16局" });
        Option("betlimit", "封顶", new[] { 100, 200, 500 }, new[] { "100注", "200注", "500注" });
    }

    /// <summary>
    /// Any key other than the first three, not only tuigang, falls through to the Tui Gang Gang
    /// request.
    /// </summary>
    protected override void Create(string game)
    {
        if (game == "sanzhang")
        {
            // The argument order follows the Option order of sanzhang above.
            MessageManager.Instance.ChangJianWayzhajinhua(1, V("jushu"), V("wanfa"), V("baozi"), V("bipaibei"), V("bukejian"), V("gongshou"), V("maxlunum"), V("bipai"), V("men"), V("daikai"));
        }
        else if (game == "zhuomazi")
        {
            MessageManager.Instance.ChangJianWayZhuoMaZi(2, V("jushu"), V("mazi"), V("daikai"));
        }
        else if (game == "niuniu")
        {
            // Only five settings reach this call; the remaining arguments are fixed numbers.
            MessageManager.Instance.MSG_C2S_RoomCreateHuaShui(V("jushu"), 0, V("di"), 0, 0, 0, V("usernum"), 3, V("nntype"), V("beitop"));
        }
        else
        {
            MessageManager.Instance.MSG_C2S_RoomCreateTuiGangGang(V("jushu"), V("betlimit"));
        }
    }
}
