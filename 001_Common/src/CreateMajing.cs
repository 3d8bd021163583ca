/*
 * Runs a room-creation window in which each game has its own named panel of settings. AddGames
 * registers games and their settings in order, and each Option call attaches to the game added
 * just before it. The game button cycles the shown game and activates only that game's panel. The
 * create button reads the shown game's values through V, hands them to that game's MessageManager
 * call and hides the window. Subclasses can override AddGames and Create to offer other games on
 * the same machinery.
 */
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;

/// <summary>
/// Create a mahjong room: the game button picks the game, each setting button under the game's
/// panel steps through its choices, and the create button sends them with the MessageManager
/// builder of that game. CreateMajing2 offers the card games the same way.
/// </summary>
public class CreateMajing : UIBaseWindow
{
    public GameObject gameButton;
    public UILabel gameLabel;
    public GameObject createButton;
    public GameObject closeButton;

    /// <summary>
    /// These values pair with NoYesText and DaikaiText by position: value 0 shows the first text
    /// and 1 the second.
    /// </summary>
    protected static readonly int[] NoYes = { 0, 1 };
    protected static readonly string[] NoYesText = { "否", "是" };
    protected static readonly string[] DaikaiText = { "自己开房", "代开房间" };

    /// <summary>
    /// games and gameNames are parallel lists, and the index in game reads the same position from
    /// both.
    /// </summary>
    readonly List<string> games = new List<string>();
    readonly List<string> gameNames = new List<string>();
    /// <summary>
    /// Keys are "game/setting", such as "yanqing/jushu" and "majiang/jushu", so two games can each
    /// have a setting with the same name.
    /// </summary>
    readonly Dictionary<string, CreateRoomOption> options = new Dictionary<string, CreateRoomOption>();
    /// <summary>
    /// Starts at 0, so the first game added is the one shown when the window opens.
    /// </summary>
    int game;

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_CreateMajing;
        base.InitWindowOnAwake();
        InitWindowData();
        // Must run before ShowGame, which reads gameNames[game] and would throw if no game had
        // been added.
        AddGames();
        UIEventListener.Get(gameButton).onClick = GameClick;
        UIEventListener.Get(createButton).onClick = CreateClick;
        UIEventListener.Get(closeButton).onClick = go => UIManager.GetInstance().HideWindow(windowID);
        ShowGame();
    }

    protected virtual void AddGames()
    {
        AddGame("yanqing", "延庆麻将");
        Option("renshu", "人数", new[] { 4, 3, 2 }, new[] { "4人", "3人", "2人" });
        Option("jushu", "局数", new[] { (int)RoomMode.Round2, (int)RoomMode.Round4 }, new[] { "4局", "8局" });
        Option("fufei", "付费", new[] { 0, 1, 2 }, new[] { "房主付费", "AA支付", "大赢家支付" });
        Option("hupai", "胡牌", new[] { 0, 1 }, new[] { "点炮", "自摸" });
        Option("chipai", "吃牌", new[] { 0, 1 }, new[] { "不可吃", "可吃" });
        Option("hunpai", "混牌", new[] { 0, 1, 2, 3 }, new[] { "不带混", "下翻混", "本混", "上翻混" });
        Option("fangzuobi", "防作弊", NoYes, NoYesText);
        Option("bao3jia", "包三家", NoYes, NoYesText);
        Option("daikai", "开房", NoYes, DaikaiText);
        AddGame("majiang", "麻将");
        Option("iszmo", "自摸加底", NoYes, NoYesText);
        Option("isgsg", "杠随杠", NoYes, NoYesText);
        Option("ishz", "红中赖子", NoYes, NoYesText);
        Option("yu", "鱼", new[] { 0, 1, 2, 3 }, new[] { "0", "1", "2", "3" });
        Option("usernum", "人数", new[] { 4, 3, 2 }, new[] { "4人", "3人", "2人" });
        // This is stored as "majiang/jushu", apart from the yanqing entry of the same name.
        Option("jushu", "局数", new[] { (int)RoomMode.Round2, (int)RoomMode.Round4 }, new[] { "4局", "8局" });
        Option("isgen", "梗牌", NoYes, NoYesText);
        Option("havefeng", "带风", NoYes, NoYesText);
        Option("daikai", "开房", NoYes, DaikaiText);
    }

    protected virtual void Create(string game)
    {
        if (game == "yanqing")
        {
            MessageManager.Instance.ChangJianMaJiang(V("renshu"), V("jushu"), V("fufei"), V("hupai"), V("chipai"), V("hunpai"), V("fangzuobi"), V("bao3jia"), V("daikai"));
        }
        else
        {
            MessageManager.Instance.ChangJianWayMaJiang(0, V("iszmo"), V("isgsg"), V("ishz"), V("yu"), V("usernum"), V("jushu"), V("isgen"), V("havefeng"), V("daikai"));
        }
    }

    /// <summary>
    /// The options added next belong to this game, on the panel of that name.
    /// </summary>
    protected void AddGame(string key, string name)
    {
        games.Add(key);
        gameNames.Add(name);
    }

    protected void Option(string name, string title, int[] values, string[] texts)
    {
        // Attaches the option to the most recently added game, so AddGame must come first; with no
        // game yet, games[-1] throws. The game's key must also name a child of this window,
        // because that child is the panel the option is built in. A repeated name within one game
        // replaces the earlier option.
        string key = games[games.Count - 1];
        options[key + "/" + name] = new CreateRoomOption(GameUtility.FindDeepChild(gameObject, key).gameObject, name, title, values, texts);
    }

    /// <summary>
    /// The value chosen for this setting of the game shown.
    /// </summary>
    protected int V(string name)
    {
        // Create is called with games[game], so this lookup reads the same game that Create
        // branches on.
        return options[games[game] + "/" + name].Value;
    }

    void ShowGame()
    {
        gameLabel.text = "玩法：" + gameNames[game];
        for (int i = 0; i < games.Count; i++)
        {
            // Only the panel at index game stays active; every other game's panel is hidden.
            GameUtility.FindDeepChild(gameObject, games[i]).gameObject.SetActive(i == game);
        }
    }

    void GameClick(GameObject button)
    {
        // Wraps around: with two games the index goes 0, 1, 0.
        game = (game + 1) % games.Count;
        ShowGame();
    }

    void CreateClick(GameObject button)
    {
        AudioClip a = BundleManager.LoadAudioClip("anniu", ".ogg");
        MusicManager.Instance.PlayAudioSource(a);
        // The request is sent before the window hides, while the option values are still in place.
        Create(games[game]);
        UIManager.GetInstance().HideWindow(windowID);
    }
}
