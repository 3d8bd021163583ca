/*
 * Keeps the game's single server session: at startup it connects to a login server, registers one
 * handler per numeric message id with EventDispatcher, and sends outgoing requests as JSON through
 * MMOGameSocket. Each handler decodes the payload bytes as UTF-8 JSON, loads the values into
 * User.Local, its current room (LocalUserSHRoom) or fields of this component, and then calls the
 * matching public Action field so UI code can react by reading that stored state. Requests go the
 * other way: a public MSG_C2S_ or ChangJian method builds an anonymous object whose command field
 * is a numeric id and serializes it with JsonMapper. Several table games share the same room
 * object and the same handler set. Some shared fields link the two directions: isSelfTurn gates
 * discards, and M_GangK/M_HuK, filled by the player-event handler, decide what a later skill
 * request really sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Common;
using LitJson;
using TinyFrameWork;
using BRIDEMEX;
using UnityEngine;

/// <summary>
/// A MonoBehaviour whose static Instance is published in Start, so other code that reads
/// MessageManager.Instance before this component has started gets null.
/// </summary>
public class MessageManager : MonoBehaviour
{
	/// <summary>
	/// Picks the login host in ConnectLoginServer. Error has no case there, so it leaves the host
	/// empty unless ServerHost supplies one.
	/// </summary>
	public enum E_LoginIP
	{
		bengdi,
		dormerabengdi,
		ceshi,
		zhengshi1,
		Error,
		kehufuwuqi
	}

	/// <summary>
	/// Maps to one fixed port number in ConnectLoginServer; any value without a case keeps the
	/// default 2234 set there.
	/// </summary>
	public enum E_loginPort
	{
		bengdidaunkou2234,
		loginPort1234,
		xiao2345,
		测试2334
	}

	/// <summary>
	/// Request states kept in statusDict; the handlers shown here only ever move an existing entry
	/// to Success.
	/// </summary>
	public enum E_Status
	{
		None,
		Pending,
		Success,
		Error
	}

	/// <summary>
	/// Each Action field below is invoked by its message handler after the payload has been stored,
	/// and every call is guarded by a null check, so leaving one unsubscribed is allowed. These are
	/// plain delegate fields: assigning with = replaces earlier subscribers, while += adds to them.
	/// </summary>
	public System.Action Action_MSG_S2C_Match_Info;

	public System.Action Action_MSG_S2C_Match_GiveUp;

	/// <summary>
	/// Receives the roomId from the match enter-room message; it fires only when that message
	/// carries roomId.
	/// </summary>
	public System.Action<int> Action_MSG_S2C_Match_EnterRoom;

	public System.Action Action_MSG_S2C_Match_Leave;

	public System.Action Action_MSG_S2C_Match_Start;

	public System.Action Action_MSG_S2C_Match_List;

	public System.Action Action_MSG_S2C_Match_RoundEnd;

	public System.Action Action_MSG_S2C_Match_Result;

	public System.Action Action_MSG_S2C_Join_Match;

	public System.Action Action_MSG_S2C_NoPeopleQiang;

	public System.Action Action_MSG_S2C_Ddz_GAME_END;

	public System.Action Action_MSG_S2C_Ddz_ALL_END;

	public System.Action Action_MSG_S2C_DdzTable;

	/// <summary>
	/// Receives the userId of the player whose ddz play was applied, possibly an empty string when
	/// the message had no userId.
	/// </summary>
	public System.Action<string> Action_MSG_S2C_DdzHandOut;

	public System.Action Action_MSG_S2C_DdzDiPai;

	/// <summary>
	/// Receives nnType, 0 when the message has no nnType field.
	/// </summary>
	public System.Action<int> Action_MSG_S2C_Nn_QiangZhuang;

	public System.Action<string> Action_MSG_S2C_DdzQiangDizhu;

	public System.Action Action_MSG_S2C_Nn_ShowZhuang;

	public System.Action Action_MSG_S2C_Nn_StartBet;

	public System.Action<string> Action_S2C_Niu_Bet;

	public System.Action Action_MSG_S2C_NN_GAME_END;

	public System.Action Action_MSG_S2C_NN_ALL_END;

	public System.Action<string> Action_MSG_S2C_ShowNiu;

	public System.Action Action_S2C_StartShow;

	/// <summary>
	/// Argument order is (receiveId, giftId, sendId); receiver comes first and sender last, not the
	/// order in which the JSON fields are read.
	/// </summary>
	public System.Action<string, int, string> Action_S2C_GiftGive;

	/// <summary>
	/// Arguments are (userId, oppoUserId, winUserId); any field missing from the message arrives as
	/// an empty string.
	/// </summary>
	public System.Action<string, string, string> Action_MSG_S2C_BiPai;

	public System.Action Action_MSG_S2C_ZjhAllOver;

	public System.Action<string> Action_MSG_S2C_ZjhEnd;

	/// <summary>
	/// Arguments are the parsed skill type (None when absent), the acting userId and the numeric
	/// value (0 when absent).
	/// </summary>
	public System.Action<DoSkillType, string, int> Action_MSG_S2C_ZjhSkill;

	public System.Action Action_MSG_S2C_RoomZjhInfo;

	public System.Action Action_MSG_S2C_JinPai;

	public System.Action Action_MSG_S2C_Feedback;

	public System.Action Action_MSG_S2C_Upgrade_Info;

	public System.Action Action_MSG_S2C_Rank;

	public System.Action Action_MSG_S2C_TanPai;

	public System.Action Action_MSG_S2C_DaBao;

	public System.Action<string> Action_MSG_S2C_FindHuaPai;

	/// <summary>
	/// Arguments are (firstId, breakId, secondsLeft); the two ids default to "-1" and the seconds
	/// to 600 when the message leaves them out.
	/// </summary>
	public System.Action<string, string, int> Action_MSG_S2C_RoomDisbandRequest;

	public System.Action Action_MSG_S2C_RoomDisbandReply;

	/// <summary>
	/// Receives firstId, or an empty string when the disband message has none.
	/// </summary>
	public System.Action<string> Action_MSG_S2C_RoomDisband;

	/// <summary>
	/// Receives the new room state string after it has already been written to the room.
	/// </summary>
	public System.Action<string> Action_MSG_S2C_Room_State_Update;

	public System.Action Action_MSG_S2C_Player_Online_Change;

	public System.Action Action_MSG_S2C_TggGameOver;

	public System.Action Action_MSG_C2S_RECV_COMMON;

	/// <summary>
	/// Receives the playback type, whether or not a playback body for that type was loaded.
	/// </summary>
	public System.Action<int> Action_MSG_S2C_SHRoomPlayBack;

	public System.Action Action_MSG_S2C_FaPai;

	public System.Action Action_MSG_S2C_ChuPai;

	public System.Action Action_S2C_UserUpdate;

	/// <summary>
	/// Receives the result value, -1 if it could not be read as an int.
	/// </summary>
	public System.Action<int> Action_S2C_SubmitAdvice;

	public System.Action Action_S2C_RoomInfo;

	public System.Action Action_MSG_S2C_StartGame;

	public System.Action Action_MSG_S2C_HandUpdates;

	/// <summary>
	/// Arguments are (seed1, seed2, faPaiIndex), each 0 when absent.
	/// </summary>
	public System.Action<int, int, int> Action_MSG_S2C_RandomSieve;

	public System.Action Action_MSG_S2C_ShowJiaBei;

	public System.Action Action_MSG_S2C_JiaBei;

	public System.Action Action_MSG_C2S_BreakConnect;

	public System.Action Action_MSG_S2C_Leaderboards;

	public System.Action Action_MSG_S2C_AddNotice;

	public System.Action Action_MSG_S2C_TableHands;

	/// <summary>
	/// Each Action_Show_ callback receives the running number of choices already offered for the
	/// current player event, starting at 1, so a UI can lay its buttons out in order.
	/// </summary>
	public System.Action<int> Action_Show_HuAndGuo;

	public System.Action<int> Action_Show_CanAnYouAndGuo;

	public System.Action<int> Action_Show_GangAndGuo;

	public System.Action<int> Action_Show_DuiAndGuo;

	public System.Action<int> Action_Show_TingAndGuo;

	public System.Action<int> Action_Show_DanAndGuo;

	public System.Action<int> Action_Show_ChiAndGuo;

	/// <summary>
	/// Takes no number even though MSG_S2C_PlayerEvent still counts it in DoSkillThingsNum.
	/// </summary>
	public System.Action Action_Show_QiangMingGangAndGuo;

	/// <summary>
	/// Arguments are (userId, data) for a type 1 chat message; the text variant below uses the same
	/// order for every other type.
	/// </summary>
	public System.Action<string, string> Action_MSG_S2C_ChatVoice;

	public System.Action<string, string> Action_MSG_S2C_ChatString;

	public System.Action Action_MSG_S2C_TggStartBet;

	public System.Action Action_MSG_S2C_TggFaPai;

	public System.Action<string> Action_MSG_S2C_Bet;

	public System.Action Action_MSG_S2C_TggRound;

	public System.Action Action_MSG_S2C_TggRank;

	public System.Action Action_MSG_S2C_DaiKaiXianShi;

	public System.Action Action_MSG_TingPaiXianShi;

	/// <summary>
	/// Receives the kicked player id, or an empty string when the message has none.
	/// </summary>
	public System.Action<string> Action_MSG_TiRen;

	/// <summary>
	/// Receives fancard, which keeps the value from an earlier start message or null when the
	/// current one has no fanPai.
	/// </summary>
	public System.Action<Card> Action_MSG_FanHun;

	/// <summary>
	/// Receives the jiang value, or -1 when the message has no jiang field.
	/// </summary>
	public System.Action<int> Action_MSG_S2C_Cheat_Action;

	public System.Action Action_MSG_S2C_jiangPin_Action;

	/// <summary>
	/// Discard-to-wait entries rebuilt by TingPaiXianShi; also cleared at game start and after each
	/// local discard sent through MSG_C2S_HandOutCard.
	/// </summary>
	public List<TingPaiXianShi> XianShiTingPasiList = new List<TingPaiXianShi>();

	public string XianShiHuoShiJian = string.Empty;

	public int VCode = 1;

	/// <summary>
	/// Per-player longitude and latitude keyed by player id, emptied and refilled on each 4105
	/// message.
	/// </summary>
	public Dictionary<string, jinweidu> jinweiduDic = new Dictionary<string, jinweidu>();

	/// <summary>
	/// Rooms opened on behalf of others, keyed by room id; a repeat message for the same id
	/// replaces the stored entry rather than adding a second one.
	/// </summary>
	public Dictionary<int, DaiKaiCunCu> daikaiList = new Dictionary<int, DaiKaiCunCu>();

	/// <summary>
	/// Snapshot of each player's zjh bet, rebuilt from scratch at every round end by
	/// MSG_S2C_ZjhEnd.
	/// </summary>
	public Dictionary<string, int> betNumberDic = new Dictionary<string, int>();

	/// <summary>
	/// Concrete gang skill offered by the latest player event (FangGang or AnGang); reset to Guo on
	/// each event and sent in place of GangK by MSG_C2S_DoSkill.
	/// </summary>
	private DoSkillType M_GangK;

	/// <summary>
	/// Concrete win skill offered by the latest player event (QiangGang, ZiMo or Hu); reset to Guo
	/// on each event and sent in place of HuK.
	/// </summary>
	private DoSkillType M_HuK;

	/// <summary>
	/// Number of choice callbacks raised by the most recent player event; reset to 0 before
	/// counting.
	/// </summary>
	public int DoSkillThingsNum;

	/// <summary>
	/// Set true by the all-games-over handlers and false by the single-game-end and room-info
	/// handlers.
	/// </summary>
	public bool AllOver;

	public System.Action<string, DoSkillType, DoSkillType> Action_MSG_S2C_DoSkill;

	public System.Action Action_MSG_S2C_SH_GAME_END;

	public System.Action Action_MSG_S2C_SH_ALL_GAME_OVER;

	/// <summary>
	/// Assigned in Start only; it stays null until then.
	/// </summary>
	private static MessageManager m_Instance;

	/// <summary>
	/// Private and never given entries in this class, so the ContainsKey checks in the handlers
	/// find a key only if one was put there some other way.
	/// </summary>
	private Dictionary<int, E_Status> statusDict = new Dictionary<int, E_Status>();

	/// <summary>
	/// Read each time ConnectLoginServer runs, so changing it before a reconnect changes the host
	/// used.
	/// </summary>
	public E_LoginIP LoginIP;

	public E_loginPort LoginPort;

	public XianShiTingPai xianshiGameObject;

	/// <summary>
	/// Set by the no-one-grabbed message and cleared at game start; while true, the ddz all-end
	/// handler raises its action even without a disband flag.
	/// </summary>
	public bool IsLastNum;

	/// <summary>
	/// Copy of the zjh total bet taken at round end.
	/// </summary>
	public int totolint;

	/// <summary>
	/// Gate for MSG_C2S_HandOutCard. This class only clears it, after a discard and after any
	/// non-Guo skill; setting it back to true is left to other code.
	/// </summary>
	public bool isSelfTurn = true;

	public Card jinPai;

	/// <summary>
	/// Set when upgrade info arrives; nothing here resets it.
	/// </summary>
	public bool isShowUpgrade;

	/// <summary>
	/// Chat send throttle: true blocks MSG_C2S_ChatString until IEnumeratorChatSpriteString clears
	/// it one second later.
	/// </summary>
	public bool isNoChatString;

	/// <summary>
	/// Card taken from the latest skill message that carries a card; left unchanged by messages
	/// without one.
	/// </summary>
	public Card ZiMomCard;

	/// <summary>
	/// Cleared one second after each discard message by CDSendCard.
	/// </summary>
	private bool boolMSG_S2C_HandOut;

	/// <summary>
	/// Card read from jinCard at game start or on reconnect; kept when a later message omits it.
	/// </summary>
	public Card jinpaiCar;

	/// <summary>
	/// Card read from fanPai at game start; kept when a later start message omits it.
	/// </summary>
	public Card fancard;

	/// <summary>
	/// Set by the same-IP message; this class never clears it.
	/// </summary>
	public bool IsShowSameIP;

	public Dictionary<string, List<PuckCard>> ZuiBiDic = new Dictionary<string, List<PuckCard>>();

	/// <summary>
	/// When non-empty it overrides the host chosen by LoginIP, while the port still comes from
	/// LoginPort.
	/// </summary>
	public string ServerHost;

	public static MessageManager Instance => m_Instance;

	/// <summary>
	/// Unity calls this once; it starts the connect coroutine, fixes the frame rate, publishes the
	/// instance and starts the voice SDK.
	/// </summary>
	private void Start()
	{
		// InitializeGame first waits a tenth of a second, so the m_Instance assignment below has
		// run before any connection or handler work begins.
		StartCoroutine(InitializeGame());
		Application.targetFrameRate = 30;
		m_Instance = this;
		// -1 is Unity's SleepTimeout.NeverSleep, so the screen stays on while the app runs.
		Screen.sleepTimeout = -1;
		// Voice chat (the tables' hold-to-talk) needs the YunVa SDK started; the app id is not in the code.
		YunvaIM.YunVaImSDK.instance.YunVa_Init(0, 0u, Application.persistentDataPath, false);
	}

	/// <summary>
	/// Polls keys each frame; the platform checks limit the back and home handling to Android
	/// builds.
	/// </summary>
	private void Update()
	{
		// The Android back button arrives as Escape and opens the exit window instead of leaving
		// at once.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_UITuiChu);
		}
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Home))
		{
			Application.Quit();
		}

        // The S and A keys write the current date in several formats to the error log, on every
        // platform.
        if (Input.GetKeyDown(KeyCode.S))
        {
            DateTime now3 = DateTime.Now; 
            Debuger.LogError(string.Format("{0:d}", now3));
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            DateTime now2 = DateTime.Now;
            Debuger.LogError(now2.ToString() + "\n" + now2.ToFileTime().ToString() + "\n" + now2.ToFileTimeUtc().ToString() + "\n" + now2.ToLocalTime().ToString() + "\n" + now2.ToLongDateString().ToString() + "\n" + now2.ToLongTimeString().ToString() + "\n" + now2.ToOADate().ToString() + "\n" + now2.ToShortDateString().ToString() + "\n" + now2.ToShortTimeString().ToString() + "\n" + now2.ToUniversalTime().ToString() + "\n" + now2.Year.ToString() + "\n" + now2.Date.ToString() + "\n" + now2.DayOfWeek.ToString() + "\n" + now2.DayOfYear.ToString() + "\n" + now2.Hour.ToString() + "\n" + now2.Millisecond.ToString() + "\n" + now2.Minute.ToString() + "\n" + now2.Month.ToString() + "\n" + now2.Second.ToString() + "\n" + now2.Ticks.ToString() + "\n" + now2.TimeOfDay.ToString() + "\n" + now2.ToString() + "\n" + now2.AddYears(1).ToString() + "\n" + now2.AddDays(1.1).ToString() + "\n" + now2.AddHours(1.1).ToString() + "\n" + now2.AddMilliseconds(1.1).ToString() + "\n" + now2.AddMonths(1).ToString() + "\n" + now2.AddSeconds(1.1).ToString() + "\n" + now2.AddMinutes(1.1).ToString() + "\n" + now2.AddTicks(1000L).ToString() + "\n" + now2.CompareTo(now2).ToString() + "\n" + now2.Equals(now2).ToString() + "\n" + now2.GetHashCode().ToString() + "\n" + now2.GetType().ToString() + "\n" + now2.GetTypeCode().ToString() + "\n" + string.Format("{0:d}", now2) + "\n" + string.Format("{0}", now2) + "\n" + string.Format("{0:f}", now2) + "\n" + string.Format("{0:F}", now2) + "\n" + string.Format("{0:g}", now2) + "\n" + string.Format("{0:G}", now2) + "\n" + string.Format("{0:M}", now2) + "\n" + string.Format("{0:R}", now2) + "\n" + string.Format("{0:s}", now2) + "\n" + string.Format("{0:t}", now2) + "\n" + string.Format("{0:T}", now2) + "\n" + string.Format("{0:u}", now2) + "\n" + string.Format("{0:U}", now2) + "\n" + string.Format("{0:Y}", now2) + "\n" + string.Format("{0}", now2) + "\n" + string.Format("{0:HH：mm：ss}", now2) + "\n" + string.Format("{0:yyyy年MM月dd日}", now2));
        }

    }

	/// <summary>
	/// Starts the first connection and then installs the socket's failure and success callbacks,
	/// which drive every later reconnect.
	/// </summary>
	private IEnumerator InitializeGame()
	{
		yield return WaitFor.Seconds(0.1f);
		// True only means the attempt was started; false means the device reported no network and
		// nothing was sent.
		bool isConnectServer = ConnectLoginServer();
		MMOGameSocket.Instance.OnConnectFail = new System.Action(OnConnectFail);
		MMOGameSocket.Instance.OnConnect = new Action<bool>(OnConnect);
		if (isConnectServer)
		{
			Debuger.Log("连接服务器成功-------" + isConnectServer);
		}
		else
		{
			Debuger.Log("连接服务器失败-------" + isConnectServer);
		}
	}

	/// <summary>
	/// Called by the socket on failure: it re-opens the loading window, then either treats the
	/// socket as still usable or starts a new connection.
	/// </summary>
	private void OnConnectFail()
	{
        // Hiding before showing makes the loading window open again even when it was already
        // visible.
        UIManager.GetInstance().HideWindow(WindowID.WindowID_Loading);
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading);
		// If the socket does not report itself as disconnected, the failure is handled as a
		// successful connect, which sends the type request again.
		if (!MMOGameSocket.Instance.IsDisconnected)
		{
			OnConnect(true);
			return;
		}
		Debuger.LogError("连接服务器失败,并重新连接-------");
		// The new attempt re-registers every listener and re-reads LoginIP, LoginPort and
		// ServerHost.
		bool isConnectServer = ConnectLoginServer();
	}

	/// <summary>
	/// On a successful connect the client sends the type request (command 1556); a false argument
	/// does nothing.
	/// </summary>
	private void OnConnect(bool OnConnectbool)
	{
        if (OnConnectbool)
        {
            MSG_C2S_Type_Request();
        }
	}

	/// <summary>
	/// Chooses host and port, registers all message listeners and begins an asynchronous connect;
	/// the result is only whether the attempt was started.
	/// </summary>
	public bool ConnectLoginServer()
	{
		// With no network it shows a toast and returns false before touching listeners or the
		// socket.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debuger.Log("请保持网络通畅！");
			UIToast.Instance.SetText("请保持网络通畅！", 20);
			return false;
		}

		Debuger.Log("开始连接登陆服务器");
		// Listeners are registered before the connect begins, and AddListen_Login removes them all
		// first, so repeated calls never leave two copies of a handler on one id.
		AddListen_Login();
		// Reset so that a later same-user-login message is the only thing that can set it during
		// this session.
		ShareManager.Instance.isSameUserLogin = false;
		string serverIp_telecommunications = string.Empty;

		// Example: LoginIP zhengshi1 with LoginPort loginPort1234 and an empty ServerHost connects
		// to the zhengshi1 host on port 1234.
		switch (LoginIP)
		{
		case E_LoginIP.bengdi:
			serverIp_telecommunications = "10.0.0.213";
			break;
		case E_LoginIP.dormerabengdi:
			serverIp_telecommunications = "10.0.0.20";
			break;
		case E_LoginIP.ceshi:
			serverIp_telecommunications = "203.0.113.25";
			break;
		case E_LoginIP.zhengshi1:
			serverIp_telecommunications = "203.0.113.167";
			break;
		case E_LoginIP.kehufuwuqi:
			serverIp_telecommunications = "api.game.example";
			break;
		}
		// Default port when LoginPort has no matching case.
		int port = 2234;
		switch (LoginPort)
		{
		case E_loginPort.bengdidaunkou2234:
			port = 2234;
			break;
		case E_loginPort.loginPort1234:
			port = 1234;
			break;
		case E_loginPort.xiao2345:
			port = 2345;
			break;
		case E_loginPort.测试2334:
			port = 2334;
			break;
		}
		// ServerHost wins over the enum choice, so setting it is enough to point the client at
		// another server.
		if (!string.IsNullOrEmpty(ServerHost))
		{
			serverIp_telecommunications = ServerHost;
		}
        MMOGameSocket.Instance.BeginConnectServer(serverIp_telecommunications, port);
		// Returns true as soon as the connect was requested; success or failure is reported later
		// through OnConnect or OnConnectFail.
		return true;
	}

	/// <summary>
	/// Binds every server message id to its handler. Each line here needs a mirror line in
	/// RemoveListen_All, or a reconnect would register a handler twice.
	/// </summary>
	private void AddListen_Login()
	{
		// Clearing first keeps registration idempotent across reconnects.
		RemoveListen_All();
		Debuger.Log("添加登录服务器消息监听回调");
		EventDispatcher.Instance.AddEventListener(4353, MSG_C2S_RECV_COMMON);
		EventDispatcher.Instance.AddEventListener(5124, MSG_S2C_UserUpdate);
		EventDispatcher.Instance.AddEventListener(4356, MSG_S2C_ErrorMsg);
		EventDispatcher.Instance.AddEventListener(4871, MSG_S2C_Leaderboards);
		EventDispatcher.Instance.AddEventListener(8707, MSG_S2C_AddMail);
		EventDispatcher.Instance.AddEventListener(8709, MSG_S2C_AddNotice);
		EventDispatcher.Instance.AddEventListener(4614, MSG_S2C_SubmitAdvice);
		EventDispatcher.Instance.AddEventListener(5408, MSG_S2C_FreindInfo);
		EventDispatcher.Instance.AddEventListener(5122, MSG_S2C_GiftGive);
		EventDispatcher.Instance.AddEventListener(4612, MSG_S2C_RoomCreate);
		EventDispatcher.Instance.AddEventListener(8708, MSG_S2C_RoomInfo);
		EventDispatcher.Instance.AddEventListener(4357, MSG_S2C_IpSame);
		EventDispatcher.Instance.AddEventListener(4359, MSG_S2C_RandomSieve);
		EventDispatcher.Instance.AddEventListener(4354, MSG_S2C_StartGame);
		EventDispatcher.Instance.AddEventListener(4609, MSG_S2C_HandOut);
		EventDispatcher.Instance.AddEventListener(4881, MSG_S2C_HandUpdate);
		EventDispatcher.Instance.AddEventListener(4888, MSG_S2C_HandUpdate2Out);
		EventDispatcher.Instance.AddEventListener(4883, MSG_S2C_TableHands);
		EventDispatcher.Instance.AddEventListener(4882, MSG_S2C_PlayerEvent);
		EventDispatcher.Instance.AddEventListener(4873, MSG_S2C_DoSkill);
		EventDispatcher.Instance.AddEventListener(4913, MSG_S2C_ChuPai);
		EventDispatcher.Instance.AddEventListener(4880, MSG_S2C_FaPai);
		EventDispatcher.Instance.AddEventListener(4886, MSG_S2C_Player_Online_Change);
		EventDispatcher.Instance.AddEventListener(4866, MSG_S2C_RoomDisbandRequest);
		EventDispatcher.Instance.AddEventListener(4616, MSG_S2C_Chat);
		EventDispatcher.Instance.AddEventListener(4885, MSG_S2C_SH_GAME_END);
		EventDispatcher.Instance.AddEventListener(4889, MSG_S2C_SH_ALL_GAME_OVER);
		EventDispatcher.Instance.AddEventListener(802, MSG_C2S_BreakConnect);
		EventDispatcher.Instance.AddEventListener(4904, MSG_S2C_SHRoomPlayBack);
		EventDispatcher.Instance.AddEventListener(4868, MSG_S2C_RoomDisbandReply);
		EventDispatcher.Instance.AddEventListener(4865, MSG_S2C_RoomDisband);
		EventDispatcher.Instance.AddEventListener(4900, MSG_S2C_TggStartBet);
		EventDispatcher.Instance.AddEventListener(4887, MSG_S2C_Bet);
		EventDispatcher.Instance.AddEventListener(4896, MSG_S2C_TggFaPai);
		EventDispatcher.Instance.AddEventListener(4899, MSG_S2C_TggRound);
		EventDispatcher.Instance.AddEventListener(4903, MSG_S2C_TggGameOver);
		EventDispatcher.Instance.AddEventListener(4901, MSG_S2C_TggEnd);
		EventDispatcher.Instance.AddEventListener(4912, MSG_S2C_TGG_ZHOUSHI);
		EventDispatcher.Instance.AddEventListener(4902, MSG_S2C_TggRank);
		EventDispatcher.Instance.AddEventListener(5121, MSG_S2C_GiftBuy);
		EventDispatcher.Instance.AddEventListener(4914, MSG_S2C_Room_State_Update);
		EventDispatcher.Instance.AddEventListener(4361, MSG_S2C_SameUserLogin);
		EventDispatcher.Instance.AddEventListener(4915, MSG_S2C_DayReward);
		EventDispatcher.Instance.AddEventListener(4916, MSG_S2C_LeaveRoom);
		// Id 4918 gets two handlers, this one and MSG_S2C_TanPai below; both run for each such
		// message and each checks the fields it needs.
		EventDispatcher.Instance.AddEventListener(4918, MSG_S2C_FindHuaPai);
		EventDispatcher.Instance.AddEventListener(0, MSG_S2C_Youjin_Card);
		EventDispatcher.Instance.AddEventListener(4917, MSG_S2C_DaBao);
		EventDispatcher.Instance.AddEventListener(4919, MSG_S2C_JinPai);
		EventDispatcher.Instance.AddEventListener(4918, MSG_S2C_TanPai);
		EventDispatcher.Instance.AddEventListener(5652, MSG_S2C_Type_Request);
		EventDispatcher.Instance.AddEventListener(5653, MSG_S2C_Rank);
		EventDispatcher.Instance.AddEventListener(5654, MSG_S2C_Share_Reward);
		EventDispatcher.Instance.AddEventListener(5651, MSG_S2C_Upgrade_Info);
		EventDispatcher.Instance.AddEventListener(5655, MSG_S2C_Feedback);
		EventDispatcher.Instance.AddEventListener(5657, MSG_S2C_ShowJiaBei);
		EventDispatcher.Instance.AddEventListener(5656, MSG_S2C_JiaBei);
		EventDispatcher.Instance.AddEventListener(5667, MSG_S2C_RoomZjhInfo);
		EventDispatcher.Instance.AddEventListener(5665, MSG_S2C_ZjhSkill);
		EventDispatcher.Instance.AddEventListener(5668, MSG_S2C_ZjhEnd);
		EventDispatcher.Instance.AddEventListener(5669, MSG_S2C_ZjhAllOver);
		EventDispatcher.Instance.AddEventListener(5664, MSG_S2C_BiPai);
		EventDispatcher.Instance.AddEventListener(4617, MSG_S2C_Real_Auth);
		EventDispatcher.Instance.AddEventListener(5904, MSG_S2C_Nn_QiangZhuang);
		EventDispatcher.Instance.AddEventListener(5889, MSG_S2C_DdzQiangDizhu);
		EventDispatcher.Instance.AddEventListener(5905, MSG_S2C_Nn_ShowZhuang);
		EventDispatcher.Instance.AddEventListener(5906, MSG_S2C_RoomNnInfo);
		EventDispatcher.Instance.AddEventListener(5907, MSG_S2C_Nn_StartBet);
		EventDispatcher.Instance.AddEventListener(5908, MSG_S2C_Niu_Bet);
		EventDispatcher.Instance.AddEventListener(5909, MSG_S2C_StartShow);
		EventDispatcher.Instance.AddEventListener(5910, MSG_S2C_ShowNiu);
		EventDispatcher.Instance.AddEventListener(5911, MSG_S2C_NN_GAME_END);
		EventDispatcher.Instance.AddEventListener(5912, MSG_S2C_NN_ALL_END);
		EventDispatcher.Instance.AddEventListener(5890, MSG_S2C_DdzDiPai);
		EventDispatcher.Instance.AddEventListener(5891, MSG_S2C_DdzHandOut);
		EventDispatcher.Instance.AddEventListener(5893, MSG_S2C_DdzTable);
		EventDispatcher.Instance.AddEventListener(5892, MSG_S2C_Ddz_GAME_END);
		EventDispatcher.Instance.AddEventListener(5894, MSG_S2C_Ddz_ALL_END);
		EventDispatcher.Instance.AddEventListener(5895, MSG_S2C_NoPeopleQiang);
		EventDispatcher.Instance.AddEventListener(6401, MSG_S2C_Join_Match);
		EventDispatcher.Instance.AddEventListener(6402, MSG_S2C_Match_Start);
		EventDispatcher.Instance.AddEventListener(6404, MSG_S2C_Match_List);
		EventDispatcher.Instance.AddEventListener(6406, MSG_S2C_Match_RoundEnd);
		EventDispatcher.Instance.AddEventListener(6407, MSG_S2C_Match_Result);
		EventDispatcher.Instance.AddEventListener(6418, MSG_S2C_Match_Leave);
		EventDispatcher.Instance.AddEventListener(6419, MSG_S2C_Match_EnterRoom);
		EventDispatcher.Instance.AddEventListener(6420, MSG_S2C_Match_GiveUp);
		EventDispatcher.Instance.AddEventListener(6421, MSG_S2C_Match_Info);
		EventDispatcher.Instance.AddEventListener(37, daikayXinXi);
		EventDispatcher.Instance.AddEventListener(4105, GapsDiJInWeiDu);
		EventDispatcher.Instance.AddEventListener(12297, TingPaiXianShi);
		EventDispatcher.Instance.AddEventListener(4113, MSG_C2S_TiRen);
		EventDispatcher.Instance.AddEventListener(4115, S2C_zhuanPan_Action);
		EventDispatcher.Instance.AddEventListener(4117, S2C_jiangPin_Action);
	}

	/// <summary>
	/// Undoes AddListen_Login pair by pair; the id and the method must match exactly for a removal
	/// to take effect.
	/// </summary>
	private void RemoveListen_All()
	{
		Debuger.Log("删除所有服务器监听回调");
		EventDispatcher.Instance.RemoveEventListener(4353, MSG_C2S_RECV_COMMON);
		EventDispatcher.Instance.RemoveEventListener(5124, MSG_S2C_UserUpdate);
		EventDispatcher.Instance.RemoveEventListener(4356, MSG_S2C_ErrorMsg);
		EventDispatcher.Instance.RemoveEventListener(4871, MSG_S2C_Leaderboards);
		EventDispatcher.Instance.RemoveEventListener(8707, MSG_S2C_AddMail);
		EventDispatcher.Instance.RemoveEventListener(8709, MSG_S2C_AddNotice);
		EventDispatcher.Instance.RemoveEventListener(4614, MSG_S2C_SubmitAdvice);
		EventDispatcher.Instance.RemoveEventListener(5408, MSG_S2C_FreindInfo);
		EventDispatcher.Instance.RemoveEventListener(5122, MSG_S2C_GiftGive);
		EventDispatcher.Instance.RemoveEventListener(4612, MSG_S2C_RoomCreate);
		EventDispatcher.Instance.RemoveEventListener(8708, MSG_S2C_RoomInfo);
		EventDispatcher.Instance.RemoveEventListener(4357, MSG_S2C_IpSame);
		EventDispatcher.Instance.RemoveEventListener(4359, MSG_S2C_RandomSieve);
		EventDispatcher.Instance.RemoveEventListener(4354, MSG_S2C_StartGame);
		EventDispatcher.Instance.RemoveEventListener(4609, MSG_S2C_HandOut);
		EventDispatcher.Instance.RemoveEventListener(4881, MSG_S2C_HandUpdate);
		EventDispatcher.Instance.RemoveEventListener(4888, MSG_S2C_HandUpdate2Out);
		EventDispatcher.Instance.RemoveEventListener(4883, MSG_S2C_TableHands);
		EventDispatcher.Instance.RemoveEventListener(4882, MSG_S2C_PlayerEvent);
		EventDispatcher.Instance.RemoveEventListener(4873, MSG_S2C_DoSkill);
		EventDispatcher.Instance.RemoveEventListener(4913, MSG_S2C_ChuPai);
		EventDispatcher.Instance.RemoveEventListener(4880, MSG_S2C_FaPai);
		EventDispatcher.Instance.RemoveEventListener(4886, MSG_S2C_Player_Online_Change);
		EventDispatcher.Instance.RemoveEventListener(4866, MSG_S2C_RoomDisbandRequest);
		EventDispatcher.Instance.RemoveEventListener(4616, MSG_S2C_Chat);
		EventDispatcher.Instance.RemoveEventListener(4885, MSG_S2C_SH_GAME_END);
		EventDispatcher.Instance.RemoveEventListener(4889, MSG_S2C_SH_ALL_GAME_OVER);
		EventDispatcher.Instance.RemoveEventListener(802, MSG_C2S_BreakConnect);
		EventDispatcher.Instance.RemoveEventListener(4904, MSG_S2C_SHRoomPlayBack);
		EventDispatcher.Instance.RemoveEventListener(4868, MSG_S2C_RoomDisbandReply);
		EventDispatcher.Instance.RemoveEventListener(4865, MSG_S2C_RoomDisband);
		EventDispatcher.Instance.RemoveEventListener(4900, MSG_S2C_TggStartBet);
		EventDispatcher.Instance.RemoveEventListener(4887, MSG_S2C_Bet);
		EventDispatcher.Instance.RemoveEventListener(4896, MSG_S2C_TggFaPai);
		EventDispatcher.Instance.RemoveEventListener(4899, MSG_S2C_TggRound);
		EventDispatcher.Instance.RemoveEventListener(4903, MSG_S2C_TggGameOver);
		EventDispatcher.Instance.RemoveEventListener(4901, MSG_S2C_TggEnd);
		EventDispatcher.Instance.RemoveEventListener(4912, MSG_S2C_TGG_ZHOUSHI);
		EventDispatcher.Instance.RemoveEventListener(4902, MSG_S2C_TggRank);
		EventDispatcher.Instance.RemoveEventListener(5121, MSG_S2C_GiftBuy);
		EventDispatcher.Instance.RemoveEventListener(4914, MSG_S2C_Room_State_Update);
		EventDispatcher.Instance.RemoveEventListener(4361, MSG_S2C_SameUserLogin);
		EventDispatcher.Instance.RemoveEventListener(4915, MSG_S2C_DayReward);
		EventDispatcher.Instance.RemoveEventListener(4916, MSG_S2C_LeaveRoom);
		EventDispatcher.Instance.RemoveEventListener(4918, MSG_S2C_FindHuaPai);
		EventDispatcher.Instance.RemoveEventListener(0, MSG_S2C_Youjin_Card);
		EventDispatcher.Instance.RemoveEventListener(4917, MSG_S2C_DaBao);
		EventDispatcher.Instance.RemoveEventListener(4919, MSG_S2C_JinPai);
		EventDispatcher.Instance.RemoveEventListener(4918, MSG_S2C_TanPai);
		EventDispatcher.Instance.RemoveEventListener(5652, MSG_S2C_Type_Request);
		EventDispatcher.Instance.RemoveEventListener(5653, MSG_S2C_Rank);
		EventDispatcher.Instance.RemoveEventListener(5654, MSG_S2C_Share_Reward);
		EventDispatcher.Instance.RemoveEventListener(5651, MSG_S2C_Upgrade_Info);
		EventDispatcher.Instance.RemoveEventListener(5655, MSG_S2C_Feedback);
		EventDispatcher.Instance.RemoveEventListener(5657, MSG_S2C_ShowJiaBei);
		EventDispatcher.Instance.RemoveEventListener(5656, MSG_S2C_JiaBei);
		EventDispatcher.Instance.RemoveEventListener(5667, MSG_S2C_RoomZjhInfo);
		EventDispatcher.Instance.RemoveEventListener(5665, MSG_S2C_ZjhSkill);
		EventDispatcher.Instance.RemoveEventListener(5668, MSG_S2C_ZjhEnd);
		EventDispatcher.Instance.RemoveEventListener(5669, MSG_S2C_ZjhAllOver);
		EventDispatcher.Instance.RemoveEventListener(5664, MSG_S2C_BiPai);
		EventDispatcher.Instance.RemoveEventListener(4617, MSG_S2C_Real_Auth);
		EventDispatcher.Instance.RemoveEventListener(5904, MSG_S2C_Nn_QiangZhuang);
		EventDispatcher.Instance.RemoveEventListener(5889, MSG_S2C_DdzQiangDizhu);
		EventDispatcher.Instance.RemoveEventListener(5905, MSG_S2C_Nn_ShowZhuang);
		EventDispatcher.Instance.RemoveEventListener(5906, MSG_S2C_RoomNnInfo);
		EventDispatcher.Instance.RemoveEventListener(5907, MSG_S2C_Nn_StartBet);
		EventDispatcher.Instance.RemoveEventListener(5908, MSG_S2C_Niu_Bet);
		EventDispatcher.Instance.RemoveEventListener(5909, MSG_S2C_StartShow);
		EventDispatcher.Instance.RemoveEventListener(5910, MSG_S2C_ShowNiu);
		EventDispatcher.Instance.RemoveEventListener(5911, MSG_S2C_NN_GAME_END);
		EventDispatcher.Instance.RemoveEventListener(5912, MSG_S2C_NN_ALL_END);
		EventDispatcher.Instance.RemoveEventListener(5890, MSG_S2C_DdzDiPai);
		EventDispatcher.Instance.RemoveEventListener(5891, MSG_S2C_DdzHandOut);
		EventDispatcher.Instance.RemoveEventListener(5893, MSG_S2C_DdzTable);
		EventDispatcher.Instance.RemoveEventListener(5892, MSG_S2C_Ddz_GAME_END);
		EventDispatcher.Instance.RemoveEventListener(5894, MSG_S2C_Ddz_ALL_END);
		EventDispatcher.Instance.RemoveEventListener(5895, MSG_S2C_NoPeopleQiang);
		EventDispatcher.Instance.RemoveEventListener(6401, MSG_S2C_Join_Match);
		EventDispatcher.Instance.RemoveEventListener(6402, MSG_S2C_Match_Start);
		EventDispatcher.Instance.RemoveEventListener(6404, MSG_S2C_Match_List);
		EventDispatcher.Instance.RemoveEventListener(6406, MSG_S2C_Match_RoundEnd);
		EventDispatcher.Instance.RemoveEventListener(6407, MSG_S2C_Match_Result);
		EventDispatcher.Instance.RemoveEventListener(6418, MSG_S2C_Match_Leave);
		EventDispatcher.Instance.RemoveEventListener(6419, MSG_S2C_Match_EnterRoom);
		EventDispatcher.Instance.RemoveEventListener(6420, MSG_S2C_Match_GiveUp);
		EventDispatcher.Instance.RemoveEventListener(6421, MSG_S2C_Match_Info);
		EventDispatcher.Instance.RemoveEventListener(37, daikayXinXi);
		EventDispatcher.Instance.RemoveEventListener(4105, GapsDiJInWeiDu);
		EventDispatcher.Instance.RemoveEventListener(12297, TingPaiXianShi);
		EventDispatcher.Instance.RemoveEventListener(4113, MSG_C2S_TiRen);
		EventDispatcher.Instance.RemoveEventListener(4115, S2C_zhuanPan_Action);
		EventDispatcher.Instance.RemoveEventListener(4117, S2C_jiangPin_Action);
	}

	/// <summary>
	/// Handler for 12297: rebuilds the discard-to-wait list, one entry per outting element that has
	/// an outCard, with the tiles it would leave the hand waiting on.
	/// </summary>
	private void TingPaiXianShi(int msgID, byte[] buffer)
	{
		// Cleared before parsing, so a message without outting leaves the list empty and raises no
		// notification.
		XianShiTingPasiList.Clear();
		Debug.Log("+++++++++++++++++++XianShiTingPasiList的数量：++++++++++++" + XianShiTingPasiList.Count);
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("听牌接收：" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("outting"))
		{
			JsonData outtingData = jsonData["outting"];
			// Re-parses the subtree into its own JsonData so the indexing below reads it as an
			// array.
			outtingData = JsonMapper.ToObject(outtingData.ToJson());
			for (int i = 0; i < outtingData.Count; i++)
			{
				TingPaiXianShi tingPaiXianShi = new TingPaiXianShi();
				// Elements without outCard are skipped entirely; an element with outCard but no
				// tingCards still adds an entry with an empty wait list.
				if (outtingData[i].HasValue("outCard"))
				{
					JsonData outCardData = outtingData[i]["outCard"];
					Debug.Log("=======1==========");
					tingPaiXianShi.TingPaiCard = new Card(outCardData);
					if (outtingData[i].HasValue("tingCards"))
					{
						Debug.Log("=======2==========");
						JsonData tingCardsData = outtingData[i]["tingCards"];
						Debug.Log("=======3==========");
						for (int j = 0; j < tingCardsData.Count; j++)
						{
							JsonData tingCardData = tingCardsData[j];
							Card card = new Card(tingCardData);
							tingPaiXianShi.tingpaiList.Add(card);
							Debug.Log("=======chainData.LastNum==========" + card.LastNum);
						}
					}
					XianShiTingPasiList.Add(tingPaiXianShi);
				}
			}
			// The callback runs only when outting was present, after the whole list is built.
			if (Action_MSG_TingPaiXianShi != null)
			{
				Action_MSG_TingPaiXianShi();
				Debug.Log("+++++++++++++++++++++++++++++++");
			}
			Debug.Log("==========tingpai=======" + XianShiTingPasiList.Count);
		}
	}

	/// <summary>
	/// Asks LocationHelp for the device location and, once the callback runs, sends it as command
	/// 8195; runs on login and on reconnect.
	/// </summary>
	public void MSG_S2C_GPS()
	{
		LocationHelp.Instance.GetLocation(delegate(LocationInfo localtion)
		{
			double latitude = localtion.latitude;
			double longitude = localtion.longitude;
			// GPSN carries latitude and GPSE longitude, built by MSG_C2S_GPS below.
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(MSG_C2S_GPS(8195, latitude, longitude)));
		}
		);
	}

	private object MSG_C2S_GPS(short commandName, double gPSN, double gPSE)
	{
		return new
		{
			command = commandName,
			GPSN = gPSN,
			GPSE = gPSE
		};
	}

	/// <summary>
	/// Handler for 4113: passes the kicked player's id, or an empty string, to Action_MSG_TiRen
	/// without changing room state.
	/// </summary>
	private void MSG_C2S_TiRen(int msgID, byte[] buffer)
	{
		Debug.Log("msgID:" + msgID);
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("json!!!!!!!!!!!!!!!!:" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string kickedId = jsonData.TryGet("id", string.Empty);
		Debug.Log("ID!!!!!!!!!!!!!!!!:" + kickedId);
		if (Action_MSG_TiRen != null)
		{
			Action_MSG_TiRen(kickedId);
		}
	}

	/// <summary>
	/// Handler for 4105: reads up to four seats (player0 to player3) with their jingdu and weidu,
	/// stores them by player id and copies them onto the matching seated players.
	/// </summary>
	private void GapsDiJInWeiDu(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		jinweiduDic.Clear();
		// Only indexes 0 to 3 are read; a player4 field would be ignored.
		for (int i = 0; i < 4; i++)
		{
			string playerId = string.Empty;
			jinweidu jinweidu = new jinweidu();
			if (jsonData.HasValue("player" + i))
			{
				playerId = jsonData.TryGet("player" + i, string.Empty);
			}
			if (jsonData.HasValue("jingdu" + i))
			{
				// When a key exists but cannot be read as a number, TryGet falls back to 1.0.
				jinweidu.jindu = jsonData.TryGet("jingdu" + i, 1.0);
			}
			if (jsonData.HasValue("weidu" + i))
			{
				jinweidu.weidu = jsonData.TryGet("weidu" + i, 1.0);
			}
			// Seats without a player id are skipped. Each id must appear at most once per message,
			// since Dictionary.Add throws on a repeated key.
			if (playerId != string.Empty)
			{
				jinweiduDic.Add(playerId, jinweidu);
				// The GPS panels read the seated players' weidu/jingdu.
				Player player = User.Local.LocalUserSHRoom.GetPlayerFromID(playerId);
				if (player != null)
				{
					player.weidu = jinweidu.weidu;
					player.jingdu = jinweidu.jindu;
				}
			}
		}
	}

	/// <summary>
	/// Handler for 4115: reads jiang (-1 when absent) and passes it to Action_MSG_S2C_Cheat_Action.
	/// </summary>
	private void S2C_zhuanPan_Action(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int jiangValue = -1;
		if (jsonData.HasValue("jiang"))
		{
			jiangValue = jsonData.TryGet("jiang", 0);
		}
		if (Action_MSG_S2C_Cheat_Action != null)
		{
			Action_MSG_S2C_Cheat_Action(jiangValue);
		}
	}

	/// <summary>
	/// Handler for 4117: replaces the room's JiangPin list with the integers in the jiangPin array,
	/// then notifies whether or not the array was present.
	/// </summary>
	private void S2C_jiangPin_Action(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int jiangPinValue = -1;
		if (jsonData.HasValue("jiangPin"))
		{
			jiangPinValue = jsonData.TryGet("jiangPin", 0);
			JsonData jiangPinData = jsonData["jiangPin"];
			// Cleared only when jiangPin is present, so a message without it keeps the previous
			// list.
			User.Local.LocalUserSHRoom.JiangPin.Clear();
			for (int i = 0; i < JsonMapper.ToObject(jsonData["jiangPin"].ToJson()).Count; i++)
			{
				JsonData entryData = JsonMapper.ToObject(jsonData["jiangPin"].ToJson())[i];
				// Each element is turned into text and parsed with int.Parse, so a non-numeric
				// element throws and the list is left half filled.
				int entryValue = int.Parse(entryData.ToString());
				User.Local.LocalUserSHRoom.JiangPin.Add(entryValue);
			}
			Debug.Log("=======chainData.LastNum==========" + User.Local.LocalUserSHRoom.JiangPin.Count);
		}
		if (Action_MSG_S2C_jiangPin_Action != null)
		{
			Action_MSG_S2C_jiangPin_Action();
		}
	}

	/// <summary>
	/// Handler for 37: builds one record of a room opened for others (id, start flag, rules, date
	/// and up to five players) and stores it by room id.
	/// </summary>
	private void daikayXinXi(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("======代开接收数据=========" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		DaiKaiCunCu daiKaiCunCu = new DaiKaiCunCu();
		if (jsonData.HasValue("roomid"))
		{
			daiKaiCunCu.fangjianId = jsonData.TryGet("roomid", 0);
		}
		if (jsonData.HasValue("isStart"))
		{
			daiKaiCunCu.zhuangtai = jsonData.TryGet("isStart", 0);
		}
		if (jsonData.HasValue("wanfa"))
		{
			JsonData wanfaData = jsonData["wanfa"];
			daiKaiCunCu.fangjianxinxi.Load(JsonMapper.ToObject(wanfaData.ToJson()));
		}
		if (jsonData.HasValue("roomDate"))
		{
			daiKaiCunCu.riQitime = jsonData.TryGet("roomDate", string.Empty);
		}
		// Seats player0 to player4 are read one by one; missing seats are skipped, so playerList
		// holds only the seats present, in seat order.
		if (jsonData.HasValue("player0"))
		{
			Debug.Log("======代开接收数据====6======================================================");
			JsonData player0Data = jsonData["player0"];
			Player player0 = new Player();
			player0.Load(JsonMapper.ToObject(player0Data.ToJson()));
			daiKaiCunCu.playerList.Add(player0);
		}
		if (jsonData.HasValue("player1"))
		{
			JsonData player1Data = jsonData["player1"];
			Player player1 = new Player();
			player1.Load(JsonMapper.ToObject(player1Data.ToJson()));
			daiKaiCunCu.playerList.Add(player1);
		}
		if (jsonData.HasValue("player2"))
		{
			JsonData player2Data = jsonData["player2"];
			Player player2 = new Player();
			player2.Load(JsonMapper.ToObject(player2Data.ToJson()));
			daiKaiCunCu.playerList.Add(player2);
		}
		if (jsonData.HasValue("player3"))
		{
			JsonData player3Data = jsonData["player3"];
			Player player3 = new Player();
			player3.Load(JsonMapper.ToObject(player3Data.ToJson()));
			daiKaiCunCu.playerList.Add(player3);
		}
		if (jsonData.HasValue("player4"))
		{
			JsonData player4Data = jsonData["player4"];
			Player player4 = new Player();
			player4.Load(JsonMapper.ToObject(player4Data.ToJson()));
			daiKaiCunCu.playerList.Add(player4);
		}
		// Removing first lets the Add below replace a record for the same room instead of
		// throwing.
		if (daikaiList.ContainsKey(daiKaiCunCu.fangjianId))
		{
			daikaiList.Remove(daiKaiCunCu.fangjianId);
		}
		Debug.Log("======添加成功====");
		daikaiList.Add(daiKaiCunCu.fangjianId, daiKaiCunCu);
		if (Action_MSG_S2C_DaiKaiXianShi != null)
		{
			Action_MSG_S2C_DaiKaiXianShi();
		}
	}

	/// <summary>
	/// Handler for 6421: loads the whole message into match_RoundEnd, the same object the round-end
	/// handler fills.
	/// </summary>
	private void MSG_S2C_Match_Info(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_Info-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.match_RoundEnd.Load(jsonData);
		if (Action_MSG_S2C_Match_Info != null)
		{
			Action_MSG_S2C_Match_Info();
		}
	}

	private void MSG_S2C_Match_GiveUp(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_GiveUp-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (Action_MSG_S2C_Match_GiveUp != null)
		{
			Action_MSG_S2C_Match_GiveUp();
		}
	}

	/// <summary>
	/// Handler for 6419: on a roomId it clears the local matchId before passing the room id on;
	/// without roomId nothing happens.
	/// </summary>
	private void MSG_S2C_Match_EnterRoom(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_EnterRoom-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("roomId"))
		{
			int roomId = jsonData.TryGet("roomId", 0);
			Debuger.LogError("roomId==============" + roomId);
			User.Local.matchId = 0;
			if (Action_MSG_S2C_Match_EnterRoom != null)
			{
				Action_MSG_S2C_Match_EnterRoom(roomId);
			}
		}
	}

	/// <summary>
	/// Handler for 6418: clears the local matchId only when the message names a non-zero matchId,
	/// then always notifies.
	/// </summary>
	private void MSG_S2C_Match_Leave(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_Leave-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int leftMatchId = 0;
		if (jsonData.HasValue("matchId"))
		{
			leftMatchId = jsonData.TryGet("matchId", 0);
			Debuger.LogError("matchId======" + leftMatchId);
		}
		if (leftMatchId != 0)
		{
			User.Local.matchId = 0;
		}
		if (Action_MSG_S2C_Match_Leave != null)
		{
			Action_MSG_S2C_Match_Leave();
		}
	}

	private void MSG_S2C_Match_Result(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_Result-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.match_Result.Load(jsonData);
		if (Action_MSG_S2C_Match_Result != null)
		{
			Action_MSG_S2C_Match_Result();
		}
	}

	/// <summary>
	/// Handler for 6406: overwrites match_RoundEnd, so match info and round end share one copy and
	/// the later message wins.
	/// </summary>
	private void MSG_S2C_Match_RoundEnd(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_RoundEnd-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.match_RoundEnd.Load(jsonData);
		if (Action_MSG_S2C_Match_RoundEnd != null)
		{
			Action_MSG_S2C_Match_RoundEnd();
		}
	}

	private void MSG_S2C_Match_List(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_List-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LoadmatchList(jsonData);
		if (Action_MSG_S2C_Match_List != null)
		{
			Action_MSG_S2C_Match_List();
		}
	}

	private void MSG_S2C_Match_Start(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Match_Start-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (Action_MSG_S2C_Match_Start != null)
		{
			Action_MSG_S2C_Match_Start();
		}
	}

	/// <summary>
	/// Handler for 6401: stores the joined match id through User.Local.LoadmatchId before
	/// notifying.
	/// </summary>
	private void MSG_S2C_Join_Match(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.LogError("MSG_S2C_Join_Match-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LoadmatchId(jsonData);
		if (Action_MSG_S2C_Join_Match != null)
		{
			Action_MSG_S2C_Join_Match();
		}
	}

	/// <summary>
	/// Handler for 5895: marks this as the last hand so the next ddz all-end message raises its
	/// action.
	/// </summary>
	private void MSG_S2C_NoPeopleQiang(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_NoPeopleQiang-----" + jsonStr);
		IsLastNum = true;
		if (Action_MSG_S2C_NoPeopleQiang != null)
		{
			Action_MSG_S2C_NoPeopleQiang();
		}
	}

	/// <summary>
	/// Handler for 5894: stores the final ddz results. The action can run twice, once for isDisband
	/// 1 and once for IsLastNum; for example both set gives two calls.
	/// </summary>
	private void MSG_S2C_Ddz_ALL_END(int msgID, byte[] buffer)
	{
		AllOver = true;
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Ddz_ALL_END-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadDdzAllResult(jsonData);
		if (jsonData.HasValue("isDisband"))
		{
			int isDisband = jsonData.TryGet("isDisband", 0);
			if (isDisband == 1 && Action_MSG_S2C_Ddz_ALL_END != null)
			{
				Action_MSG_S2C_Ddz_ALL_END();
			}
		}
		if (IsLastNum && Action_MSG_S2C_Ddz_ALL_END != null)
		{
			Action_MSG_S2C_Ddz_ALL_END();
		}
	}

	/// <summary>
	/// Handler for 5892: clears AllOver and resets every player's state to "None" before loading
	/// the hand's result, so subscribers see the reset states.
	/// </summary>
	private void MSG_S2C_Ddz_GAME_END(int msgID, byte[] buffer)
	{
		AllOver = false;
		for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
		{
			User.Local.LocalUserSHRoom.playerList[i].state = "None";
		}
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Ddz_GAME_END-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadDdzResult(jsonData);
		if (Action_MSG_S2C_Ddz_GAME_END != null)
		{
			Action_MSG_S2C_Ddz_GAME_END();
		}
	}

	private void MSG_S2C_DdzTable(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DdzTable-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadddzInfoList(jsonData);
		if (Action_MSG_S2C_DdzTable != null)
		{
			Action_MSG_S2C_DdzTable();
		}
	}

	/// <summary>
	/// Handler for 5891: loads hand size and hand for the acting player. For the local player it
	/// first drops the played cards and raises the hand-update action, then the ddz action for
	/// everyone.
	/// </summary>
	private void MSG_S2C_DdzHandOut(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DdzHandOut-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		// GetPlayerFromID is dereferenced here, so the userId must name a seated player.
		User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoadhandSizeAndHand(jsonData);
		if (userId.Equals(User.Local.id))
		{
			User.Local.LocalUserSHRoom.GetSelfPlayer().SetPuckcardsDeleteOutHand();
			if (Action_MSG_S2C_HandUpdates != null)
			{
				Action_MSG_S2C_HandUpdates();
			}
		}
		if (Action_MSG_S2C_DdzHandOut != null)
		{
			Action_MSG_S2C_DdzHandOut(userId);
		}
	}

	private void MSG_S2C_DdzDiPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DdzDiPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoaddiPaidiZhuId(jsonData);
		if (Action_MSG_S2C_DdzDiPai != null)
		{
			Action_MSG_S2C_DdzDiPai();
		}
	}

	/// <summary>
	/// Handler for 5912: stores the final nn scores and notifies.
	/// </summary>
	private void MSG_S2C_NN_ALL_END(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_NN_ALL_END-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadplayerScores(jsonData);
		if (Action_MSG_S2C_NN_ALL_END != null)
		{
			Action_MSG_S2C_NN_ALL_END();
		}
	}

	/// <summary>
	/// Handler for 5911: marks the room as not in play, resets player states to "None" and loads
	/// the per-hand result list.
	/// </summary>
	private void MSG_S2C_NN_GAME_END(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_NN_GAME_END-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.IsGameIng = false;
		for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
		{
			User.Local.LocalUserSHRoom.playerList[i].state = "None";
		}
		User.Local.LocalUserSHRoom.LoaduserNnJuEndList(jsonData);
		if (Action_MSG_S2C_NN_GAME_END != null)
		{
			Action_MSG_S2C_NN_GAME_END();
		}
	}

	/// <summary>
	/// Handler for 5910: loads the revealed nn hand into the named player.
	/// </summary>
	private void MSG_S2C_ShowNiu(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_ShowNiu-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoadNNhand(jsonData);
		if (Action_MSG_S2C_ShowNiu != null)
		{
			Action_MSG_S2C_ShowNiu(userId);
		}
	}

	/// <summary>
	/// Handler for 5909: loads the nn hand into the local player and tells the UI that the reveal
	/// phase starts.
	/// </summary>
	private void MSG_S2C_StartShow(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_StartShow-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.GetSelfPlayer().LoadNNhand(jsonData);
		if (Action_S2C_StartShow != null)
		{
			Action_S2C_StartShow();
		}
	}

	/// <summary>
	/// Handler for 5908: loads the whole message into the betting player's object, so any player
	/// field present in it is overwritten.
	/// </summary>
	private void MSG_S2C_Niu_Bet(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("MSG_S2C_Niu_Be 人物信息-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		User.Local.LocalUserSHRoom.GetPlayerFromID(userId).Load(jsonData);
		if (Action_S2C_Niu_Bet != null)
		{
			Action_S2C_Niu_Bet(userId);
		}
	}

	/// <summary>
	/// Handler for 5907: marks the room as in play without reading the payload.
	/// </summary>
	private void MSG_S2C_Nn_StartBet(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Nn_StartBet-----" + jsonStr);
		User.Local.LocalUserSHRoom.IsGameIng = true;
		if (Action_MSG_S2C_Nn_StartBet != null)
		{
			Action_MSG_S2C_Nn_StartBet();
		}
	}

	/// <summary>
	/// Handler for 5906: refreshes per-player nn data without raising any action.
	/// </summary>
	private void MSG_S2C_RoomNnInfo(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("S2C_RoomNnInfo-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoaduserNuInfoList(jsonData);
	}

	/// <summary>
	/// Handler for 5905: stores the banker id through LoadRoomzhuangId.
	/// </summary>
	private void MSG_S2C_Nn_ShowZhuang(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Nn_ShowZhuang-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadRoomzhuangId(jsonData);
		if (Action_MSG_S2C_Nn_ShowZhuang != null)
		{
			Action_MSG_S2C_Nn_ShowZhuang();
		}
	}

	/// <summary>
	/// Handler for 5889: loads the whole message into the bidding player, then passes that player's
	/// id on.
	/// </summary>
	private void MSG_S2C_DdzQiangDizhu(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DdzQiangDizhu-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		User.Local.LocalUserSHRoom.GetPlayerFromID(userId).Load(jsonData);
		if (Action_MSG_S2C_DdzQiangDizhu != null)
		{
			Action_MSG_S2C_DdzQiangDizhu(userId);
		}
	}

	/// <summary>
	/// Handler for 5904: reads nnType. The room is marked running only when a subscriber exists, so
	/// with no subscriber IsGameIng and state stay as they were.
	/// </summary>
	private void MSG_S2C_Nn_QiangZhuang(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Nn_QiangZhuang-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int nnType = 0;
		if (jsonData.HasValue("nnType"))
		{
			nnType = jsonData.TryGet("nnType", 0);
			Debuger.LogError("nnType======" + nnType);
		}
		if (Action_MSG_S2C_Nn_QiangZhuang != null)
		{
			User.Local.LocalUserSHRoom.IsGameIng = true;
			User.Local.LocalUserSHRoom.state = RoomState.Running.ToString();
			Action_MSG_S2C_Nn_QiangZhuang(nnType);
		}
	}

	/// <summary>
	/// Handler for 4617: only logs the reply.
	/// </summary>
	private void MSG_S2C_Real_Auth(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Real_Auth-----" + jsonStr);
	}

	/// <summary>
	/// Handler for 5664: forwards the two players of a comparison and the winner; no room state is
	/// changed here.
	/// </summary>
	private void MSG_S2C_BiPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_BiPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		string oppoUserId = string.Empty;
		if (jsonData.HasValue("oppoUserId"))
		{
			oppoUserId = (string)jsonData["oppoUserId"];
		}
		string winUserId = string.Empty;
		if (jsonData.HasValue("winUser"))
		{
			winUserId = (string)jsonData["winUser"];
		}
		if (Action_MSG_S2C_BiPai != null)
		{
			Action_MSG_S2C_BiPai(userId, oppoUserId, winUserId);
		}
	}

	/// <summary>
	/// Handler for 5669: notifies without storing anything.
	/// </summary>
	private void MSG_S2C_ZjhAllOver(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_ZjhAllOver-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (Action_MSG_S2C_ZjhAllOver != null)
		{
			Action_MSG_S2C_ZjhAllOver();
		}
	}

	/// <summary>
	/// Handler for 5668: stores the revealed hands for the local player and seats 0 to 5, ends the
	/// round, snapshots bets and the table total, then notifies with the winner.
	/// </summary>
	private void MSG_S2C_ZjhEnd(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.LogError("MSG_S2C_ZjhEnd-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string winUserId = string.Empty;
		if (jsonData.HasValue("winUserId"))
		{
			winUserId = (string)jsonData["winUserId"];
		}
		User.Local.LocalUserSHRoom.LoadZJHendMyHandPuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand0PuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand1PuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand2PuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand3PuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand4PuckCard(jsonData);
		User.Local.LocalUserSHRoom.LoadZJHendhand5PuckCard(jsonData);
		User.Local.LocalUserSHRoom.IsGameIng = false;
		// Resets every player's state and zjh lost flag before the bet snapshot is taken.
		for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
		{
			User.Local.LocalUserSHRoom.playerList[i].state = "None";
			User.Local.LocalUserSHRoom.playerList[i].zjhInfo.isLost = false;
		}
		betNumberDic.Clear();
		// Uses Dictionary.Add, so two players with the same userId would make this throw.
		for (int j = 0; j < User.Local.LocalUserSHRoom.playerList.Count; j++)
		{
			betNumberDic.Add(User.Local.LocalUserSHRoom.playerList[j].userId, User.Local.LocalUserSHRoom.playerList[j].zjhInfo.betNum);
		}
		// The total comes from FennoDorMain.instance.Room, not from User.Local's room.
		totolint = FennoDorMain.instance.Room.roomZjhInfo.totalBet;
		User.Local.LocalUserSHRoom.state = RoomState.Wait.ToString();
		if (Action_MSG_S2C_ZjhEnd != null)
		{
			Action_MSG_S2C_ZjhEnd(winUserId);
		}
	}

	/// <summary>
	/// Handler for 5665: parses type by enum name; a name not in DoSkillType makes Enum.Parse throw
	/// before the action runs.
	/// </summary>
	private void MSG_S2C_ZjhSkill(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_ZjhSkill-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		DoSkillType skillType = DoSkillType.None;
		if (jsonData.HasValue("type"))
		{
			Debuger.Log("jsonData[type]====" + jsonData["type"].ToString());
			skillType = (DoSkillType)Enum.Parse(typeof(DoSkillType), jsonData["type"].ToString());
		}
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		int skillValue = 0;
		if (jsonData.HasValue("value"))
		{
			skillValue = jsonData.TryGet("value", 0);
			Debuger.LogError("value======" + skillValue);
		}
		if (Action_MSG_S2C_ZjhSkill != null)
		{
			Action_MSG_S2C_ZjhSkill(skillType, userId, skillValue);
		}
	}

	/// <summary>
	/// Handler for 5667: loads per-player zjh info into the room.
	/// </summary>
	private void MSG_S2C_RoomZjhInfo(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RoomZjhInfo-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoaduserZjhInfoList(jsonData);
		if (Action_MSG_S2C_RoomZjhInfo != null)
		{
			Action_MSG_S2C_RoomZjhInfo();
		}
	}

	/// <summary>
	/// Handler for 4919: replaces the room's jinPai only when present; the action runs either way.
	/// </summary>
	private void MSG_S2C_JinPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_JinPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("jinPai"))
		{
			User.Local.LocalUserSHRoom.jinPai = new Card(JsonMapper.ToObject(jsonData["jinPai"].ToJson()));
		}
		if (Action_MSG_S2C_JinPai != null)
		{
			Action_MSG_S2C_JinPai();
		}
	}

	/// <summary>
	/// Handler for 5656: loads each player's multiplier list.
	/// </summary>
	private void MSG_S2C_JiaBei(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_JiaBei-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadPlayerBeiList(jsonData);
		if (Action_MSG_S2C_JiaBei != null)
		{
			Action_MSG_S2C_JiaBei();
		}
	}

	/// <summary>
	/// Handler for 5657: notifies that the multiplier choice should be shown.
	/// </summary>
	private void MSG_S2C_ShowJiaBei(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		Debuger.Log("MSG_S2C_ShowJiaBei----显示加倍 消息过来了" + jsonStr);
		if (Action_MSG_S2C_ShowJiaBei != null)
		{
			Action_MSG_S2C_ShowJiaBei();
		}
	}

	private void MSG_S2C_Feedback(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Feedback-----" + jsonStr);
		if (Action_MSG_S2C_Feedback != null)
		{
			Action_MSG_S2C_Feedback();
		}
	}

	/// <summary>
	/// Handler for 5651: loads wxinfo and raises isShowUpgrade before notifying.
	/// </summary>
	private void MSG_S2C_Upgrade_Info(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Upgrade_Info-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.wxinfo.Load(jsonData);
		isShowUpgrade = true;
		if (Action_MSG_S2C_Upgrade_Info != null)
		{
			Action_MSG_S2C_Upgrade_Info();
		}
	}

	/// <summary>
	/// Handler for 5654: builds a toast from type and gold. Type 2 selects the first text and any
	/// other type the second; with no type the prefix is empty. Example: type 2, gold 3 gives the
	/// first text followed by 3 and the room-card suffix.
	/// </summary>
	private void MSG_S2C_Share_Reward(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Share_Reward-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int gold = 0;
		int shareType = 0;
		string toastText = string.Empty;
		if (jsonData.HasValue("gold"))
		{
			gold = jsonData.TryGet("gold", 0);
			Debuger.LogError("gold======" + gold);
		}
		if (jsonData.HasValue("type"))
		{
			shareType = jsonData.TryGet("type", 0);
			Debuger.LogError("type======" + shareType);
			toastText = ((shareType != 2) ? "分享给朋友成功，获得" : "分享到朋友圈成功，获得");
		}
		UIToast.Instance.SetText(toastText + gold + "房卡！", 3);
	}

	/// <summary>
	/// Handler for 5653: loads the ranking into User.Local.
	/// </summary>
	private void MSG_S2C_Rank(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Rank-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LoadRank(jsonData);
		if (Action_MSG_S2C_Rank != null)
		{
			Action_MSG_S2C_Rank();
		}
	}

	/// <summary>
	/// Handler for 5652: sets chat and platform flags on ShareManager and re-opens the loading
	/// window, which then has HaveChat called on it.
	/// </summary>
	private void MSG_S2C_Type_Request(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Type_Request-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		// With no type field the handler returns at once and the loading window is left unchanged.
		if (!jsonData.HasValue("type"))
		{
			return;
		}
		int loginType = jsonData.TryGet("type", 0);
		Debuger.Log("为0是微信登陆   为1是游客登录     type======" + loginType);
		loginType = 0;
		Loading loading;

		if (loginType != 0)
		{
			ShareManager.Instance.IsNoHaveChat = true;
			ShareManager.Instance.isAndroid = false;
			TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_Loading);
			loading = (TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading) as Loading);
			loading.HaveChat();
			return;
		}
		if (PlayerPrefs.HasKey("Testnickname") && PlayerPrefs.GetString("Testnickname", "游客用户游客用户") == "游客用户")
		{
			ShareManager.Instance.DeleteSimpleLocalStorage();
		}
		// This path sets IsNoHaveChat false and isAndroid true, the reverse of the branch above.
		ShareManager.Instance.IsNoHaveChat = false;
		ShareManager.Instance.isAndroid = true;
		// Hiding then showing gives a fresh Loading instance for the cast below.
		TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_Loading);
		loading = (TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Loading) as Loading);
		loading.HaveChat();
	}

	private void MSG_S2C_TanPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_TanPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		// Runs on every 4918 message, including flower messages that carry no playerHands.
		User.Local.LocalUserSHRoom.LoadplayerHands(jsonData);
		// 4918 also carries the flowers (MSG_S2C_FindHuaPai): only a reveal has playerHands.
		if (jsonData.HasValue("playerHands") && Action_MSG_S2C_TanPai != null)
		{
			Action_MSG_S2C_TanPai();
		}
	}

	/// <summary>
	/// Handler for 4917: sets the room's baoCard, to null when the message has no baoCard, so an
	/// empty message clears the earlier card.
	/// </summary>
	private void MSG_S2C_DaBao(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DaBao-----" + jsonStr);
		Debug.LogError("MSG_S2C_DaBao-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		Card card = null;
		if (jsonData.HasValue("baoCard"))
		{
			card = new Card(JsonMapper.ToObject(jsonData["baoCard"].ToJson()));
			Debuger.Log("宝牌==================type=====" + card.type + "        index=====" + card.index);
			Debug.LogError("宝牌==================type=====" + card.type + "        index=====" + card.index);
		}
		User.Local.LocalUserSHRoom.baoCard = card;
		if (Action_MSG_S2C_DaBao != null)
		{
			Action_MSG_S2C_DaBao();
		}
	}

	/// <summary>
	/// Handler for id 0: logs the payload only.
	/// </summary>
	private void MSG_S2C_Youjin_Card(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Youjin_Card-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
	}

	/// <summary>
	/// Handler for 4918 when it carries flowers: loads the player's flower list and passes the
	/// player id on.
	/// </summary>
	private void MSG_S2C_FindHuaPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_FindHuaPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			// The player lookup runs only when userId is present. Without it the message is the
			// hand reveal that shares id 4918 (MSG_S2C_TanPai), and no flowers are shown.
			userId = (string)jsonData["userId"];
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoadPlayerhuaPaiList(jsonData);
		}
		// An empty id means the message was not a flower message, so no callback runs.
		if (userId.Length > 0 && Action_MSG_S2C_FindHuaPai != null)
		{
			Action_MSG_S2C_FindHuaPai(userId);
		}
	}

	/// <summary>
	/// Handler for 4916: opens the main menu and shows a toast; it leaves room data as it is.
	/// </summary>
	private void MSG_S2C_LeaveRoom(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_LeaveRoom-----" + jsonStr);
		UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
		UIToast.Instance.SetText("你已退出房间！", 3);
	}

	private void MSG_S2C_DayReward(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_DayReward-----" + jsonStr);
	}

	/// <summary>
	/// Handler for 4361: flags the same-user login, then closes the socket through CloseAndJoin;
	/// ConnectLoginServer resets the flag on the next connect.
	/// </summary>
	private void MSG_S2C_SameUserLogin(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_SameUserLogin-----" + jsonStr);
		ShareManager.Instance.isSameUserLogin = true;
		MMOGameSocket.Instance.CloseAndJoin();
	}

	/// <summary>
	/// Handler for 4914: writes the new state, an empty string when missing, then passes the stored
	/// value on.
	/// </summary>
	private void MSG_S2C_Room_State_Update(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Room_State_Update-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string roomState = string.Empty;
		if (jsonData.HasValue("state"))
		{
			roomState = (string)jsonData["state"];
		}
		User.Local.LocalUserSHRoom.state = roomState;
		if (Action_MSG_S2C_Room_State_Update != null)
		{
			Action_MSG_S2C_Room_State_Update(User.Local.LocalUserSHRoom.state);
		}
	}

	/// <summary>
	/// Handler for 5121: shows a purchase toast without reading the payload.
	/// </summary>
	private void MSG_S2C_GiftBuy(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("购买成功MSG_S2C_GiftBuy-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		UIToast.Instance.SetText("购买成功！", 3);
	}

	/// <summary>
	/// Handler for 4902: loads tgg ranks into the room.
	/// </summary>
	private void MSG_S2C_TggRank(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("推杠杠排行榜MSG_S2C_TggRank-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.Loadtggranks(jsonData);
		if (Action_MSG_S2C_TggRank != null)
		{
			Action_MSG_S2C_TggRank();
		}
	}

	/// <summary>
	/// Handler for 4912: loads the trend data without notifying.
	/// </summary>
	private void MSG_S2C_TGG_ZHOUSHI(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("推杠杠走势MSG_S2C_TGG_ZHOUSHI-----" + jsonStr);
		JsonData data = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.Loadzoushi(data);
	}

	/// <summary>
	/// Handler for 4901: loads the final tgg result and opens the result window directly, with no
	/// Action.
	/// </summary>
	private void MSG_S2C_TggEnd(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("推杠杠全部结束MSG_S2C_TggEnd-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadtggResult(jsonData);
		UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIGGPaijujieshu);
	}

	/// <summary>
	/// Handler for 4903: loads the hand count through LoadplayNum.
	/// </summary>
	private void MSG_S2C_TggGameOver(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("每一条结束消息MSG_S2C_TggGameOver-----" + jsonStr);
		JsonData data = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadplayNum(data);
		if (Action_MSG_S2C_TggGameOver != null)
		{
			Action_MSG_S2C_TggGameOver();
		}
	}

	/// <summary>
	/// Handler for 4899: updates one player's score change and last score when userId is present;
	/// the action runs either way.
	/// </summary>
	private void MSG_S2C_TggRound(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("结算积分MSG_S2C_TggRound-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("userId"))
		{
			string userId = (string)jsonData["userId"];
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).Loadchangescoreandlastscore(jsonData);
			Debuger.Log("cccplayer.tableindex" + User.Local.LocalUserSHRoom.GetPlayerFromID(userId).tableIndex);
			Debuger.Log("cccplayer.lastscore" + User.Local.LocalUserSHRoom.GetPlayerFromID(userId).lastscore);
		}
		if (Action_MSG_S2C_TggRound != null)
		{
			Action_MSG_S2C_TggRound();
		}
	}

	/// <summary>
	/// Handler for 4887: with userId it loads that player's bet and bet index, so playerBet must
	/// then be present; the room bet is loaded in all cases.
	/// </summary>
	private void MSG_S2C_Bet(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("下注返回消息MSG_S2C_Bet-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoadplayerBet(JsonMapper.ToObject(jsonData["playerBet"].ToJson()));
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).Loadplayerbetindex(jsonData);
		}
		User.Local.LocalUserSHRoom.LoadroomBet(jsonData);
		if (Action_MSG_S2C_Bet != null)
		{
			Action_MSG_S2C_Bet(userId);
		}
	}

	/// <summary>
	/// Handler for 4896: loads the dealt tiles through LoadBingList.
	/// </summary>
	private void MSG_S2C_TggFaPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("发牌MSG_S2C_TggFaPai-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadBingList(jsonData);
		if (Action_MSG_S2C_TggFaPai != null)
		{
			Action_MSG_S2C_TggFaPai();
		}
	}

	/// <summary>
	/// Handler for 4900: notifies that betting opens.
	/// </summary>
	private void MSG_S2C_TggStartBet(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("服务器发开始下注消息MSG_S2C_TggStartBet-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (Action_MSG_S2C_TggStartBet != null)
		{
			Action_MSG_S2C_TggStartBet();
		}
	}

	/// <summary>
	/// Handler for 4865: passes the requesting player's id, empty when missing.
	/// </summary>
	private void MSG_S2C_RoomDisband(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RoomDisband-----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string firstId = string.Empty;
		if (jsonData.HasValue("firstId"))
		{
			firstId = (string)jsonData["firstId"];
			Debuger.Log("申请解散房间玩家id:=====" + firstId);
		}
		if (Action_MSG_S2C_RoomDisband != null)
		{
			Action_MSG_S2C_RoomDisband(firstId);
		}
	}

	/// <summary>
	/// Handler for 4868: notifies without reading fields.
	/// </summary>
	private void MSG_S2C_RoomDisbandReply(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RoomDisbandReply-----有人拒绝解散房间-" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (Action_MSG_S2C_RoomDisbandReply != null)
		{
			Action_MSG_S2C_RoomDisbandReply();
		}
	}

	/// <summary>
	/// Handler for 4866: stores the countdown and each player's reply, then notifies with the
	/// requester, the player who dropped and the seconds left.
	/// </summary>
	private void MSG_S2C_RoomDisbandRequest(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RoomDisbandRequest------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string firstId = "-1";
		string breakId = "-1";
		int secondsLeft = 600;
		if (jsonData.HasValue("lastSecond"))
		{
			secondsLeft = jsonData.TryGet("lastSecond", 600);
			User.Local.LocalUserSHRoom.lastSecond = secondsLeft;
			Debuger.Log("lastSecond=======================================" + secondsLeft);
		}
		// firstId and breakId are read only when replyList is present; otherwise the callback
		// still gets "-1" for both.
		if (jsonData.HasValue("replyList"))
		{
			if (jsonData.HasValue("firstId"))
			{
				firstId = (string)jsonData["firstId"];
				Debuger.Log("申请解散房间玩家id:=====" + firstId);
			}
			if (jsonData.HasValue("breakId"))
			{
				breakId = (string)jsonData["breakId"];
				Debuger.Log("掉线了申请解散房间玩家id:=====" + breakId);
			}
			JsonData replyListData = jsonData["replyList"];
			JsonData replyList = JsonMapper.ToObject(replyListData.ToJson());
			for (int i = 0; i < replyList.Count; i++)
			{
				JsonData reply = replyList[i];
				// Replies past the number of seated players are skipped; for example 5 replies
				// with 4 players load the first 4 that have a userId.
				if (i < User.Local.LocalUserSHRoom.playerList.Count && reply.HasValue("userId"))
				{
					string userId = (string)reply["userId"];
					User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoaddisbandReply(reply);
				}
			}
		}
		if (Action_MSG_S2C_RoomDisbandRequest != null)
		{
			Action_MSG_S2C_RoomDisbandRequest(firstId, breakId, secondsLeft);
		}
	}

	/// <summary>
	/// Handler for 4904: type 0 loads a playback and type 3 a ddz playback. Any other type loads
	/// nothing but still notifies, and a missing type does nothing.
	/// </summary>
	private void MSG_S2C_SHRoomPlayBack(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_SHRoomPlayBack---房间回放根据房间回放id获取信息---" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("type"))
		{
			int playbackType = jsonData.TryGet("type", 0);
			if (playbackType == 0)
			{
				if (jsonData.HasValue("playback"))
				{
					JsonData playbackData = jsonData["playback"];
					User.Local.playback.Load(JsonMapper.ToObject(playbackData.ToJson()));
				}
			}
			else if (playbackType == 3 && jsonData.HasValue("playback"))
			{
				JsonData ddzPlaybackData = jsonData["playback"];
				User.Local.ddzPlayBack.Load(JsonMapper.ToObject(ddzPlaybackData.ToJson()));
			}
			Debuger.LogError("type=======" + playbackType);
			if (Action_MSG_S2C_SHRoomPlayBack != null)
			{
				Action_MSG_S2C_SHRoomPlayBack(playbackType);
			}
		}
	}

	/// <summary>
	/// Handler for 802: sends GPS first, then restores the room from the reconnect snapshot and
	/// notifies.
	/// </summary>
	private void MSG_C2S_BreakConnect(int msgID, byte[] buffer)
	{
		MSG_S2C_GPS();
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_C2S_BreakConnect------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("jinCard"))
		{
			JsonData jinCardData = jsonData["jinCard"];
			Card jinCard = new Card(JsonMapper.ToObject(jsonData["jinCard"].ToJson()));
			jinpaiCar = jinCard;
		}
		// The room subtree is loaded first, then the whole message into the same room object, then
		// the local hand.
		if (jsonData.HasValue("room"))
		{
			JsonData roomData = jsonData["room"];
			User.Local.LocalUserSHRoom.LoadRoom(JsonMapper.ToObject(roomData.ToJson()));
		}
		User.Local.LocalUserSHRoom.Load(jsonData);
		User.Local.LocalUserSHRoom.GetSelfPlayer().Loadhand(jsonData);
		// Scores are matched to seats by array position; a position with no seated player is
		// skipped.
		if (jsonData.HasValue("userScores"))
		{
			JsonData userScoresData = jsonData["userScores"];
			Debuger.Log("Currenydata=====================" + userScoresData.ToString());
			JsonData userScores = JsonMapper.ToObject(userScoresData.ToJson());
			List<int> list = new List<int>(userScores.Count);
			for (int i = 0; i < userScores.Count; i++)
			{
				JsonData scoreData = userScores[i];
				if (User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(i) != null)
				{
					User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(i).LoaduserScores((int)scoreData);
				}
			}
		}
		if (Action_MSG_C2S_BreakConnect != null)
		{
			Action_MSG_C2S_BreakConnect();
		}
	}

	/// <summary>
	/// Handler for 4889: stores the results and sets AllOver; the action runs only when isDisband
	/// is 1.
	/// </summary>
	private void MSG_S2C_SH_ALL_GAME_OVER(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_SH_ALL_GAME_OVER------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadShResult(jsonData);
		AllOver = true;
		if (jsonData.HasValue("isDisband"))
		{
			int isDisband = jsonData.TryGet("isDisband", 0);
			if (isDisband == 1 && Action_MSG_S2C_SH_ALL_GAME_OVER != null)
			{
				Action_MSG_S2C_SH_ALL_GAME_OVER();
			}
		}
	}

	/// <summary>
	/// Handler for 4885: resets player states, loads the hand results, takes an optional non-empty
	/// baoCard and seat scores, then notifies.
	/// </summary>
	private void MSG_S2C_SH_GAME_END(int msgID, byte[] buffer)
	{
		AllOver = false;
		for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
		{
			User.Local.LocalUserSHRoom.playerList[i].state = "None";
		}
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_SH_GAME_END------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.Loadresults(jsonData);
		if (jsonData.HasValue("baoCard"))
		{
			Debuger.Log("jsonData[baoCard]========" + jsonData["baoCard"].ToString());
			// An empty baoCard value leaves the previous card in place.
			if (jsonData["baoCard"].ToString() != null && !jsonData["baoCard"].ToString().Equals(string.Empty))
			{
				User.Local.LocalUserSHRoom.baoCard = new Card(JsonMapper.ToObject(jsonData["baoCard"].ToJson()));
				Debuger.Log(" User.Local.LocalUserSHRoom.baoCard.type=====  " + User.Local.LocalUserSHRoom.baoCard.type);
			}
		}
		if (jsonData.HasValue("playerScores"))
		{
			JsonData playerScoresData = jsonData["playerScores"];
			Debuger.Log("Currenydata=====================" + playerScoresData.ToString());
			JsonData playerScores = JsonMapper.ToObject(playerScoresData.ToJson());
			List<int> list = new List<int>(playerScores.Count);
			for (int j = 0; j < playerScores.Count; j++)
			{
				JsonData scoreData = playerScores[j];
				if (User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(j) != null)
				{
					User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(j).LoaduserScores((int)scoreData);
				}
			}
		}
		if (Action_MSG_S2C_SH_GAME_END != null)
		{
			Action_MSG_S2C_SH_GAME_END();
		}
	}

	/// <summary>
	/// Handler for 4616: type 1 is forwarded as voice data. Any other type is text and is also
	/// added to the chat record, and a message without type is ignored.
	/// </summary>
	private void MSG_S2C_Chat(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Chat------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = (string)jsonData["userId"];
		}
		if (jsonData.HasValue("type"))
		{
			int chatType = jsonData.TryGet("type", 0);
			if (chatType == 1)
			{
				if (jsonData.HasValue("data"))
				{
					string voiceData = (string)jsonData["data"];
					if (Action_MSG_S2C_ChatVoice != null)
					{
						Action_MSG_S2C_ChatVoice(userId, voiceData);
					}
				}
			}
			else if (jsonData.HasValue("data"))
			{
				string chatText = (string)jsonData["data"];
				AddLiantainjilu(userId, chatText);
				if (Action_MSG_S2C_ChatString != null)
				{
					Action_MSG_S2C_ChatString(userId, chatText);
				}
			}
		}
	}

	/// <summary>
	/// Appends "nickname:text" to the room's chat record. Emoji messages are dropped, and preset
	/// voice lines are turned into their text.
	/// </summary>
	public void AddLiantainjilu(string id, string chartdata)
	{
		string originalText = chartdata;
		int idStart = -1;
		int idEnd = -1;
		string chatId = null;
		// A message containing both biaoqing and end is not recorded at all.
		if (originalText.IndexOf("biaoqing") > -1 && originalText.IndexOf("end") > -1)
		{
			return;
		}
		if (originalText.IndexOf("yunyin") > -1 && originalText.IndexOf("end") > -1)
		{
			// Restarts the one-second timer that clears isNoChatString; the string overloads are
			// needed for StopCoroutine to find the coroutine started by name.
			StopCoroutine("IEnumeratorChatSpriteString");
			StartCoroutine("IEnumeratorChatSpriteString");
			if (chartdata.Length > 9)
			{
				// The id lies between the six letters of yunyin and end. Example: "yunyin12end"
				// gives start 6, end 8 and id "12".
				idStart = originalText.IndexOf("yunyin") + 6;
				idEnd = originalText.IndexOf("end");
				chatId = originalText.Substring(idStart, idEnd - idStart);
				if (chatId != null)
				{
					chartdata = MusicManager.Instance.GetStringChatesFromID(chatId);
				}
			}
		}
		// The sender must be seated, since GetPlayerFromID is dereferenced here.
		string item = User.Local.LocalUserSHRoom.GetPlayerFromID(id).nickName + ":" + chartdata;
		User.Local.LocalUserSHRoom.LiaotianjiluList.Add(item);
	}

	/// <summary>
	/// Handler for 4886: updates the named player's online flag when that player is seated; the
	/// action runs regardless.
	/// </summary>
	private void MSG_S2C_Player_Online_Change(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_Player_Online_Change------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("userId"))
		{
			string userId = (string)jsonData["userId"];
			if (User.Local.LocalUserSHRoom.GetPlayerFromID(userId) != null)
			{
				User.Local.LocalUserSHRoom.GetPlayerFromID(userId).LoadisOnline(JsonMapper.ToObject(jsonStr));
			}
		}
		if (Action_MSG_S2C_Player_Online_Change != null)
		{
			Action_MSG_S2C_Player_Online_Change();
		}
	}

	/// <summary>
	/// Handler for 4880: loads whose turn it is and the table size.
	/// </summary>
	private void MSG_S2C_FaPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("被通知哪一门出牌MSG_S2C_FaPai------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadcurwhosTurnAndtableSize(JsonMapper.ToObject(jsonStr));
		if (Action_MSG_S2C_FaPai != null)
		{
			Action_MSG_S2C_FaPai();
		}
	}

	/// <summary>
	/// Handler for 4913: loads whose turn it is.
	/// </summary>
	private void MSG_S2C_ChuPai(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_MSG_S2C_ChuPai------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.LoadcurwhosTurn(JsonMapper.ToObject(jsonStr));
		if (Action_MSG_S2C_ChuPai != null)
		{
			Action_MSG_S2C_ChuPai();
		}
	}

	/// <summary>
	/// Handler for 4873: maps the server's skill name to the button kind used by the UI, plus ZiMo
	/// for self-drawn wins, and forwards both with the acting userId.
	/// </summary>
	private void MSG_S2C_DoSkill(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("MSG_S2C_DoSkill------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string typeText = string.Empty;
		string userId = string.Empty;
		if (jsonData.HasValue("type"))
		{
			typeText = jsonData["type"].ToString();
		}
		if (jsonData.HasValue("userId"))
		{
			userId = jsonData["userId"].ToString();
		}
		// The card is kept in ZiMomCard only when present; older values stay otherwise.
		if (jsonData.HasValue("card"))
		{
			ZiMomCard = new Card(JsonMapper.ToObject(jsonData["card"].ToJson()));
		}
		Debug.Log("动作类型======：" + typeText);
		// A name that matches none of the cases below stays Guo for both values. Example:
		// "GuoLuGang" from player p gives (p, GangK, Guo).
		DoSkillType skillType = DoSkillType.Guo;
		DoSkillType ziMoType = DoSkillType.Guo;
		if (typeText.Equals(DoSkillType.Peng.ToString()))
		{
			skillType = DoSkillType.PengK;
		}
		else if (DoSkillType.AnGang.ToString().Equals(typeText))
		{
			skillType = DoSkillType.AnGangK;
		}
		else if (DoSkillType.FangGang.ToString().Equals(typeText))
		{
			skillType = DoSkillType.GangK;
		}
		else if (DoSkillType.GuoLuGang.ToString().Equals(typeText))
		{
			skillType = DoSkillType.GangK;
		}
		else if (DoSkillType.Hu.ToString().Equals(typeText))
		{
			skillType = DoSkillType.HuK;
		}
		else if (DoSkillType.ZiMo.ToString().Equals(typeText))
		{
			skillType = DoSkillType.HuK;
			ziMoType = DoSkillType.ZiMo;
		}
		else if (DoSkillType.GangTouKaiHua.ToString().Equals(typeText))
		{
			skillType = DoSkillType.HuK;
			ziMoType = DoSkillType.ZiMo;
		}
		else if (DoSkillType.QiangGang.ToString().Equals(typeText))
		{
			skillType = DoSkillType.HuK;
		}
		else if (DoSkillType.Ting.ToString().Equals(typeText))
		{
			skillType = DoSkillType.Ting;
		}
		else if (DoSkillType.AnGang.ToString().Equals(typeText))
		{
			skillType = DoSkillType.AnGang;
		}
		else if (DoSkillType.Chi.ToString().Equals(typeText))
		{
			skillType = DoSkillType.Chi;
		}
		else if (DoSkillType.PreLiuJu.ToString().Equals(typeText))
		{
			skillType = DoSkillType.PreLiuJu;
		}
		else if (DoSkillType.LiuJu.ToString().Equals(typeText))
		{
			skillType = DoSkillType.LiuJu;
			Debug.Log("流局" + skillType);
		}
		else if (typeText == "LiuJu")
		{
			skillType = DoSkillType.LiuJu;
			Debug.Log("流局" + skillType);
		}
		else if (DoSkillType.Dan.ToString().Equals(typeText))
		{
			skillType = DoSkillType.Dan;
		}
		else if (DoSkillType.MoBao.ToString().Equals(typeText))
		{
			skillType = DoSkillType.MoBao;
		}
		else if (DoSkillType.DuiBao.ToString().Equals(typeText))
		{
			skillType = DoSkillType.DuiBao;
		}
		if (Action_MSG_S2C_DoSkill != null)
		{
			Action_MSG_S2C_DoSkill(userId, skillType, ziMoType);
		}
	}


	/// <summary>
	/// Handler for 4882: reads which actions the local player may take, stores the offered lists on
	/// the local player, then raises one show callback per choice and records which gang and win
	/// skills a later GangK or HuK means.
	/// </summary>
	private void MSG_S2C_PlayerEvent(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_PlayerEvent------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		bool isCanHu = false;
		bool isCanFangGang = false;
		bool isCanDui = false;
		bool isCanAnGang = false;
		bool isCanGuoluGang = false;
		bool isZimo = false;
		bool isCanQiangGang = false;
		bool isCanAnYou = false;
		bool isQiangMingGang = false;
		bool canGang = false;
		bool canTing = false;
		bool canChi = false;
		bool canDan = false;
		if (jsonData.HasValue("event"))
		{
			JsonData eventData = jsonData["event"];
			JsonData eventInfo = JsonMapper.ToObject(eventData.ToJson());
			// Each list is assigned only when its key is present; without it the player keeps the
			// list from an earlier event.
			if (eventInfo.HasValue("danList"))
			{
				JsonData danListData = eventInfo["danList"];
				List<CardHeap> danHeaps = new List<CardHeap>(danListData.Count);
				for (int i = 0; i < danListData.Count; i++)
				{
					JsonData danData = danListData[i];
					CardHeap danHeap = new CardHeap(danData);
					danHeaps.Add(danHeap);
				}
				User.Local.LocalUserSHRoom.GetSelfPlayer().danList = danHeaps;
				if (User.Local.LocalUserSHRoom.GetSelfPlayer().danList != null && User.Local.LocalUserSHRoom.GetSelfPlayer().danList.Count > 0)
				{
					canDan = true;
				}
			}
			if (eventInfo.HasValue("gangList"))
			{
				JsonData gangListData = eventInfo["gangList"];
				List<Card> gangCards = new List<Card>(gangListData.Count);
				for (int j = 0; j < gangListData.Count; j++)
				{
					JsonData gangCardData = gangListData[j];
					Card gangCard = new Card(gangCardData);
					gangCards.Add(gangCard);
				}
				User.Local.LocalUserSHRoom.GetSelfPlayer().teshugangList = gangCards;
				if (User.Local.LocalUserSHRoom.GetSelfPlayer().teshugangList != null && User.Local.LocalUserSHRoom.GetSelfPlayer().teshugangList.Count > 0)
				{
					canGang = true;
				}
			}
			if (eventInfo.HasValue("isQiangMingGang"))
			{
				isQiangMingGang = eventInfo.TryGet("isQiangMingGang", false);
			}
			if (eventInfo.HasValue("chiList"))
			{
				JsonData chiListData = eventInfo["chiList"];
				List<CardHeap> chiHeaps = new List<CardHeap>(chiListData.Count);
				for (int k = 0; k < chiListData.Count; k++)
				{
					JsonData chiData = chiListData[k];
					CardHeap chiHeap = new CardHeap(chiData);
					chiHeaps.Add(chiHeap);
				}
				User.Local.LocalUserSHRoom.GetSelfPlayer().chiList = chiHeaps;
				if (User.Local.LocalUserSHRoom.GetSelfPlayer().chiList != null && User.Local.LocalUserSHRoom.GetSelfPlayer().chiList.Count > 0)
				{
					canChi = true;
				}
			}
			if (eventInfo.HasValue("isCanAnYou"))
			{
				isCanAnYou = eventInfo.TryGet("isCanAnYou", false);
			}
			if (eventInfo.HasValue("isZimo"))
			{
				isZimo = eventInfo.TryGet("isZimo", false);
			}
			if (eventInfo.HasValue("isCanHu"))
			{
				isCanHu = eventInfo.TryGet("isCanHu", false);
			}
			if (eventInfo.HasValue("isCanFangGang"))
			{
				isCanFangGang = eventInfo.TryGet("isCanFangGang", false);
			}
			if (eventInfo.HasValue("isCanDui"))
			{
				isCanDui = eventInfo.TryGet("isCanDui", false);
			}
			if (eventInfo.HasValue("isCanAnGang"))
			{
				isCanAnGang = eventInfo.TryGet("isCanAnGang", false);
			}
			if (eventInfo.HasValue("isCanGuoluGang"))
			{
				isCanGuoluGang = eventInfo.TryGet("isCanGuoluGang", false);
			}
			if (eventInfo.HasValue("isCanQiangGang"))
			{
				isCanQiangGang = eventInfo.TryGet("isCanQiangGang", false);
			}
			if (eventInfo.HasValue("outTingCards"))
			{
				JsonData outTingCardsData = eventInfo["outTingCards"];
				List<Card> outTingCardList = new List<Card>(outTingCardsData.Count);
				for (int l = 0; l < outTingCardsData.Count; l++)
				{
					JsonData outTingCardData = outTingCardsData[l];
					Card outTingCard = new Card(outTingCardData);
					outTingCardList.Add(outTingCard);
				}
				User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards = outTingCardList;
				Debug.Log("User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards===============" + User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards.Count);
				if (User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards != null && User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards.Count > 0)
				{
					Debug.Log("User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards===============" + User.Local.LocalUserSHRoom.GetSelfPlayer().outTingCards.Count);
					canTing = true;
				}
			}
		}
		Debuger.Log("Message_有碰过来了  0");
		// Reset before counting, so a HuK or GangK sent after an event that offered none goes out
		// as Guo.
		M_GangK = DoSkillType.Guo;
		M_HuK = DoSkillType.Guo;
		DoSkillThingsNum = 0;
		// Choices are numbered in this fixed order, and the counter moves only when that callback
		// has a subscriber. Example: isCanFangGang and isCanHu give gang 1 and win 2.
		if (isCanQiangGang && Action_Show_HuAndGuo != null)
		{
			DoSkillThingsNum++;
			Action_Show_HuAndGuo(DoSkillThingsNum);
			M_HuK = DoSkillType.QiangGang;
		}
		if (isCanFangGang && Action_Show_GangAndGuo != null)
		{
			DoSkillThingsNum++;
			Action_Show_GangAndGuo(DoSkillThingsNum);
			M_GangK = DoSkillType.FangGang;
		}
		if (isCanAnYou && Action_Show_CanAnYouAndGuo != null)
		{
			DoSkillThingsNum++;
			Action_Show_CanAnYouAndGuo(DoSkillThingsNum);
		}
		Debuger.Log("Message_有碰过来了  1");
		if (isCanDui && Action_Show_DuiAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("Message_有碰过来了  2");
			Action_Show_DuiAndGuo(DoSkillThingsNum);
		}
		if (canTing && Action_Show_TingAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("有听过来了");
			Action_Show_TingAndGuo(DoSkillThingsNum);
		}
		if (canDan && Action_Show_DanAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("有蛋过来");
			Action_Show_DanAndGuo(DoSkillThingsNum);
		}
		if (canChi && Action_Show_ChiAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("有吃过来");
			Action_Show_ChiAndGuo(DoSkillThingsNum);
		}
		if (isQiangMingGang && Action_Show_QiangMingGangAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("有QiangMingGang过来");
			Action_Show_QiangMingGangAndGuo();
			M_HuK = DoSkillType.QiangGang;
		}
		// Checked after FangGang, so when both apply M_GangK ends as AnGang.
		if (canGang && Action_Show_GangAndGuo != null)
		{
			DoSkillThingsNum++;
			Debuger.Log("CanGang");
			M_GangK = DoSkillType.AnGang;
			Action_Show_GangAndGuo(DoSkillThingsNum);
		}
		if (isZimo && Action_Show_HuAndGuo != null)
		{
			DoSkillThingsNum++;
			Action_Show_HuAndGuo(DoSkillThingsNum);
			M_HuK = DoSkillType.ZiMo;
		}
		// Last of the win checks: with ZiMo and Hu both allowed, M_HuK ends as Hu.
		if (isCanHu && Action_Show_HuAndGuo != null)
		{
			DoSkillThingsNum++;
			Action_Show_HuAndGuo(DoSkillThingsNum);
			M_HuK = DoSkillType.Hu;
		}
	}

	/// <summary>
	/// Handler for 4883: loads all players' table tiles into the room.
	/// </summary>
	private void MSG_S2C_TableHands(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_TableHands------" + jsonStr);
		Debuger.Log("MSG_S2C_TableHandstimes------" + DateTime.Now.ToString());
		User.Local.LocalUserSHRoom.LoadTableHands(JsonMapper.ToObject(jsonStr));
		if (Action_MSG_S2C_TableHands != null)
		{
			Debuger.Log("Action_MSG_S2C_TableHands!=null------");
			Action_MSG_S2C_TableHands();
		}
	}

	/// <summary>
	/// Handler for 4888: clears the local last drawn card, reloads the hand (tile or poker form by
	/// roomType) and whose turn it is.
	/// </summary>
	private void MSG_S2C_HandUpdate2Out(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_HandUpdate2Out------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard = null;
		// roomType 0 keeps tile hands; every other type uses the poker card loader.
		if (User.Local.LocalUserSHRoom.roomType == 0)
		{
			User.Local.LocalUserSHRoom.GetSelfPlayer().Loadhand(jsonData);
		}
		else
		{
			User.Local.LocalUserSHRoom.GetSelfPlayer().LoadhandPuckCard(jsonData);
		}
		User.Local.LocalUserSHRoom.LoadcurwhosTurn(jsonData);
		if (Action_MSG_S2C_HandUpdates != null)
		{
			Action_MSG_S2C_HandUpdates();
		}
	}

	/// <summary>
	/// Handler for 4881: clears the last drawn card and reloads the tile hand only.
	/// </summary>
	private void MSG_S2C_HandUpdate(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_HandUpdate------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.GetSelfPlayer().lastInCard = null;
		User.Local.LocalUserSHRoom.GetSelfPlayer().Loadhand(jsonData);
		if (Action_MSG_S2C_HandUpdates != null)
		{
			Action_MSG_S2C_HandUpdates();
		}
	}

	/// <summary>
	/// Handler for 4609: records the discarding player's card and ting flag, clears every other
	/// player's last discard and plays the card's voice clip.
	/// </summary>
	private void MSG_S2C_HandOut(int msgID, byte[] buffer)
	{
		StartCoroutine(CDSendCard());
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_HandOut------" + jsonStr);
		Debuger.Log("MSG_S2C_HandOuttimes------" + DateTime.Now.ToString());
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		string userId = string.Empty;
		if (jsonData.HasValue("userId"))
		{
			userId = jsonData["userId"].ToString();
		}
		if (User.Local.LocalUserSHRoom.GetPlayerFromID(userId) != null && jsonData.HasValue("ting"))
		{
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).ting = jsonData.TryGet("ting", false);
		}
		Card card = null;
		if (jsonData.HasValue("outCard"))
		{
			JsonData outCardData = jsonData["outCard"];
			card = new Card(JsonMapper.ToObject(outCardData.ToJson()));
		}
		// Every player's last discard is cleared first, so only the current discarder shows one.
		for (int i = 0; i < User.Local.LocalUserSHRoom.playerList.Count; i++)
		{
			User.Local.LocalUserSHRoom.playerList[i].lastOutCard = null;
		}
		if (User.Local.LocalUserSHRoom.GetPlayerFromID(userId) != null)
		{
			User.Local.LocalUserSHRoom.GetPlayerFromID(userId).lastOutCard = card;
			PlayAudioCard(User.Local.LocalUserSHRoom.GetPlayerFromID(userId).sex, card, UIBaseWindow.IsFangyan);
		}
	}

	/// <summary>
	/// Builds a clip name from card type and index and plays it. Sex 2 uses names prefixed with g_,
	/// and fangyan selects names ending in 1 for some cards. Example: Sex 2, fangyan, TIAO index 2
	/// gives "g_2tiao1", and index 5 gives "g_5tiao".
	/// </summary>
	public void PlayAudioCard(int Sex, Card outCard, bool fangyan = false)
	{
		Debug.Log("1111111111111111111111111111");
		string path = string.Empty;
		if (fangyan)
		{
			if (Sex == 2)
			{
				// In both Sex 2 branches a null card plays nothing; the other branches still try
				// to load a clip with an empty name.
				if (outCard != null)
				{
					if (outCard.type == CardType.TIAO)
					{
						path = ((outCard.index != 1 && outCard.index != 2 && outCard.index != 4) ? ("g_" + outCard.index + "tiao") : ("g_" + outCard.index + "tiao1"));
					}
					else if (outCard.type == CardType.WAN)
					{
						path = "g_" + outCard.index + "wan1";
					}
					else if (outCard.type == CardType.BING)
					{
						path = ((outCard.index != 1 && outCard.index != 2 && outCard.index != 3 && outCard.index != 4 && outCard.index != 7 && outCard.index != 9) ? ("g_" + outCard.index + "tong") : ("g_" + outCard.index + "tong1"));
					}
					else if (outCard.type == CardType.DONG)
					{
						path = "g_dongfeng1";
					}
					else if (outCard.type == CardType.XI)
					{
						path = "g_xifeng";
					}
					else if (outCard.type == CardType.NAN)
					{
						path = "g_nanfeng1";
					}
					else if (outCard.type == CardType.BEI)
					{
						path = "g_beifeng1";
					}
					else if (outCard.type == CardType.FA)
					{
						path = "g_fa1";
					}
					else if (outCard.type == CardType.BAI)
					{
						path = "g_bai1";
					}
					else if (outCard.type == CardType.ZHONG)
					{
						path = "g_zhong1";
					}
					// Clips are loaded as .ogg from the sounds bundle through BundleManager.
					AudioClip clip = BundleManager.LoadAudioClip(path, ".ogg", "sounds");
					MusicManager.Instance.PlayAudioSource(clip);
					Debuger.Log("这里配女音-----------这个是牌-outCard---------g_1tiao-------");
				}
			}
			else
			{
				if (outCard != null)
				{
					if (outCard.type == CardType.TIAO)
					{
						// Fangyan for other players: TIAO 1 to 4 end in tiao1, so index 3 gives
						// "3tiao1", unlike the Sex 2 set.
						path = ((outCard.index != 1 && outCard.index != 2 && outCard.index != 3 && outCard.index != 4) ? (outCard.index + "tiao") : (outCard.index + "tiao1"));
					}
					else if (outCard.type == CardType.WAN)
					{
						path = outCard.index + "wan1";
					}
					else if (outCard.type == CardType.BING)
					{
						path = ((outCard.index != 1 && outCard.index != 2 && outCard.index != 3 && outCard.index != 4 && outCard.index != 7 && outCard.index != 8 && outCard.index != 9) ? (outCard.index + "tong") : (outCard.index + "tong1"));
					}
					else if (outCard.type == CardType.DONG)
					{
						path = "dongfeng1";
					}
					else if (outCard.type == CardType.XI)
					{
						path = "xifeng";
					}
					else if (outCard.type == CardType.NAN)
					{
						path = "nanfeng";
					}
					else if (outCard.type == CardType.BEI)
					{
						path = "beifeng";
					}
					else if (outCard.type == CardType.FA)
					{
						path = "fa1";
					}
					else if (outCard.type == CardType.BAI)
					{
						path = "bai1";
					}
					else if (outCard.type == CardType.ZHONG)
					{
						path = "zhong1";
					}
				}
				AudioClip clip2 = BundleManager.LoadAudioClip(path, ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(clip2);
			}
		}
		else if (Sex == 2)
		{
			if (outCard != null)
			{
				if (outCard.type == CardType.TIAO)
				{
					path = "g_" + outCard.index + "tiao";
				}
				else if (outCard.type == CardType.WAN)
				{
					path = "g_" + outCard.index + "wan";
				}
				else if (outCard.type == CardType.BING)
				{
					path = "g_" + outCard.index + "tong";
				}
				else if (outCard.type == CardType.DONG)
				{
					path = "g_dongfeng";
				}
				else if (outCard.type == CardType.XI)
				{
					path = "g_xifeng";
				}
				else if (outCard.type == CardType.NAN)
				{
					path = "g_nanfeng";
				}
				else if (outCard.type == CardType.BEI)
				{
					path = "g_beifeng";
				}
				else if (outCard.type == CardType.FA)
				{
					path = "g_fa";
				}
				else if (outCard.type == CardType.BAI)
				{
					path = "g_bai";
				}
				else if (outCard.type == CardType.ZHONG)
				{
					path = "g_zhong";
				}
				AudioClip clip3 = BundleManager.LoadAudioClip(path, ".ogg", "sounds");
				MusicManager.Instance.PlayAudioSource(clip3);
				Debuger.Log("这里配女音-----------这个是牌-outCard---------g_1tiao-------");
			}
		}
		else
		{
			if (outCard != null)
			{
				if (outCard.type == CardType.TIAO)
				{
					path = outCard.index + "tiao";
				}
				else if (outCard.type == CardType.WAN)
				{
					path = outCard.index + "wan";
				}
				else if (outCard.type == CardType.BING)
				{
					path = outCard.index + "tong";
				}
				else if (outCard.type == CardType.DONG)
				{
					path = "dongfeng";
				}
				else if (outCard.type == CardType.XI)
				{
					path = "xifeng";
				}
				else if (outCard.type == CardType.NAN)
				{
					path = "nanfeng";
				}
				else if (outCard.type == CardType.BEI)
				{
					path = "beifeng";
				}
				else if (outCard.type == CardType.FA)
				{
					path = "fa";
				}
				else if (outCard.type == CardType.BAI)
				{
					path = "bai";
				}
				else if (outCard.type == CardType.ZHONG)
				{
					path = "zhong";
				}
			}
			AudioClip clip4 = BundleManager.LoadAudioClip(path, ".ogg", "sounds");
			MusicManager.Instance.PlayAudioSource(clip4);
		}
	}

	/// <summary>
	/// Clears boolMSG_S2C_HandOut one second after each discard message.
	/// </summary>
	public IEnumerator CDSendCard()
	{
		yield return new WaitForSeconds(1f);
		boolMSG_S2C_HandOut = false;
	}

	/// <summary>
	/// Handler for 4354: resets per-game flags, reads the jin and fan cards, seat scores and the
	/// local hand, then opens the table window for roomType and notifies.
	/// </summary>
	private void MSG_S2C_StartGame(int msgID, byte[] buffer)
	{
		IsLastNum = false;
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_StartGame------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int count = User.Local.LocalUserSHRoom.playerList.Count;
		// Cleared here so the previous game's wait hints do not show.
		XianShiTingPasiList.Clear();
		if (jsonData.HasValue("jinCard"))
		{
			JsonData jinCardData = jsonData["jinCard"];
			Card jinCard = new Card(JsonMapper.ToObject(jsonData["jinCard"].ToJson()));
			jinpaiCar = jinCard;
		}
		if (jsonData.HasValue("fanPai"))
		{
			JsonData fanPaiData = jsonData["fanPai"];
			Card fanPaiCard = new Card(JsonMapper.ToObject(jsonData["fanPai"].ToJson()));
			fancard = fanPaiCard;
			Debug.Log("fanPai-----------:" + fancard.type + "," + fancard.index);
		}
		if (jsonData.HasValue("userScores"))
		{
			JsonData userScoresData = jsonData["userScores"];
			Debuger.Log("Currenydata=====================" + userScoresData.ToString());
			JsonData userScores = JsonMapper.ToObject(userScoresData.ToJson());
			List<int> list = new List<int>(userScores.Count);
			for (int i = 0; i < userScores.Count; i++)
			{
				JsonData scoreData = userScores[i];
				if (User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(i) != null)
				{
					User.Local.LocalUserSHRoom.GetPlayerFromTableIndex(i).LoaduserScores((int)scoreData);
				}
			}
		}
		if (User.Local.LocalUserSHRoom.roomType == 0)
		{
			User.Local.LocalUserSHRoom.GetSelfPlayer().Loadhand(jsonData);
		}
		else
		{
			User.Local.LocalUserSHRoom.GetSelfPlayer().LoadhandPuckCard(jsonData);
		}

		// Runs even when fanPai was missing, in which case it passes the earlier fancard or null.
		if (Action_MSG_FanHun != null)
		{
			Action_MSG_FanHun(fancard);
		}
		// The window and room flags below change only when a start subscriber exists. roomType 0
		// only opens its window, 1 and 3 also set flags, 2 only sets isStartGame, and any other
		// value changes nothing.
		if (Action_MSG_S2C_StartGame != null)
		{
			if (User.Local.LocalUserSHRoom.roomType == 0)
			{
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIGameMain);
			}
			else if (User.Local.LocalUserSHRoom.roomType == 1)
			{
				UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIZGameMain);
				User.Local.LocalUserSHRoom.isStartGame = true;
				User.Local.LocalUserSHRoom.IsGameIng = true;
				User.Local.LocalUserSHRoom.state = RoomState.Running.ToString();
			}
			else if (User.Local.LocalUserSHRoom.roomType == 2)
			{
				User.Local.LocalUserSHRoom.isStartGame = true;
			}
			else if (User.Local.LocalUserSHRoom.roomType == 3)
			{

				UIManager.GetInstance().ShowWindow(WindowID.WindowID_UINNGameMain);
				User.Local.LocalUserSHRoom.isStartGame = true;
			}
			Action_MSG_S2C_StartGame();
		}
	}

	/// <summary>
	/// Handler for 4359: reads two seeds and the deal index, stores the banker id, notifies, then
	/// marks the game as started.
	/// </summary>
	private void MSG_S2C_RandomSieve(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RandomSieve------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int seed1 = 0;
		int seed2 = 0;
		int faPaiIndex = 0;
		if (jsonData.HasValue("seed1"))
		{
			seed1 = jsonData.TryGet("seed1", 0);
		}
		if (jsonData.HasValue("seed2"))
		{
			seed2 = jsonData.TryGet("seed2", 0);
		}
		if (jsonData.HasValue("faPaiIndex"))
		{
			faPaiIndex = jsonData.TryGet("faPaiIndex", 0);
		}
		if (jsonData.HasValue("zhuangId"))
		{
			User.Local.LocalUserSHRoom.zhuangId = (string)jsonData["zhuangId"];
		}
		if (Action_MSG_S2C_RandomSieve != null)
		{
			Action_MSG_S2C_RandomSieve(seed1, seed2, faPaiIndex);
		}
		// Set after the callback, so subscribers still see the previous isStartGame value.
		User.Local.LocalUserSHRoom.isStartGame = true;
	}

	/// <summary>
	/// Handler for 4357: only raises IsShowSameIP.
	/// </summary>
	private void MSG_S2C_IpSame(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_IpSame------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		IsShowSameIP = true;
	}

	/// <summary>
	/// Handler for 8708: clears AllOver and loads the whole message into the room before notifying.
	/// </summary>
	private void MSG_S2C_RoomInfo(int msgID, byte[] buffer)
	{
		AllOver = false;
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debug.Log("创建房间成功----" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LocalUserSHRoom.Load(jsonData);
		if (Action_S2C_RoomInfo != null)
		{
			Debug.Log("创建房间成功---21222222222222-");
			Action_S2C_RoomInfo();
		}
	}

	/// <summary>
	/// Handler for 4612: logs only.
	/// </summary>
	private void MSG_S2C_RoomCreate(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_RoomCreate------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
	}

	/// <summary>
	/// Handler for 5122: notifies with receiver, gift and sender, then plays a sound for gift 1, 2
	/// or 3; other ids play nothing.
	/// </summary>
	private void MSG_S2C_GiftGive(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		int giftId = 0;
		if (jsonData.HasValue("gift"))
		{
			giftId = jsonData.TryGet("gift", 0);
		}
		string sendId = string.Empty;
		if (jsonData.HasValue("sendId"))
		{
			sendId = (string)jsonData["sendId"];
		}
		string receiveId = string.Empty;
		if (jsonData.HasValue("receiveId"))
		{
			receiveId = (string)jsonData["receiveId"];
		}
		if (Action_S2C_GiftGive != null)
		{
			Action_S2C_GiftGive(receiveId, giftId, sendId);
		}
		if (giftId == 1)
		{
			MusicManager.Instance.PlaySource("礼物赠花");
		}
		else if (giftId == 2)
		{
			MusicManager.Instance.PlaySource("礼物砸西红柿");
		}
		if (giftId == 3)
		{
			MusicManager.Instance.PlaySource("礼物炸弹");
		}
	}

	/// <summary>
	/// Handler for 5408: loads the other user's data and re-opens the info window, filled with the
	/// local user when the id is the player's own.
	/// </summary>
	private void MSG_S2C_FreindInfo(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_FreindInfo------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.LoadotherUser(jsonData);
		UIManager.GetInstance().HideWindow(WindowID.WindowID_UIUserInformation);
		UseriInformation useriInformation = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIUserInformation) as UseriInformation;
		if (useriInformation != null)
		{
			if (User.Local.otherUser.userId.Equals(User.Local.id))
			{
				useriInformation.SetUser(User.Local);
			}
			else
			{
				useriInformation.SetOtherUser(User.Local.otherUser);
			}
		}
	}

	/// <summary>
	/// Handler for 4614: forwards result only when it is present.
	/// </summary>
	private void MSG_S2C_SubmitAdvice(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_SubmitAdvice------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("result"))
		{
			int adviceResult = jsonData.TryGet("result", -1);
			if (Action_S2C_SubmitAdvice != null)
			{
				Action_S2C_SubmitAdvice(adviceResult);
			}
		}
	}

	/// <summary>
	/// Handler for 8707: appends a mail when the message has one.
	/// </summary>
	private void MSG_S2C_AddMail(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_AddMail------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		Debuger.Log("User.Local.UserMails=====" + User.Local.UserMails.Count);
		if (jsonData.HasValue("mail"))
		{
			JsonData data = JsonMapper.ToObject(jsonData["mail"].ToJson());
			Mail mail = new Mail();
			mail.Load(data);
			User.Local.UserMails.Add(mail);
		}
		Debuger.Log("User.Local.UserMails=====" + User.Local.UserMails.Count);
	}

	/// <summary>
	/// Handler for 8709: appends a notice when present and notifies in every case.
	/// </summary>
	private void MSG_S2C_AddNotice(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_S2C_AddNotice------" + jsonStr);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		Debuger.Log("User.Local.UserNotices=====" + User.Local.UserNotices.Count);
		if (jsonData.HasValue("notice"))
		{
			JsonData data = JsonMapper.ToObject(jsonData["notice"].ToJson());
			Notice notice = new Notice();
			notice.Load(data);
			User.Local.UserNotices.Add(notice);
		}
		if (Action_MSG_S2C_AddNotice != null)
		{
			Action_MSG_S2C_AddNotice();
		}
		Debuger.Log("User.Local.UserNotices=====" + User.Local.UserNotices.Count);
	}

	/// <summary>
	/// Handler for 5124: reloads the local user and wxinfo and always notifies, unlike the login
	/// reply below, which holds back when haveRoom is set.
	/// </summary>
	private void MSG_S2C_UserUpdate(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_C2S_RECV_COMMON-----json=====" + jsonStr);
		if (statusDict.ContainsKey(msgID))
		{
			statusDict[msgID] = E_Status.Success;
		}
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.Load(jsonData);
		if (jsonData.HasValue("wxinfo"))
		{
			JsonData data = JsonMapper.ToObject(jsonData["wxinfo"].ToJson());
			User.wxinfo.Load(data);
		}
		bool haveRoom = false;
		if (jsonData.HasValue("haveRoom"))
		{
			Debuger.Log("是不是有断线重连：haveRoom=====" + haveRoom);
            haveRoom = jsonData.TryGet("haveRoom", false);
            
		}
		if (Action_S2C_UserUpdate != null)
		{
			Action_S2C_UserUpdate();
		}
	}

	/// <summary>
	/// Handler for 4353, the login reply: sends GPS, reloads the local user, logs the voice SDK in
	/// as that user and loads wxinfo. It notifies only when haveRoom is false or missing.
	/// </summary>
	private void MSG_C2S_RECV_COMMON(int msgID, byte[] buffer)
	{
		MSG_S2C_GPS();
		string jsonStr = Encoding.UTF8.GetString(buffer);
		Debuger.Log("MSG_C2S_RECV_COMMON-----json=====" + jsonStr);
		if (statusDict.ContainsKey(msgID))
		{
			statusDict[msgID] = E_Status.Success;
		}
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		User.Local.Load(jsonData);
		// The voice SDK logs in as the game user, so that voice uploads work at the tables.
		YunvaIM.YunVaImSDK.instance.YunVaOnLogin(JsonMapper.ToJson(new { uid = User.Local.id, nickname = User.Local.nickName }), "1", new string[0], 0, resp => Debuger.Log("YunVa login: " + resp.result + " " + resp.msg));
		if (jsonData.HasValue("wxinfo"))
		{
			JsonData data = JsonMapper.ToObject(jsonData["wxinfo"].ToJson());
			User.wxinfo.Load(data);
		}
		bool haveRoom = false;
		if (jsonData.HasValue("haveRoom"))
		{
			haveRoom = jsonData.TryGet("haveRoom", false);
			Debuger.Log("是不是有断线重连：haveRoom=====" + haveRoom);
		}
		// With haveRoom true the login action stays silent, so code waiting on it will not run for
		// that reply.
		if (!haveRoom)
		{
			Debuger.Log("22222是不是有断线重连：haveRoom=====" + haveRoom);
			if (Action_MSG_C2S_RECV_COMMON != null)
			{
				Debuger.Log("Action_MSG_C2S_RECV_COMMON-----------------------");
				Action_MSG_C2S_RECV_COMMON();
			}
		}
	}

	/// <summary>
	/// Handler for 4356: shows the server's msg in a toast, empty when missing; both branches show
	/// the same toast.
	/// </summary>
	private void MSG_S2C_ErrorMsg(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		Debuger.Log("MSG_S2C_ErrorMsg-----json=====" + jsonStr);
		string errorMsg = string.Empty;
		if (jsonData.HasValue("msg"))
		{
			errorMsg = (string)jsonData["msg"];
		}
		if (errorMsg.Contains("IP相同，请保持警惕！"))
		{
			Debuger.LogError("IP相同，请保持警惕！");
			UIToast.Instance.SetText(errorMsg + string.Empty, 3);
		}
		else
		{
			UIToast.Instance.SetText(errorMsg + string.Empty, 3);
		}
	}

	/// <summary>
	/// Handler for 4871: type 0 replaces the global ranking and type 1 the friend ranking; the
	/// action runs for any message.
	/// </summary>
	private void MSG_S2C_Leaderboards(int msgID, byte[] buffer)
	{
		string jsonStr = Encoding.UTF8.GetString(buffer);
		if (statusDict.ContainsKey(msgID))
		{
			statusDict[msgID] = E_Status.Success;
		}
		JsonData jsonData = JsonMapper.ToObject(jsonStr);
		if (jsonData.HasValue("type"))
		{
			int rankType = jsonData.TryGet("type", -1);
			Debuger.Log("排行榜类型m_type======" + rankType);
			if (rankType == 0)
			{
				if (jsonData.HasValue("ranks"))
				{
					JsonData ranksData = jsonData["ranks"];
					JsonData ranks = JsonMapper.ToObject(ranksData.ToJson());
					List<RankingListItem> rankingList = new List<RankingListItem>(ranks.Count);
					for (int i = 0; i < ranks.Count; i++)
					{
						JsonData rankData = ranks[i];
						RankingListItem rankingListItem = new RankingListItem();
						rankingListItem.Load(rankData);
						rankingList.Add(rankingListItem);
					}
					User.Local.RankingListes = rankingList;
					Debuger.Log("排行榜数量mUserNotices==================" + rankingList.Count);
				}
			}
			else if (rankType == 1 && jsonData.HasValue("ranks"))
			{
				JsonData friendRanksData = jsonData["ranks"];
				JsonData friendRanks = JsonMapper.ToObject(friendRanksData.ToJson());
				List<RankingListItem> friendRankingList = new List<RankingListItem>(friendRanks.Count);
				for (int j = 0; j < friendRanks.Count; j++)
				{
					JsonData friendRankData = friendRanks[j];
					RankingListItem friendRankingListItem = new RankingListItem();
					friendRankingListItem.Load(friendRankData);
					friendRankingList.Add(friendRankingListItem);
				}
				User.Local.FriendRankingListes = friendRankingList;
			}
		}
		if (Action_MSG_S2C_Leaderboards != null)
		{
			Action_MSG_S2C_Leaderboards();
		}
		Debuger.Log("MSG_S2C_Leaderboards-----json=====" + jsonStr);
	}

	/// <summary>
	/// Login payload: the two wechat strings, mvcode and logintype under command 257.
	/// </summary>
	public static object Prepare(short commandName, string param1, string param2, int mvcode, int logintype)
	{
		return new
		{
			command = commandName,
			wechat = param1,
			wechat2 = param2,
			mvcode = mvcode,
			logintype = logintype
		};
	}

	/// <summary>
	/// Sends the login request; the reply arrives as 4353 and is handled by MSG_C2S_RECV_COMMON.
	/// </summary>
	public void MSG_C2S_C2S_Login(string wechat = "", string wechat2 = "", int mvcode = 0, int logintype = 0)
	{
		Debuger.Log("mvcode====" + mvcode + "     logintype====" + logintype);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(Prepare(257, wechat, wechat2, mvcode, logintype)));
		Debuger.Log("MSG_C2S_C2S_Login");
	}

	/// <summary>
	/// Sends command 1025 with the enum's integer value as giftId.
	/// </summary>
	public void MSG_C2S_GiftBuy(E_UserStorage e_UserStorage)
	{
		Debuger.Log("MSG_C2S_GiftBuy   e_UserStorage===" + e_UserStorage);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_GiftBuyPrepare(1025, (int)e_UserStorage)));
	}

	public static object C2S_GiftBuyPrepare(short commandName, int param1)
	{
		return new
		{
			command = commandName,
			giftId = param1
		};
	}

	/// <summary>
	/// Sends command 4114 with no fields; Choujiang sends the same command.
	/// </summary>
	public static void MSG_C2S_zhuanPan()
	{
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(MSG_C2S_zhuanPan_STATIC(4114)));
	}

	public static object MSG_C2S_zhuanPan_STATIC(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 4116 with no fields.
	/// </summary>
	public static void MSG_C2S_jiangPin()
	{
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(MSG_C2S_jiangPin_STATIC(4116)));
	}

	public static object MSG_C2S_jiangPin_STATIC(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 775 with type and the start and end positions of the requested range.
	/// </summary>
	public void MSG_C2S_Leaderboards(int type, int mstart = 0, int mend = 0)
	{
		Debuger.Log("MSG_C2S_Leaderboards");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_C2S_Leaderboards(775, type, mstart, mend)));
	}

	public static object C2S_C2S_Leaderboards(short commandName, int param1, int mstart = 0, int mend = 0)
	{
		return new
		{
			command = commandName,
			type = param1,
			start = mstart,
			end = mend
		};
	}

	/// <summary>
	/// Sends command 8708 with the mail id.
	/// </summary>
	public void MSG_C2S_RemoveMail(string e_UserStorage)
	{
		Debuger.Log("MSG_C2S_RemoveMail");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RemoveMail(8708, e_UserStorage)));
	}

	public static object C2S_RemoveMail(short commandName, string param1)
	{
		return new
		{
			command = commandName,
			mailId = param1
		};
	}

	/// <summary>
	/// Sends command 1559 with content and phone.
	/// </summary>
	public void MSG_C2S_Feedback(string e_UserStorage, string dianhua)
	{
		Debuger.Log("MSG_C2S_SubmitAdvice");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Feedback(1559, e_UserStorage, dianhua)));
	}

	public static object C2S_Feedback(short commandName, string param1, string dianhua)
	{
		return new
		{
			command = commandName,
			content = param1,
			phone = dianhua
		};
	}

	/// <summary>
	/// Sends command 1312 with the friend id.
	/// </summary>
	public void MSG_C2S_FreindInfo(string e_UserStorage)
	{
		Debuger.Log("MSG_C2S_FreindInfo");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_FreindInfo(1312, e_UserStorage)));
	}

	public static object C2S_FreindInfo(short commandName, string param1)
	{
		return new
		{
			command = commandName,
			friendId = param1
		};
	}

	/// <summary>
	/// Sends command 1026 with target uid and gift id.
	/// </summary>
	public void MSG_C2S_GiftGive(string uid, int liwuid)
	{
		Debuger.Log("C2S_GiftGive");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_GiftGive(1026, uid, liwuid)));
	}

	public static object C2S_GiftGive(short commandName, string param1, int liwuid)
	{
		return new
		{
			command = commandName,
			toUid = param1,
			giftId = liwuid
		};
	}

	/// <summary>
	/// Drops the local room and clears user state before asking for a room. daikai 0 sends command
	/// 516, and any other value 520.
	/// </summary>
	public void ChangJianWayZhuoMaZi(int type, int jushu, int mazi, int daikai = 0)
	{
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		if (daikai == 0)
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayZhuoMaZiFanhui(516, type, jushu, mazi)));
		}
		else
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayZhuoMaZiFanhui(520, type, jushu, mazi)));
		}
	}

	/// <summary>
	/// The third value goes out under the field name wafa.
	/// </summary>
	public static object ChangJianWayZhuoMaZiFanhui(short commandName, int type, int jushu, int wafa)
	{
		return new
		{
			command = commandName,
			type = type,
			jushu = jushu,
			wafa = wafa
		};
	}

	/// <summary>
	/// Same room reset and 516/520 choice as above, with the zjh rule fields.
	/// </summary>
	public void ChangJianWayzhajinhua(int type, int jushu, int wafa, int baozi, int bipaibei, int bukejian, int gongshou, int maxlunum, int bipai, int men, int daikai = 0)
	{
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		if (daikai == 0)
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayjinhuaFanhui(516, type, jushu, wafa, baozi, bipaibei, bukejian, gongshou, maxlunum, bipai, men)));
		}
		else
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayjinhuaFanhui(520, type, jushu, wafa, baozi, bipaibei, bukejian, gongshou, maxlunum, bipai, men)));
		}
	}

	public static object ChangJianWayjinhuaFanhui(short commandName, int type, int jushu, int wafa, int baozi, int bipaibei, int bukejian, int gongshou, int maxlunum, int bipai, int men)
	{
		return new
		{
			command = commandName,
			type = type,
			jushu = jushu,
			wafa = wafa,
			baozi = baozi,
			bipaibei = bipaibei,
			bukejian = bukejian,
			gongshou = gongshou,
			maxlunum = maxlunum,
			bipai = bipai,
			men = men
		};
	}

	/// <summary>
	/// Same pattern; renshu is sent under the field name type.
	/// </summary>
	public void ChangJianMaJiang(int renshu, int jushu, int fufei, int hupai, int chipai, int hunpai, int fangzuobi, int bao3jia, int daikai = 0)
	{
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		if (daikai == 0)
		{
			Debug.Log("================================cjia");
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianMaJiangFanhui(516, renshu, jushu, fufei, hupai, chipai, hunpai, fangzuobi, bao3jia)));
		}
		else
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianMaJiangFanhui(520, renshu, jushu, fufei, hupai, chipai, hunpai, fangzuobi, bao3jia)));
		}
	}

	private object ChangJianMaJiangFanhui(short commandName, int renshu, int jushu, int fufei, int hupai, int chipai, int hunpai, int fangzuobi, int Bao3jia, int daikai = 0)
	{
		return new
		{
			command = commandName,
			type = renshu,
			jushu = jushu,
			fufei = fufei,
			hupai = hupai,
			chipai = chipai,
			hunpai = hunpai,
			fangzuobi = fangzuobi,
			Bao3jia = Bao3jia
		};
	}

	public void Choujiang()
	{
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChoujiangFanhui(4114)));
	}

	private object ChoujiangFanhui(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Drops the local room state, then sends command 4112 with the id of the player to kick.
	/// </summary>
	public void TiRenWay(string tirenID)
	{
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(TiRenFanHui(4112, tirenID)));
	}

	private object TiRenFanHui(short commandName, string tirenID)
	{
		return new
		{
			command = commandName,
			id = tirenID
		};
	}

	/// <summary>
	/// Same room reset and 516/520 choice, with mahjong rule flags.
	/// </summary>
	public void ChangJianWayMaJiang(int type, int iszmo, int isgsg, int ishz, int yu, int usernum, int jushu, int isgen, int havefeng, int daikai = 0)
	{
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		if (daikai == 0)
		{
			Debug.Log("================================cjia");
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayMaJiangFanhui(516, type, iszmo, isgsg, ishz, yu, usernum, jushu, isgen, havefeng)));
		}
		else
		{
			MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(ChangJianWayMaJiangFanhui(520, type, iszmo, isgsg, ishz, yu, usernum, jushu, isgen, havefeng)));
		}
	}

	public static object ChangJianWayMaJiangFanhui(short commandName, int type, int iszmo, int isgsg, int ishz, int yu, int usernum, int jushu, int isgen, int havefeng)
	{
		return new
		{
			command = commandName,
			type = type,
			iszmo = iszmo,
			isgsg = isgsg,
			ishz = ishz,
			yu = yu,
			usernum = usernum,
			jushu = jushu,
			isgen = isgen,
			havefeng = havefeng
		};
	}

	/// <summary>
	/// Always sends command 516; the logged values are the same arguments forwarded to
	/// C2S_RoomCreateHuaShui.
	/// </summary>
	public void MSG_C2S_RoomCreateHuaShui(int mroomMode, int mhaveFeng, int mdi = 0, int mhua = 0, int betLimit = 0, int mmenNum = 0, int muserNum = 0, int mtype = 0, int mnnType = 0, int mbeiTop = 0)
	{
		Debuger.Log("mroomMode===" + mroomMode + "  mhaveFeng===" + mhaveFeng + "  mdi===" + mdi + "  mhua===" + mhua + "  mmenNum===" + mmenNum + "  muserNum===" + muserNum + "  mtype===" + mtype + "  mnnType===" + mnnType + "  mbeiTop===" + mbeiTop);
		Debuger.Log("C2S_RoomCreateHuaShui");
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RoomCreateHuaShui(516, mtype, mroomMode, mhaveFeng, mdi, mhua, betLimit, mmenNum, muserNum, mnnType, mbeiTop)));
	}

	public static object C2S_RoomCreateHuaShui(short commandName, int mtype, int mroomMode, int mhaveFeng, int mdi = 0, int mhua = 0, int mbetLimit = 0, int mmenNum = 0, int muserNum = 0, int mnnType = 0, int mbeiTop = 0)
	{
		return new
		{
			command = commandName,
			type = mtype,
			roomMode = mroomMode,
			haveFeng = mhaveFeng,
			mdi = mdi,
			mhua = mhua,
			betLimit = mbetLimit,
			menNum = mmenNum,
			userNum = muserNum,
			nnType = mnnType,
			beiTop = mbeiTop
		};
	}

	/// <summary>
	/// Always creates type 2 with command 516; mheZhuang goes out as ZhuangSequence.
	/// </summary>
	public void MSG_C2S_RoomCreateTuiGangGang(int mroomMode = 0, int mbetLimit = 0, string mheZhuang = "12345")
	{
		Debuger.Log("C2S_RoomCreateTuiGangGang");
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RoomCreateTuiGangGang(516, 2, mroomMode, mbetLimit, mheZhuang)));
	}

	public static object C2S_RoomCreateTuiGangGang(short commandName, int mtype = 2, int mroomMode = 0, int mbetLimit = 0, string mheZhuang = "12345")
	{
		return new
		{
			command = commandName,
			type = mtype,
			roomMode = mroomMode,
			betLimit = mbetLimit,
			ZhuangSequence = mheZhuang
		};
	}

	/// <summary>
	/// Clears the local room, then sends command 259 with room id and room type.
	/// </summary>
	public void MSG_C2S_RoomJoin(int roomId = 0, int roomType = 1)
	{
		Debuger.Log("C2S_RoomJoin  roomId==" + roomId + "   roomType===" + roomType);
		User.Local.LocalUserSHRoom = null;
		User.Local.Clean();
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RoomJoin(259, roomId, roomType)));
	}

	public static object C2S_RoomJoin(short commandName, int mroomId = 0, int mroomType = 1)
	{
		return new
		{
			command = commandName,
			roomId = mroomId,
			roomType = mroomType
		};
	}

	/// <summary>
	/// Sends command 774 with no fields.
	/// </summary>
	public void MSG_C2S_Ready()
	{
		Debuger.Log("C2S_Ready");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Ready(774)));
	}

	public static object C2S_Ready(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends a local discard only while isSelfTurn is true, starts the client-side discard display,
	/// clears the wait hints and ends the turn, so a second tap before the flag is set again is
	/// ignored.
	/// </summary>
	public void MSG_C2S_HandOutCard(Card caid, bool ting = false)
	{
		Debuger.LogError("MSG_C2S_HandOutCard mtype====" + caid.type + "    mindex===" + caid.index + "isSelfTurn==="+ isSelfTurn);
		Debuger.Log("MSG_S2C_HandOuttimes------" + DateTime.Now.ToString());
		if (!isSelfTurn)
		{
			return;
		}
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_HandOut(513, caid.type, caid.index, ting)));
		StartCoroutine(UpdateCard.instance.ShowBottomClientOutCard(caid));
		XianShiTingPasiList.Clear();
        isSelfTurn = false;
    }
    
	/// <summary>
	/// Sends command 513 without the isSelfTurn gate or the display and state changes done by
	/// MSG_C2S_HandOutCard.
	/// </summary>
	public void MSG_C2S_HandOut(int mtype, int mindex)
	{
		Debuger.LogError("MSG_C2S_HandOut mtype====" + mtype + "    mindex" + mindex);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_HandOut(513, mtype, mindex)));
	}

	public static object C2S_HandOut(short commandName, int mtype, int mindex, bool mting = false)
	{
		return new
		{
			command = commandName,
			type = mtype,
			index = mindex,
			ting = mting
		};
	}

	/// <summary>
	/// Sends a skill as command 777 with chiIndex. Example: after an event with isCanHu, HuK goes
	/// out as "Hu"; after one with only canGang, GangK goes out as "AnGang".
	/// </summary>
	public void MSG_C2S_DoSkill(DoSkillType mtype, int mchiIndex = 0)
    {

        // The Peng button (PengK) is sent as Peng. GangK and HuK are replaced by the concrete skill
        // stored by MSG_S2C_PlayerEvent. Any type not listed here is sent as Guo.
        if (mtype == DoSkillType.PengK)
        {
            mtype = DoSkillType.Peng;
        }
        else if (mtype == DoSkillType.GangK)
        {
            mtype = M_GangK;
        }
        else if (mtype == DoSkillType.HuK)
        {
            mtype = M_HuK;
        }
        else if (mtype == DoSkillType.Chi)
        {
            mtype = DoSkillType.Chi;
        }
        else if (mtype == DoSkillType.Dan)
        {
            mtype = DoSkillType.Dan;
        }
        else if (mtype == DoSkillType.Ting)
        {
            mtype = DoSkillType.Ting;
        }
        else
        {
            mtype = DoSkillType.Guo;
        }
        Debuger.Log("C2S_DoSkill玩家发送事件：========" + mtype);
        MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_DoSkill(777, mtype.ToString(), mchiIndex)));
        // Passing (Guo) keeps isSelfTurn; any real skill ends the local turn.
        if (mtype != DoSkillType.Guo)
        {
            isSelfTurn = false;
        }
    }

	public static object C2S_DoSkill(short commandName, string mtype, int mchiIndex = 0)
	{
		return new
		{
			command = commandName,
			type = mtype,
			chiIndex = mchiIndex
		};
	}

	/// <summary>
	/// Sends command 770 with no fields.
	/// </summary>
	public void MSG_C2S_RoomDisbandRequest()
	{
		Debuger.Log("C2S_RoomDisbandRequest");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RoomDisbandRequest(770)));
	}

	public static object C2S_RoomDisbandRequest(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 772 with the reply value.
	/// </summary>
	public void MSG_C2S_RoomDisbandReply(int reply)
	{
		Debuger.Log("C2S_RoomDisbandReply");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_RoomDisbandReply(772, reply)));
	}

	public static object C2S_RoomDisbandReply(short commandName, int mreply)
	{
		return new
		{
			command = commandName,
			reply = mreply
		};
	}

	/// <summary>
	/// The replay code last asked for: the replay window shares it (ShareManager.ShareHuiFang).
	/// </summary>
	public string PlayBackId;

	/// <summary>
	/// Remembers the id before sending command 808, so the share code matches the last replay
	/// requested.
	/// </summary>
	public void MSG_C2S_SHRoomPlayBack(string id, int type)
	{
		PlayBackId = id;
		Debuger.Log("C2S_SHRoomPlayBack根据id获取回放id==" + id + "    type=====" + type);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_SHRoomPlayBack(808, id, type)));
	}

	public static object C2S_SHRoomPlayBack(short commandName, string id, int type)
	{
		return new
		{
			command = commandName,
			playbackid = id,
			type = type
		};
	}

	/// <summary>
	/// Sends text chat as command 519, type 0, at most once per second: a second call within a
	/// second is dropped. It also closes the chat window.
	/// </summary>
	public void MSG_C2S_ChatString(string mdatatype)
	{
		if (isNoChatString)
		{
			return;
		}
		Debuger.Log("MSG_C2S_ChatString");
		isNoChatString = true;
		StartCoroutine("IEnumeratorChatSpriteString");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_ChatString(519, 0, mdatatype)));
        UIManager.GetInstance().HideWindow(WindowID.WindowID_UILiaotian);
	}

	/// <summary>
	/// Clears the chat throttle one second after it starts; AddLiantainjilu restarts it for preset
	/// voice lines.
	/// </summary>
	private IEnumerator IEnumeratorChatSpriteString()
	{
		yield return new WaitForSeconds(1f);
		isNoChatString = false;
	}

	public static object C2S_ChatString(short commandName, int mtype, string mdatatype)
	{
		return new
		{
			command = commandName,
			type = mtype,
			datatype = mdatatype
		};
	}

	/// <summary>
	/// Sends voice chat as command 519, type 1, with no throttle.
	/// </summary>
	public void MSG_C2S_ChatVoice(string mdatatype)
	{
		Debuger.Log("MSG_C2S_ChatVoice");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_ChatVoice(519, 1, mdatatype)));
	}

	public static object C2S_ChatVoice(short commandName, int mtype, string mdatatype)
	{
		return new
		{
			command = commandName,
			type = mtype,
			datatype = mdatatype
		};
	}

	/// <summary>
	/// Sends command 773 with no fields.
	/// </summary>
	public void MSG_C2S_StartTgg()
	{
		Debuger.Log("C2S_StartTgg");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_StartTgg(773)));
	}

	public static object C2S_StartTgg(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 791 with the bet slot index and amount.
	/// </summary>
	public void MSG_C2S_Bet(int mindex, int mbet)
	{
		Debuger.Log("C2S_Bet");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Bet(791, mindex, mbet)));
	}

	public static object C2S_Bet(short commandName, int mindex, int mbet)
	{
		return new
		{
			command = commandName,
			index = mindex,
			bet = mbet
		};
	}

	/// <summary>
	/// Sends command 806.
	/// </summary>
	public void MSG_C2S_TggRank()
	{
		Debuger.Log("C2S_TggRank");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_TggRank(806)));
	}

	public static object C2S_TggRank(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 819.
	/// </summary>
	public void MSG_C2S_DayReward()
	{
		Debuger.Log("C2S_DayReward");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_DayReward(819)));
	}

	public static object C2S_DayReward(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 820; the reply handler MSG_S2C_LeaveRoom opens the main menu.
	/// </summary>
	public void MSG_C2S_LeaveRoom()
	{
		Debuger.Log("C2S_LeaveRoom");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_LeaveRoom(820)));
	}

	public static object C2S_LeaveRoom(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sent from OnConnect after each successful connect; command 1556.
	/// </summary>
	public void MSG_C2S_Type_Request()
	{
		Debuger.Log("C2S_Type_Request");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Type_Request(1556)));
	}

	public static object C2S_Type_Request(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 1558 with the share type, the value that MSG_S2C_Share_Reward reads back as
	/// type.
	/// </summary>
	public void MSG_C2S_Share_Reward(int mtype = 0)
	{
		Debuger.Log("C2S_Share_Reward");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Share_Reward(1558, mtype)));
	}

	public static object C2S_Share_Reward(short commandName, int mtype = 0)
	{
		return new
		{
			command = commandName,
			type = mtype
		};
	}

	/// <summary>
	/// Sends command 822.
	/// </summary>
	public void MSG_C2S_WarnPrompt()
	{
		Debuger.Log("C2S_WarnPrompt");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_WarnPrompt(822)));
	}

	public static object C2S_WarnPrompt(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 1557.
	/// </summary>
	public void MSG_C2S_Rank()
	{
		Debuger.Log("C2S_Rank······");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Rank(1557)));
	}

	public static object C2S_Rank(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 1560 with the multiplier under the field name score.
	/// </summary>
	public void MSG_C2S_JiaBei(int Bei)
	{
		Debuger.Log("MSG_C2S_JiaBei玩家发送加倍消息：========" + Bei);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_JiaBei(1560, Bei)));
	}

	public static object C2S_JiaBei(short commandName, int Bei)
	{
		return new
		{
			command = commandName,
			score = Bei
		};
	}

    /// <summary>
    /// The wrappers below fix the zjh skill type; only compare and raise take a value, and the rest
    /// send 0.
    /// </summary>
    public void MSG_C2S_ZjhSkillRengPai()
    {
        MSG_C2S_ZjhSkill(DoSkillType.RengPai);
    }

    public void MSG_C2S_ZjhSkillBiPai(int value)
    {
        MSG_C2S_ZjhSkill(DoSkillType.BiPai, value);
    }

    public void MSG_C2S_ZjhSkillKanPai()
    {
        MSG_C2S_ZjhSkill(DoSkillType.KanPai);
    }

    public void MSG_C2S_ZjhSkillGenZhu()
    {
        MSG_C2S_ZjhSkill(DoSkillType.GenZhu);
    }

    public void MSG_C2S_ZjhSkillJiaZhu(int value)
    {
        MSG_C2S_ZjhSkill(DoSkillType.JiaZhu, value);
    }

    /// <summary>
    /// Sends command 1569 with the enum name as type.
    /// </summary>
    public void MSG_C2S_ZjhSkill(DoSkillType doSkillType, int value = 0)
	{
		Debuger.Log("C2S_ZjhSkill========" + value);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_ZjhSkill(1569, doSkillType.ToString(), value)));
	}

	public static object C2S_ZjhSkill(short commandName, string doSkillType, int mvalue)
	{
		return new
		{
			command = commandName,
			type = doSkillType,
			value = mvalue
		};
	}

	/// <summary>
	/// Sends command 521 with name, id card and phone.
	/// </summary>
	public void MSG_C2S_Real_Auth(string name, string id,string TelephoneNum)
	{
		Debuger.Log("MSG_C2S_Real_Auth=======name=" + name + "   id==== " + id);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Real_Auth(521, name, id, TelephoneNum)));
	}

	public static object C2S_Real_Auth(short commandName, string mname, string id, string TelephoneNum)
	{
		return new
		{
			command = commandName,
			trueName = mname,
			idcard = id,
			phone = TelephoneNum
		};
	}

	/// <summary>
	/// Sends command 1793 with the bid value.
	/// </summary>
	public void MSG_C2S_DdzQiangDizhu(int mqiang)
	{
		Debuger.Log("我自己的桌面id====" + User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex);
		Debuger.Log("MSG_C2S_DdzQiangDizhu =======mqiang=" + mqiang);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_DdzQiangDizhu(1793, mqiang)));
	}

	public static object C2S_DdzQiangDizhu(short commandName, int mqiang)
	{
		return new
		{
			command = commandName,
			qiang = mqiang
		};
	}

	/// <summary>
	/// Sends command 1812 with the chosen score.
	/// </summary>
	public void MSG_C2S_Niu_Bet(int mscore)
	{
		Debuger.Log("MSG_C2S_DdzQiangDizhu =======mscore =" + mscore);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Niu_Bet(1812, mscore)));
	}

	public static object C2S_Niu_Bet(short commandName, int mscore)
	{
		return new
		{
			command = commandName,
			score = mscore
		};
	}

	/// <summary>
	/// Sends command 1814.
	/// </summary>
	public void MSG_C2S_ShowNiu()
	{
		Debuger.Log("MSG_C2S_DdzQiangDizhu-------------------------- ");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_ShowNiu(1814)));
	}

	public static object C2S_ShowNiu(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 1795; the default empty outCards string is sent as is.
	/// </summary>
	public void MSG_C2S_DdzHandOut(string moutCards = "")
	{
		Debuger.Log("C2S_DdzHandOut-------moutCards==" + moutCards);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_DdzHandOut(1795, moutCards)));
	}

	public static object C2S_DdzHandOut(short commandName, string moutCards)
	{
		return new
		{
			command = commandName,
			outCards = moutCards
		};
	}

	/// <summary>
	/// Sends command 2308.
	/// </summary>
	public void C2S_Match_List()
	{
		Debuger.Log("C2S_Match_List -------");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Match_List(2308)));
	}

	public static object C2S_Match_List(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 2305 with the match id.
	/// </summary>
	public void MSG_C2S_Join_Match(int matchId = 0)
	{
		Debuger.Log("C2S_Join_Match-------matchId==" + matchId);
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Join_Match(2305, matchId)));
	}

	public static object C2S_Join_Match(short commandName, int mmatchId)
	{
		return new
		{
			command = commandName,
			matchId = mmatchId
		};
	}

	/// <summary>
	/// Sends command 2322.
	/// </summary>
	public void MSG_C2S_Match_Leave()
	{
		Debuger.Log("C2S_Match_Leave-------");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Match_Leave(2322)));
	}

	public static object C2S_Match_Leave(short commandName)
	{
		return new
		{
			command = commandName
		};
	}

	/// <summary>
	/// Sends command 2324.
	/// </summary>
	public void MSG_C2S_Match_GiveUp()
	{
		Debuger.Log("C2S_Match_GiveUp-------");
		MMOGameSocket.Instance.SendMessageString(JsonMapper.ToJson(C2S_Match_GiveUp(2324)));
	}

	public static object C2S_Match_GiveUp(short commandName)
	{
		return new
		{
			command = commandName
		};
	}
}
