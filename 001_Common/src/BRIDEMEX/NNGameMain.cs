/*
 * Drives the table window for rooms whose roomType is 3. InitWindowOnAwake subscribes to
 * MessageManager server events, and DestroyWindow removes the same subscriptions. In between, the
 * handlers update five seat views, several button panels and the shared card-and-chip view held in
 * updateCard. Seats are rotated around the local player, so slot 0 shows PlayerSelf and slot k
 * shows table index (self + k) % 5; GetAreoIndexByTableIndex and GetTableIndexByAreoIndex convert
 * between slots and table indexes. A round moves through Qiangzhuang, betting, picking three cards
 * whose values are summed, then a timed reveal with a chip animation, while TimeCountDown and the
 * shared IsStop flag hand the on-screen timer from phase to phase. Voice chat records, uploads,
 * downloads and plays clips through the YunvaIM SDK.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using GameUtility = TinyFrameWork.GameUtility;
using UIManager = TinyFrameWork.UIManager;
using System;
using TinyFrameWork;
using UnityEngine;
using YunvaIM;

namespace BRIDEMEX
{
    /// <summary>
    /// A UIBaseWindow that publishes itself in the static instance field when it awakes;
    /// MSG_S2C_RoomDisband and Action_MSG_S2C_StartGame reach it through that field as well as
    /// through this.
    /// </summary>
    public class NNGameMain : UIBaseWindow
    {
        /// <summary>
        /// Static, so it outlives any single window: set to true when an NN_ALL_END or ZjhAllOver
        /// message arrives for a roomType 3 room, and set back to false by
        /// Action_MSG_S2C_StartGame.
        /// </summary>
        public static bool ISAlreadyComeAllOver = false;



        /// <summary>
        /// When true, ShowWhosTurn starts Later_MSG_C2S_ZjhSkillGenZhu on every local turn, which
        /// sends a GenZhu one second later without a click. The Gendaodi button toggles it,
        /// GendaodiSelect mirrors it, and Action_MSG_S2C_ZjhEnd clears it through
        /// SetGendaoDi(false).
        /// </summary>
        public bool IsGenDaoDi = false;
        /// <summary>
        /// 我的自己的方向 0左手 1右手
        /// </summary>
        public int MyDirection = 0;

        public UILabel JuNum;

        /// <summary>
        /// Assigned in InitWindowOnAwake and null until then; it is never cleared, so it keeps
        /// pointing at the last window that woke.
        /// </summary>
        public static NNGameMain instance;

        public UnityEngine.Vector3[] AreoPositionsNN2 = new UnityEngine.Vector3[] {
            new UnityEngine.Vector3 (-838, -390, 0),
            new UnityEngine.Vector3 (-829, 128, 0),
            new UnityEngine.Vector3 (-422, 346, 0),
            new UnityEngine.Vector3 (482, 346, 0),
            new UnityEngine.Vector3 (827, 56, 0),
            new UnityEngine.Vector3 (15, -187, 0)
        };

        public UIButton  ReadySPrite;

        public UIButton RolesSprite;
        public UIButton shezhiSprite;
        public UIButton DelSprite;
        public UIButton ButtonJieSanFangJian;
        public UIButton ShareSprite;

        public UILabel TimeLabel;
        public UILabel RoomNumLabel;
        public UILabel RoomInfoLabel;
        public UILabel GenzhuCiLabel;
        public UILabel ZongxiazhuLabel;

        public UISprite Wifi;
        public UISprite Bat;

        public UISprite GendaodiSelect;
        public UIButton Zhunbei;

        /// <summary>
        /// 更新卡牌
        /// </summary>
        private NNUpdateCard updateCard;

        /// <summary>
        /// The inspector value is replaced in InitWindowOnAwake by a deep search for a child named
        /// NormalGame.
        /// </summary>
        public Transform NormalGameTran;

        /// <summary>
        /// 当前房间信息
        /// </summary>
        public SHRoom Room;

        /// <summary>
        /// Seat views in screen order. user0Sprite always shows the local player, and userNSprite
        /// shows the player at table index (self + N) % 5, as bound by LoadPlayerData.
        /// </summary>
        public LoadPlayer_niuniu user0Sprite;
        public LoadPlayer_niuniu user1Sprite;
        public LoadPlayer_niuniu user2Sprite;
        public LoadPlayer_niuniu user3Sprite;
        public LoadPlayer_niuniu user4Sprite;


        /// <summary>
        /// 玩家自己
        /// </summary>
        public Player PlayerSelf;
        /// <summary>
        /// 0号玩家
        /// </summary>
        public Player Player0;
        /// <summary>
        /// 1号玩家
        /// </summary>
        public Player Player1;
        /// <summary>
        /// 2号玩家
        /// </summary>
        public Player Player2;
        /// <summary>
        /// 3号玩家
        /// </summary>
        public Player Player3;
        /// <summary>
        /// 4号玩家
        /// </summary>
        public Player Player4;
        /// <summary>
        ///  "1号语音按键"  
        /// </summary>
        public UIButton yuyinButton;
        /// <summary>
        ///  2号文字聊天按键
        /// </summary>
        public UIButton wenziButton;
        /// <summary>
        /// 语音播放按钮
        /// </summary>
        public UIButton UILuYinBoFangBut;


        public UIButton Gendaodi;
        public UIButton Qipai;
        public UIButton Bipai;
        public UIButton Kanpai;
        public UIButton Genzhu;
        public UIButton Jiazhu;

        /// <summary>
        /// Target markers used to pick an opponent in Bipai, indexed by seat slot. ShowBiPaiAreo
        /// turns one on and SetBiPaiAreoDisable turns every one off.
        /// </summary>
        public UISprite[] BiPaiAreo;

        /// <summary>
        /// Phase panels. InitData hides all four of them, and the server handlers open the one that
        /// fits the current phase.
        /// </summary>
        public Transform QiangzhuangButtonAreo;
        public Transform XiazhuiButtonAreo;

        public Transform XuanniuButtonAreo;

        public Transform KanPaiQiangzhuangButtonAreo;

        public UIButton qzqiangzhuang;
        public UIButton qzbuqiang;


        public UIButton xiazhubei1;
        public UIButton xiazhubei2;
        public UIButton xiazhubei3;
        public UIButton xiazhubei4;
        public UIButton xiazhubei5;


        public UIButton Meiniu;
        public UIButton Youniu;

        public UIButton kanpaibuqiang;
        public UIButton kanpaibei1;
        public UIButton kanpaibei2;
        public UIButton kanpaibei3;
        public UIButton kanpaibei4;



        public UILabel SelectNumLabel1;

        public UILabel SelectNumLabel2;

        public UILabel SelectNumLabel3;

        public UILabel SelectNumLabel4;

        /// <summary>
        /// The three picked-card slots. A slot whose CardID is -1 is empty and receives the next
        /// picked card in SetSeletNiuNiuNum.
        /// </summary>
        public List<ShowLabelNum> LabelNumList;



        public GameObject	        Daojishi;            // 倒计时
        /// <summary>
        /// Digit written by TimeCountDown each second; ToastLabel holds the prompt shown beside it.
        /// </summary>
        public UILabel		        LastTimeLabel;
        public UILabel		        ToastLabel; 

        /// <summary>
        /// Shared stop flag for TimeCountDown. A phase handler sets it to true before starting a
        /// new countdown, so a countdown still looping exits at its next tick. The new countdown
        /// then clears it after its first one-second wait.
        /// </summary>
        public bool IsStop = false;

        /// <summary>
        /// 倒计时数字
        /// </summary>
        private int TimeLast = 10;

        /// <summary>
        /// Reset to 0 through NNGameMain.instance whenever a game starts.
        /// </summary>
        public int SelectCardNum = 0;
        /// <summary>
        /// 比牌
        /// </summary>
        private UIBipai uiBipai;
        /// <summary>
        /// 语音存放文件位置
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// 录音明细文件
        /// </summary>
        private string recordPath = string.Empty;
        /// <summary>
        /// 语音的URL
        /// </summary>
        private string recordUrlPath = string.Empty;

        /// <summary>
        /// Guards the Kanpai/Bipai gating in Action_MSG_S2C_RoomZjhInfo. It stays true until the
        /// first local turn at or after menNum rounds, and Action_MSG_S2C_StartGame sets it back to
        /// true.
        /// </summary>
        public bool IsDomenLunOnce = true;

        /// <summary>
        /// Sets the game background clip and restarts music with the stored choice, then rebuilds
        /// the table labels through InitData and fills the seats. DelSprite and ShareSprite are
        /// shown only while the room reports no game in progress.
        /// </summary>
        public override  void ShowWindow()
        {
            base.ShowWindow();
            #region 初始化音乐
            MusicManager.Instance.AS.clip = MusicManager.Instance.gamebg;
            // Only a stored bgyingyue of 1, 2 or 3 is passed on. A missing key reads as 0 from
            // PlayerPrefs.GetInt and, like any other value, falls back to 1.
            if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
            {
                MusicManager.Instance.AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));
            }
            else
            {
                MusicManager.Instance.AgainYinYue(1);
            }
            #endregion

            // InitData calls ClearAgain, which uses updateCard, so InitWindowOnAwake must already
            // have run when the window is shown.
            InitData();

            if (!User.Local.LocalUserSHRoom.IsGameIng)
            {
                DelSprite.gameObject.SetActive(true);
                ShareSprite.gameObject.SetActive(true);
            }
            else
            {
                DelSprite.gameObject.SetActive(false);
                ShareSprite.gameObject.SetActive(false);
            }
            LoadPlayerData(false);
        }

        /// <summary>
        /// Re-binds all seats when a player's online state changes, so seat views pick up the new
        /// state from the room data.
        /// </summary>
        public void MSG_S2C_Player_Online_Change()
        {
            // Every server handler in this class returns early unless the loaded room's roomType
            // is 3, so messages that arrive while a room of another type is loaded leave this
            // window untouched.
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            LoadPlayerData(false);
        }

        public override void InitWindowData()
        {
            base.InitWindowData();

            windowData.showMode = UIWindowShowMode.HideOther;
            windowData.windowType = UIWindowType.Normal;
            windowData.colliderMode = UIWindowColliderMode.Normal;
        }
        /// <summary>
        /// 游戏结束
        /// </summary>
        public void MSG_S2C_SH_GAME_END()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            // Opens the final results window only; seat, card and chip state are left as they are.
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIjieguojiesuan);

        }

        /// <summary>
        /// 本局结束 计算结果动画
        /// </summary>
        public void MSG_S2C_SH_ALL_GAME_OVER()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu);
        }

        /// <summary>
        /// 更新所有用户信息 刷新
        /// </summary>
        public void LoadPlayerData(bool isStart = false)
        {
            PlayerSelf = User.Local.LocalUserSHRoom.GetSelfPlayer();

            Debuger.Log("PlayerSelf.index===" + PlayerSelf.tableIndex);
            #region 显示所有的用户信息
            MyDirection = 0;
            {
                Player0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
                user0Sprite.setPlayerData( Player0, isStart);
                Player1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 1) % 5);
                user1Sprite.setPlayerData( Player1, isStart);
                Player2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 2) % 5);
                user2Sprite.setPlayerData(Player2, isStart);
                Player3 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 3) % 5);
                user3Sprite.setPlayerData( Player3, isStart);
                Player4 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 4) % 5);
                user4Sprite.setPlayerData(Player4, isStart);

            }
            #endregion
        }

        /// <summary>
        /// Shows the dissolve-vote dialog naming the user who asked first and the user who left.
        /// </summary>
        public void MSG_S2C_RoomDisbandRequest(string firstid, string leaveid, int lastsend = 600)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            Debuger.Log("收到有玩家解散房间 firstid==== " + firstid + "    leaveid===== " + leaveid);

            if (User.Local.LocalUserSHRoom.roomType == 0)
            {
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishi);

                UIJiesantishi del = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishi) as UIJiesantishi;
                if (del != null)
                {
                    del.SetUILabel(firstid, leaveid);
                }
            }
            else
            {
                // Hiding the dialog before showing it again makes a repeat request refill the open
                // dialog with the new ids.
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishizjh);

                UIJiesantishizjh del = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishizjh) as UIJiesantishizjh;
                if (del != null)
                {
                    del.SetUILabel(firstid, leaveid);
                }
            }
        }
        /// <summary>
        /// （播放开始动画）游戏数据 初始化
        /// </summary>
        public void InitData()
        {
            ClearAgain();

            Room = User.Local.LocalUserSHRoom;
            // The round limit is shown as a fixed 15, here and again in
            // Action_MSG_S2C_RoomZjhInfo.
            GenzhuCiLabel.text ="每轮限跟次数：0 /"+15;

            ZongxiazhuLabel.text = "总下注数：0";

            // Keeps the check mark in step with IsGenDaoDi, whose value survives from one round to
            // the next.
            GendaodiSelect.gameObject.SetActive(IsGenDaoDi);

            RoomNumLabel.text = "房间号:" + User.Local.LocalUserSHRoom.id;

            RoomInfoLabel.text = User.Local.LocalUserSHRoom.hsRoomSetting.LoadString();

            // Both loops run until the object is disabled or destroyed.
            StartCoroutine("UpdataTime");
            StartCoroutine("UpdataBattery");


            // Games played over the total, for example playNum 3 with LoadJuNum() 10 gives
            // "3/10局".
            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";

            XuanniuButtonAreo.gameObject.SetActive(false);
            XiazhuiButtonAreo.gameObject.SetActive(false);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);
            QiangzhuangButtonAreo.gameObject.SetActive(false);

            Daojishi.SetActive(false);
        }

        /// <summary>
        /// Runs when the window wakes. It fixes the window id, applies the window settings,
        /// publishes instance, subscribes every server and socket handler, finds child components
        /// by path, and wires all button clicks. DestroyWindow removes each of these subscriptions.
        /// </summary>
        public override void InitWindowOnAwake()
        {
            windowID = WindowID.WindowID_UINNGameMain;

            base.InitWindowOnAwake();
            InitWindowData();

            // Set before any subscription, so a handler that reaches the window through
            // NNGameMain.instance finds this object.
            instance = this;
            MessageManager.Instance.Action_S2C_GiftGive += S2C_GiftGive;

            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest += MSG_S2C_RoomDisbandRequest;

            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change += MSG_S2C_Player_Online_Change;

            MessageManager.Instance.Action_MSG_S2C_SH_ALL_GAME_OVER += MSG_S2C_SH_ALL_GAME_OVER;
            MessageManager.Instance.Action_MSG_S2C_SH_GAME_END += MSG_S2C_SH_GAME_END;

            MessageManager.Instance.Action_MSG_S2C_RoomDisband += MSG_S2C_RoomDisband;
            MessageManager.Instance.Action_MSG_S2C_StartGame += Action_MSG_S2C_StartGame;
            MessageManager.Instance.Action_S2C_RoomInfo += Action_S2C_RoomInfo;
            // Ping updates come from the socket rather than from MessageManager, and feed
            // updatePing.
            MMOGameSocket.Instance.OnConnectUpdatePing += updatePing;
            MessageManager.Instance.Action_MSG_S2C_ZjhSkill += Action_MSG_S2C_ZjhSkill;
            MessageManager.Instance.Action_MSG_S2C_ChuPai += ShowWhosTurn;
            MessageManager.Instance.Action_MSG_S2C_HandUpdates += Action_MSG_S2C_HandUpdates;
            MessageManager.Instance.Action_MSG_S2C_ZjhEnd += Action_MSG_S2C_ZjhEnd;
            MessageManager.Instance.Action_MSG_S2C_ZjhAllOver += Action_MSG_S2C_ZjhAllOver;
            MessageManager.Instance.Action_MSG_S2C_TggGameOver += Action_MSG_S2C_TggGameOver;



            // hongbao 

            MessageManager.Instance.Action_MSG_S2C_Nn_QiangZhuang += Action_MSG_S2C_Nn_QiangZhuang;
            MessageManager.Instance.Action_MSG_S2C_DdzQiangDizhu += Action_MSG_S2C_DdzQiangDizhu;
            MessageManager.Instance.Action_MSG_S2C_Nn_ShowZhuang += Action_MSG_S2C_Nn_ShowZhuang;
            MessageManager.Instance.Action_MSG_S2C_Nn_StartBet += Action_MSG_S2C_Nn_StartBet;
            MessageManager.Instance.Action_S2C_Niu_Bet += Action_S2C_Niu_Bet;
            // hongbao 结束
            MessageManager.Instance.Action_MSG_S2C_NN_GAME_END += Action_MSG_S2C_NN_GAME_END;
            MessageManager.Instance.Action_MSG_S2C_NN_ALL_END += Action_MSG_S2C_NN_ALL_END;

            //提示选中玩家的牌型
            MessageManager.Instance.Action_MSG_S2C_ShowNiu += Action_MSG_S2C_ShowNiu;

            //具备开始展示的指令

            MessageManager.Instance.Action_S2C_StartShow += Action_S2C_StartShow;


            // These lookups depend on the prefab hierarchy. Renaming NormalGame or UserCardPanel
            // leaves updateCard unset, and ClearAgain and most card handlers use it.
            NormalGameTran = GameUtility.FindDeepChild(gameObject, "NormalGame");

            Transform user0trans = GameUtility.FindDeepChild(gameObject, "NormalGame/UserCardPanel");

            updateCard = user0trans.GetComponent<NNUpdateCard>();
            // The three picked-card slots are the ShowLabelNum views on the first three select labels.
            LabelNumList = new List<ShowLabelNum> { SelectNumLabel1.GetComponent<ShowLabelNum>(), SelectNumLabel2.GetComponent<ShowLabelNum>(), SelectNumLabel3.GetComponent<ShowLabelNum>() };
            UIEventListener.Get(wenziButton.gameObject).onClick = wenziButtonClick;
            UIEventListener.Get(shezhiSprite.gameObject).onClick = ShezhiButtonClick;



            UIEventListener.Get(DelSprite.gameObject).onClick = RolesSpriteClick;
            UIEventListener.Get(ButtonJieSanFangJian.gameObject).onClick = DelSpriteClick;
            UIEventListener.Get(ShareSprite.gameObject).onClick = ShareSpriteClick;

            if (ShareManager.Instance.IsNoHaveChat)
            {
            }
            // These lookups replace whatever labels and sprites were assigned in the inspector.
            TimeLabel = GameUtility.FindDeepChild<UILabel>(this.gameObject, "TopSprite/TimeLabel");
            RoomNumLabel = GameUtility.FindDeepChild<UILabel>(this.gameObject, "TopSprite/RoomIDLabel");
            RoomInfoLabel = GameUtility.FindDeepChild<UILabel>(this.gameObject, "TopSprite/RoomInfoLabel");


            Wifi = GameUtility.FindDeepChild<UISprite>(this.gameObject, "TopSprite/WifiSprite");
            Bat = GameUtility.FindDeepChild<UISprite>(this.gameObject, "TopSprite/batSprite");

            #region 语音和文字聊天按钮

            // Holding the voice button records and releasing it stops and uploads; see
            // ButtononPress.
            if (yuyinButton != null)
                UIEventListener.Get(yuyinButton.gameObject).onPress = ButtononPress;

            if (UILuYinBoFangBut != null)
                UILuYinBoFangBut.gameObject.SetActive(false);

            MessageManager.Instance.Action_MSG_S2C_ChatVoice += UpdateMSG_S2C_ChatVoice;
            MessageManager.Instance.Action_MSG_S2C_ChatString += UpdateMSG_S2C_ChatString;
            #endregion





            #region 扎金花
            MessageManager.Instance.Action_MSG_S2C_RoomZjhInfo += Action_MSG_S2C_RoomZjhInfo;
            MessageManager.Instance.Action_MSG_S2C_BiPai += Action_MSG_S2C_BiPai;
            // This onClick sits beside the onPress handler attached above, and both stay active on
            // the same button.
            UIEventListener.Get(yuyinButton.gameObject).onClick = yuyinButtonClick;
            UIEventListener.Get(wenziButton.gameObject).onClick = wenziButtonClick;
            UIEventListener.Get(Gendaodi.gameObject).onClick = GendaodiButtonClick;
            // Jiazhu, Genzhu and Bipai also require the local player's turn. Kanpai and Qipai need
            // only a running game.
            UIEventListener.Get(Qipai.gameObject).onClick = QipaiButtonClick;
            UIEventListener.Get(Bipai.gameObject).onClick = BipaiButtonClick;
            UIEventListener.Get(Kanpai.gameObject).onClick = KanpaiSpriteClick;
            UIEventListener.Get(Genzhu.gameObject).onClick = GenzhuSpriteClick;
            UIEventListener.Get(Jiazhu.gameObject).onClick = JiazhuSpriteClick;

            //hongbao 
            UIEventListener.Get(Meiniu.gameObject).onClick = clickMeiniu;
            // Youniu starts hidden and becomes visible only through SetSeletNiuNiuNum.
            UIEventListener.Get(Youniu.gameObject).onClick = clickYouniu;

            // qzqiangzhuang sends 1 and qzbuqiang sends 0 through MSG_C2S_DdzQiangDizhu.
            UIEventListener.Get(qzqiangzhuang.gameObject).onClick = clickqzqiangzhuang;
            UIEventListener.Get(qzbuqiang.gameObject).onClick = clickqzbuqiang;

            // The five bet buttons send the values 1 to 5 through MyMSG_C2S_Niu_Bet.
            UIEventListener.Get(xiazhubei1.gameObject).onClick = clickxiazhubei1;
            UIEventListener.Get(xiazhubei2.gameObject).onClick = clickxiazhubei2;
            UIEventListener.Get(xiazhubei3.gameObject).onClick = clickxiazhubei3;
            UIEventListener.Get(xiazhubei4.gameObject).onClick = clickxiazhubei4;
            UIEventListener.Get(xiazhubei5.gameObject).onClick = clickxiazhubei5;


            // The KanPaiQiangzhuang panel sends 0 for kanpaibuqiang and 1 to 4 for kanpaibei1 to
            // kanpaibei4, on the same message the two-button panel uses.
            UIEventListener.Get(kanpaibuqiang.gameObject).onClick = clickkanpaibuqiang;
            UIEventListener.Get(kanpaibei1.gameObject).onClick = clickkanpaibei1;
            UIEventListener.Get(kanpaibei2.gameObject).onClick = clickkanpaibei2;
            UIEventListener.Get(kanpaibei3.gameObject).onClick = clickkanpaibei3;
            UIEventListener.Get(kanpaibei4.gameObject).onClick = clickkanpaibei4;


            #endregion


        }

        private void Action_MSG_S2C_NN_ALL_END()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            ISAlreadyComeAllOver = true;

        }

        /// <summary>
        /// Sends MSG_C2S_ShowNiu and hides the selection panel only when PlayerSelf.niuNum is 0.
        /// Any other niuNum shows a three-second toast and leaves the panel open.
        /// </summary>
        private void clickMeiniu(GameObject go)
        {
            if (PlayerSelf.niuNum == 0)
            {
                MessageManager.Instance.MSG_C2S_ShowNiu();
                XuanniuButtonAreo.gameObject.SetActive(false);
            }
            else
            {
                UIToast.Instance.SetText("还有牛，你可以再看看呦",3);
            }
          
        }

        /// <summary>
        /// Sends without checking niuNum. The button is reachable only after SetSeletNiuNiuNum has
        /// found three picked cards summing to a multiple of ten.
        /// </summary>
        private void clickYouniu(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_ShowNiu();
            XuanniuButtonAreo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Moves from betting to card selection. Hiding the bet panel and setting IsStop ends the
        /// betting countdown. Meiniu starts visible and Youniu hidden. The player whose id is
        /// zhuangId gets countdown type 3 and everyone else type 2; both run from 10, but only type
        /// 2 plays the alarm. The local cards are then drawn from PlayerSelf.NNcards.
        /// </summary>
        private void Action_S2C_StartShow()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            if (XiazhuiButtonAreo.gameObject.activeSelf)
            {
                XiazhuiButtonAreo.gameObject.SetActive(false);
            }
            
            IsStop = true;
            XuanniuButtonAreo.gameObject.SetActive(true);
            Meiniu.gameObject.SetActive(true);
            Youniu.gameObject.SetActive(false);
            if (PlayerSelf.userId != User.Local.LocalUserSHRoom.zhuangId)
            {
                StartCoroutine(TimeCountDown(2, "请选牛"));

            }
            else
            {
                //我是庄家
                StartCoroutine(TimeCountDown(3, "别人选牌中"));
            }

            updateCard.UpdateMyAreoCard(PlayerSelf.NNcards);
        }

        /// <summary>
        /// obj is the user id of the player who showed. The seat-view lookup result is used
        /// directly, so the id must belong to a seated player.
        /// </summary>
        private void Action_MSG_S2C_ShowNiu(string obj)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            // The player who showed: the niu plaque, its voice and the cards the message carried.
            Player player = Room.GetPlayerFromID(obj);
            getLoadPlayer_NiuniuByUserId(obj).SetPlayerNiuNiuNum(player.niuNum);
            PlayAudioNiu(player.niuNum);
            updateCard.UpdatePlayerAreoCard(player);
        }

        /// <summary>
        /// Closes card selection and starts the staged reveal in PostDoOpenWindows case 2. That
        /// reveal takes 0.5 seconds per result, then 3 seconds more before the round-result window
        /// opens.
        /// </summary>
        private void Action_MSG_S2C_NN_GAME_END()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            XuanniuButtonAreo.gameObject.SetActive(false);
            StartCoroutine(PostDoOpenWindows(2));
        }

        /// <summary>
        ///  开始播放筹码结算动画
        /// </summary>
        private void StartResultChoumaAni()
        {
            Common.Player player=null;
            int index_zhuang = 0;
            int index_other = 0;
            // Slot of the zhuangId player. It is computed once because every transfer starts or
            // ends there.
            index_zhuang = GetAreoIndexByTableIndex(Room.GetPlayerFromID(Room.zhuangId).tableIndex);
            NnJuEnd nnjutmp = null;
            for (int j= 0; j < Room.playerList.Count; j++)
            {
                player = Room.playerList[j];
                if (player.userId == Room.zhuangId)
                {
                    continue;
                }
                // Linear search of userNnJuEndList for this player's entry. On a match the loop
                // breaks with nnjutmp still pointing at it.
                for (int z= 0; z < Room.userNnJuEndList.Count; z++)
                {
                    nnjutmp = Room.userNnJuEndList[z];
                    if (player.userId.Equals(nnjutmp.userId))
                    {
                        break;
                    }
                    nnjutmp = null;
                }
                index_other = GetAreoIndexByTableIndex(player.tableIndex);
                // A positive winScore passes the zhuangId slot first. Otherwise the player's slot
                // goes first and the amount is negated, so a winScore of -30 becomes
                // AddChouMa(other, zhuang, 30). A winScore of exactly 0 takes the second branch
                // with amount 0.
                if (nnjutmp.winScore > 0)
                {
                    updateCard.AddChouMa(index_zhuang, index_other, nnjutmp.winScore);
                }
                else
                {
                    updateCard.AddChouMa(index_other, index_zhuang, 0 - nnjutmp.winScore);
                }
            }

        }

        /// <summary>
        /// 玩家下注 发生改变
        /// </summary>
        /// <param name="UserID"></param>
        private void Action_S2C_Niu_Bet(string UserID)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            getLoadPlayer_NiuniuByUserId(UserID).UpdateXiazhuScore(0);

        }

        /// <summary>
        /// Refreshes the seats, opens the bet panel and starts a type 1 countdown from 10, with the
        /// alarm at 4. Setting IsStop first ends any Qiangzhuang countdown still running.
        /// </summary>
        private void Action_MSG_S2C_Nn_StartBet()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            LoadPlayerData(false);
            //显示下注时间
            XiazhuiButtonAreo.gameObject.SetActive(true);
            IsStop = true;
            StartCoroutine(TimeCountDown(1, "请下注"));
        }

        /// <summary>
        /// Runs once the zhuangId player is decided. It resets the Qiangzhuang badge to -1 on seat
        /// 0 and on every occupied seat, then closes both Qiangzhuang panels so no late choice can
        /// be clicked. Seat 0 needs no null check because it always holds the local player.
        /// </summary>
        private void Action_MSG_S2C_Nn_ShowZhuang()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }

            user0Sprite.UpdateqiangZhuangStates(-1);
            if(Player1!=null)
            user1Sprite.UpdateqiangZhuangStates(-1);
            if (Player2 != null)
            user2Sprite.UpdateqiangZhuangStates(-1);
            if (Player3 != null)
            user3Sprite.UpdateqiangZhuangStates(-1);
            if (Player4 != null)
            user4Sprite.UpdateqiangZhuangStates(-1);

            QiangzhuangButtonAreo.gameObject.SetActive(false);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);

        }

        /// <summary>
        /// 斗地主抢庄回复
        /// </summary>
        /// <param name="obj"></param>
        private void Action_MSG_S2C_DdzQiangDizhu(string obj)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            getLoadPlayer_NiuniuByUserId(obj).UpdateqiangZhuangStates(0);
        }

        /// <summary>
        /// Each of these handlers sends its value and hides the panel at once, so only one choice
        /// per prompt can be clicked.
        /// </summary>
        private void clickkanpaibei4(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(4);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        private void clickkanpaibei3(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(3);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        private void clickkanpaibei2(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(2);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        private void clickkanpaibei1(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(1);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);

        }

        private void clickkanpaibuqiang(GameObject go)
        {
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(0);
            KanPaiQiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        private void clickxiazhubei5(GameObject go)
        {
            MyMSG_C2S_Niu_Bet(5);
        }

        private void clickxiazhubei4(GameObject go)
        {
            MyMSG_C2S_Niu_Bet(4);
        }

        private void clickxiazhubei3(GameObject go)
        {
            MyMSG_C2S_Niu_Bet(3);
        }

        private void clickxiazhubei2(GameObject go)
        {
            MyMSG_C2S_Niu_Bet(2);
        }

        private void clickxiazhubei1(GameObject go)
        {
            MyMSG_C2S_Niu_Bet(1);
        }

        private void clickqzbuqiang(GameObject go)
        {
            Debuger.Log("click-  clickqzbuqiang");
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(0);
            QiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        private void clickqzqiangzhuang(GameObject go)
        {
            Debuger.Log("click-  clickqzqiangzhuang");
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(1);
            QiangzhuangButtonAreo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shared by the five bet buttons. It sends Score and hides the bet panel, which allows one
        /// bet per betting phase.
        /// </summary>
        private void MyMSG_C2S_Niu_Bet(int Score)
        {
            MessageManager.Instance.MSG_C2S_Niu_Bet(Score);
            XiazhuiButtonAreo.gameObject.SetActive(false);
        }

        /// <summary>
        /// Starts the Qiangzhuang phase. obj 0 or 1 opens the two-button panel, and 2 opens the
        /// KanPai panel with values 0 to 4. Any other value opens neither panel, yet the type 0
        /// countdown from 6 still starts.
        /// </summary>
        private void Action_MSG_S2C_Nn_QiangZhuang(int obj)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            // Once the game is running, DelSprite and ShareSprite are hidden and the seats are
            // reloaded so every seated player is bound before choices arrive.
            if (User.Local.LocalUserSHRoom.IsGameIng)
            {
                DelSprite.gameObject.SetActive(false);
                ShareSprite.gameObject.SetActive(false);
                LoadPlayerData(false);
            }
            switch (obj)
            {
                case 0:
                    QiangzhuangButtonAreo.gameObject.SetActive(true);
                    break;
                case 1:
                    QiangzhuangButtonAreo.gameObject.SetActive(true);
                    break;
                case 2:
                    KanPaiQiangzhuangButtonAreo.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            StartCoroutine(TimeCountDown(0, "请抢庄"));
        }

        /// <summary>
        /// Ends a round. It turns off automatic following, hides the compare markers, clears cards
        /// and chips, and reloads seats. It then opens the round-result window after 0.2 seconds,
        /// or after 2.5 seconds while UIBipai is still showing, which matches the delay
        /// PostDoCloseWindows uses to close UIBipai.
        /// </summary>
        private void Action_MSG_S2C_ZjhEnd(string winUserId)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }

            StopCoroutine(Later_MSG_C2S_ZjhSkillGenZhu());// 恢复当前跟注状态
            SetGendaoDi(false);

            SetBiPaiAreoDisable();
            ClearAgain();
            LoadPlayerData(false);
            if (uiBipai == null || !uiBipai.gameObject.activeSelf)
            {
                StartCoroutine(PostDoOpenWindows(1, winUserId));
            }
            else
            {
                StartCoroutine(PostDoOpenWindows(0, winUserId));
            }
        }

        /// <summary>
        /// Refreshes only the game-count label, in the same "played/total局" form InitData writes.
        /// </summary>
        private void Action_MSG_S2C_TggGameOver()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";
        }

        private void Action_MSG_S2C_ZjhAllOver()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            ISAlreadyComeAllOver = true;
        }

        /// <summary>
        /// Shows the compare window for the two user ids and the winner; hiding it first forces a
        /// fresh show if one is already open. If the local player was one of the two and did not
        /// win, all six table action buttons are disabled. PostDoCloseWindows(0) closes the window
        /// 2.5 seconds later.
        /// </summary>
        private void Action_MSG_S2C_BiPai(string userId, string oppoUserId, string winUser)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            UIManager.GetInstance().HideWindow(WindowID.WindowID_UIBipai);
            uiBipai = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIBipai) as UIBipai;
            uiBipai.InitUIBipaiData(userId, oppoUserId, winUser);
            bool buttonsEnabled = false;
            if (userId.Equals(PlayerSelf.userId) || oppoUserId.Equals(PlayerSelf.userId))
            {
                if (!winUser.Equals(PlayerSelf.userId))
                {
                    SetAllDisableButton(buttonsEnabled);
                }
            }
            StartCoroutine(PostDoCloseWindows(0));
        }

        /// <summary>
        /// Only TypeID 0 waits and closes UIBipai; any other value ends the coroutine at once.
        /// </summary>
        public IEnumerator PostDoCloseWindows(int TypeID)
        {
            switch (TypeID)
            {
                case 0:
                    yield return new WaitForSeconds(2.5f);
                    UIManager.GetInstance().HideWindow(WindowID.WindowID_UIBipai);
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// 打开窗口  typeid 0 比牌   1 下注完游戏结算   2游戏结束
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="WinUserID"></param>
        /// <returns></returns>
        public IEnumerator PostDoOpenWindows(int TypeID, string WinUserID = null)
        {
            // Cases 0 and 1 differ only in their wait, 2.5 and 0.2 seconds, and both open the
            // round-result window with WinUserID. Action_MSG_S2C_NN_GAME_END reaches case 2 with
            // WinUserID left null.
            switch (TypeID)
            {
                case 0:
                    yield return new WaitForSeconds(2.5f);
                    UIxiaojujieshuNN uiXiaojujieshu1 = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIxiaojujieshunn) as UIxiaojujieshuNN;
                    uiXiaojujieshu1.InitUIBipaiData(WinUserID);
                    break;
                case 1:
                    yield return new WaitForSeconds(0.2f);
                    UIxiaojujieshuNN uiXiaojujieshu2 = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIxiaojujieshunn) as UIxiaojujieshuNN;
                    uiXiaojujieshu2.InitUIBipaiData(WinUserID);
                    break;
                case 2:
                    Debuger.Log("Action_MSG_S2C_NN_GAME_END");
                    NnJuEnd nnjutmp=null;
                    // Reveals one result every 0.5 seconds, showing the plaque, the sound and the
                    // cards for each entry; 4 entries take 2 seconds.
                    for (int i= 0; i < Room.userNnJuEndList.Count; i++)
                    {
                        yield return new WaitForSeconds(0.5f);
                        nnjutmp = Room.userNnJuEndList[i];
                        Debuger.Log("this.Room.nnJuEnd.niunum" + nnjutmp.niuNum);
                        getLoadPlayer_NiuniuByUserId(nnjutmp.userId).SetPlayerNiuNiuNum(nnjutmp.niuNum);
                        PlayAudioNiu(nnjutmp.niuNum);
                        updateCard.UpdatePlayerAreoCard(nnjutmp);
                    }
                    // Chips move only after every result is revealed. The 3-second wait comes
                    // before the table is cleared and the result window opens.
                    StartResultChoumaAni();
                    yield return new WaitForSeconds(3.0f);
                    // Empties the three picked-card slots and zeroes the sum label, so the next
                    // selection starts from nothing.
                    for (int i = 0; i < LabelNumList.Count; i++)
                    {
                        LabelNumList[i].Clear();
                    }
                    SelectNumLabel4.text = "0";
                    ClearAgain();
                    LoadPlayerData(false);
                    UIxiaojujieshuNN uiXiaojujieshu3 = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIxiaojujieshunn) as UIxiaojujieshuNN;
                    uiXiaojujieshu3.InitUIBipaiData(WinUserID);
                    break;
            }
        }


        /// <summary>
        /// 播放牛牛页面的音效
        /// </summary>
        /// <param name="Num"></param>
        private void PlayAudioNiu(int Num)
        {
            if (Num > 0 && Num < 10)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("牛" + Num, ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == 0)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("没牛", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == 10)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("牛牛", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.TongHuaShun)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("同花顺", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.ZhanDan)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("ddzn炸弹", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.WuHuaNiu)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("五花牛", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.WuXiaoNiu)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("五小牛", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.HuLu)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("葫芦", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.TongHua)
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("同花", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
            else if (Num == (int)NiuNiuTpye.LianZi) //这个写错了  是顺子
            {
                AudioClip niuSound = BundleManager.LoadAudioClip("顺子", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(niuSound);
            }
        }


        /// <summary>
        /// Takes a server table index, not a seat slot; the ClickBiPaiAreo handlers convert before
        /// calling.
        /// </summary>
        private void SendBiPaiMessage(int talbeIndex)
        {
            MessageManager.Instance.MSG_C2S_ZjhSkillBiPai(talbeIndex);
        }

        /// <summary>
        /// Hides every compare marker. It runs after a target is picked and when a round ends.
        /// </summary>
        private void SetBiPaiAreoDisable()
        {
            for (int i = 0; i < BiPaiAreo.Length; i++)
            {
                BiPaiAreo[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Converts the clicked marker's slot to a server table index before sending, then hides
        /// all markers so only one compare is requested.
        /// </summary>
        private void ClickBiPaiAreo0(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(0));
            SetBiPaiAreoDisable();
        }

        private void ClickBiPaiAreo1(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(1));
            SetBiPaiAreoDisable();
        }

        private void ClickBiPaiAreo2(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(2));
            SetBiPaiAreoDisable();
        }

        private void ClickBiPaiAreo3(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(3));
            SetBiPaiAreoDisable();
        }

        private void ClickBiPaiAreo4(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(4));
            SetBiPaiAreoDisable();
        }

        private void ClickBiPaiAreo5(GameObject go)
        {
            SendBiPaiMessage(GetTableIndexByAreoIndex(5));
            SetBiPaiAreoDisable();
        }

        /// <summary>
        /// Refreshes the round and total-bet labels, gates Kanpai and Bipai by menNum, then reloads
        /// the seats.
        /// </summary>
        private void Action_MSG_S2C_RoomZjhInfo()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            GenzhuCiLabel.text = "每轮限跟次数：" + Room.roomZjhInfo.curLun + "/" + 15;
            ZongxiazhuLabel.text = "总下注数：" + Room.roomZjhInfo.totalBet;
            // Example with menNum 3: while curLun is 0, 1 or 2, both buttons stay disabled. The
            // first update with curLun 3 or more that arrives on the local turn enables both and
            // sets IsDomenLunOnce to false. Later updates then leave the buttons alone until the
            // next StartGame.
            if (IsDomenLunOnce)
            {
                if (Room.roomZjhInfo.curLun < Room.hsRoomSetting.menNum)
                {
                    SetDisableButton(Kanpai, false);
                    SetDisableButton(Bipai, false);
                }
                else
                {
                    if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)//门槛时机达到，我的回合
                    {
                        IsDomenLunOnce = false;
                        SetDisableButton(Kanpai, true);
                        SetDisableButton(Bipai, true);
                    }

                }
            }
            LoadPlayerData(false);
        }

        private void Action_MSG_S2C_HandUpdates()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }

        }

        /// <summary>
        /// 显示轮到谁出牌   也可以用于 皮肤状态更新
        /// </summary>
        private void ShowWhosTurn()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
            {
                SetDisableButton(true);
                if (IsGenDaoDi)//如果跟到底
                {
                    StartCoroutine(Later_MSG_C2S_ZjhSkillGenZhu());
                }
                System.GC.Collect();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                SetDisableButton(false);
            }
            UpdatePLayersDaojiShi(User.Local.LocalUserSHRoom.curwhosTurn);
        }

        /// <summary>
        /// 刷新 倒计时状态
        /// </summary>
        /// <param name="WhosTurns"></param>
        private void UpdatePLayersDaojiShi(int WhosTurns)
        {
            user0Sprite.UpdateDaojishiState(WhosTurns);
            user1Sprite.UpdateDaojishiState(WhosTurns);
            user2Sprite.UpdateDaojishiState(WhosTurns);
            user3Sprite.UpdateDaojishiState(WhosTurns);
            user4Sprite.UpdateDaojishiState(WhosTurns);
        }

        /// <summary>
        /// The argument is assigned to isEnabled, so true enables these three buttons. Gendaodi,
        /// Kanpai and Qipai are left as they are.
        /// </summary>
        private void SetDisableButton(bool IsDisable)
        {
            Bipai.GetComponent<UIButton>().isEnabled = IsDisable;
            Genzhu.GetComponent<UIButton>().isEnabled = IsDisable;
            Jiazhu.GetComponent<UIButton>().isEnabled = IsDisable;
        }

        /// <summary>
        /// Same as SetDisableButton(bool), but for all six table action buttons.
        /// </summary>
        private void SetAllDisableButton(bool IsDisable)
        {
            Bipai.GetComponent<UIButton>().isEnabled = IsDisable;
            Genzhu.GetComponent<UIButton>().isEnabled = IsDisable;
            Jiazhu.GetComponent<UIButton>().isEnabled = IsDisable;
            Gendaodi.GetComponent<UIButton>().isEnabled = IsDisable;
            Kanpai.GetComponent<UIButton>().isEnabled = IsDisable;
            Qipai.GetComponent<UIButton>().isEnabled = IsDisable;
        }

        /// <summary>
        /// Single-button form, used to gate Kanpai and Bipai by round count.
        /// </summary>
        private void SetDisableButton(UIButton uiButton, bool IsDisable)
        {
            uiButton.GetComponent<UIButton>().isEnabled = IsDisable;
        }

        /// <summary>
        /// arg2 is the acting user id, and its table index is mapped to a seat slot. arg3 is passed
        /// as the chip amount for JiaZhu, GenZhu and BiPai, and KanPai changes nothing here. For
        /// RengPai, slot 0 means the local player acted, so all six action buttons are disabled.
        /// </summary>
        private void Action_MSG_S2C_ZjhSkill(DoSkillType arg1, string arg2, int arg3)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            // The GetPlayerFromID result is used directly, so arg2 must belong to a player in the
            // room.
            int Tableindex = User.Local.LocalUserSHRoom.GetPlayerFromID(arg2).tableIndex;
            Debuger.Log("Action_MSG_S2C_ZjhSkill+TableIndex" + Tableindex);
            int AreoIndex = GetAreoIndexByTableIndex(Tableindex);
            Debuger.Log("Action_MSG_S2C_ZjhSkill+AreoIndex" + AreoIndex);
            switch (arg1)
            {
                case DoSkillType.KanPai:
                    break;
                case DoSkillType.JiaZhu:
                    updateCard.AddChouMa(AreoIndex, arg3);
                    break;
                case DoSkillType.GenZhu:
                    updateCard.AddChouMa(AreoIndex, arg3);
                    break;
                case DoSkillType.BiPai:
                    updateCard.AddChouMa(AreoIndex, arg3);
                    break;
                case DoSkillType.RengPai:
                    if (AreoIndex == 0)
                    {
                        SetAllDisableButton(false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens UIJiaZhu only while a game runs and only on the local player's turn.
        /// </summary>
        private void JiazhuSpriteClick(GameObject go)//View回传，不可改动
        {
            if (Room.IsGameIng)
            {
                if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
                {
                    UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiaZhu);
                }
            }
        }

        /// <summary>
        /// Sends a GenZhu right away under the same two conditions; the automatic path sends it
        /// through Later_MSG_C2S_ZjhSkillGenZhu instead.
        /// </summary>
        private void GenzhuSpriteClick(GameObject go)//View回传，不可改动
        {
            if (Room.IsGameIng)
            {
                if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
                {
                    MSG_C2S_ZjhSkillGenZhu();
                }
            }
        }

        /// <summary>
        /// 看看， 看哪个  
        /// </summary>
        /// <param name="go"></param>
        private void KanpaiSpriteClick(GameObject go)
        {
            if (Room.IsGameIng)
            {
                Debuger.Log("看牌了。。");
                MessageManager.Instance.MSG_C2S_ZjhSkillKanPai();
            }
        }

        /// <summary>
        /// Turns off Bipai, Genzhu and Jiazhu, then shows a marker on each occupied seat 1 to 4
        /// whose player has neither lost nor folded. Seat 0, the local player, never gets a marker.
        /// </summary>
        private void BipaiButtonClick(GameObject go)
        {
            if (Room.IsGameIng)
            {
                if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)//轮到自己比牌
                {
                    SetDisableButton(false);//自己不能点别的按钮
                    if (Player0 != null)
                    {
                    }
                    if (Player1 != null && !Player1.zjhInfo.isLost && !Player1.zjhInfo.isQiPai)
                    {
                        ShowBiPaiAreo(1);
                    }
                    if (Player2 != null && !Player2.zjhInfo.isLost && !Player2.zjhInfo.isQiPai)
                    {
                        ShowBiPaiAreo(2);
                    }
                    if (Player3 != null && !Player3.zjhInfo.isLost && !Player3.zjhInfo.isQiPai)
                    {
                        ShowBiPaiAreo(3);
                    }
                    if (Player4 != null && !Player4.zjhInfo.isLost && !Player4.zjhInfo.isQiPai)
                    {
                        ShowBiPaiAreo(4);
                    }
                }
            }
        }

        /// <summary>
        /// Indexes BiPaiAreo with the value given. BipaiButtonClick passes seat slots 1 to 4 under
        /// this parameter.
        /// </summary>
        public void ShowBiPaiAreo(int Tableindex)
        {
            BiPaiAreo[Tableindex].gameObject.SetActive(true);
        }
        /// <summary>
        /// 放弃牌。， 根据下注时间来言定
        /// </summary>
        /// <param name="go"></param>
        private void QipaiButtonClick(GameObject go)
        {
            if (Room.IsGameIng)
            {
                //下注结束时间点
                MessageManager.Instance.MSG_C2S_ZjhSkillRengPai();
                Debuger.Log("QipaiButtonClick");
            }
        }

        /// <summary>
        /// 跟到底
        /// </summary>
        /// <param name="go"></param>
        private void GendaodiButtonClick(GameObject go)
        {
            //跟到底
            IsGenDaoDi = !IsGenDaoDi;
            GendaodiSelect.gameObject.SetActive(IsGenDaoDi);
        }

        /// <summary>
        /// Sets the flag and its check mark together, so the two stay in step.
        /// </summary>
        private void SetGendaoDi(bool IsGendaodi)
        {
            IsGenDaoDi = IsGendaodi;
            GendaodiSelect.gameObject.SetActive(IsGendaodi);
        }

        /// <summary>
        /// Resets the per-game flags IsDomenLunOnce, ISAlreadyComeAllOver and SelectCardNum, marks
        /// the room as running, reloads the seats, then calls updateCard.UpdateOutCard().
        /// </summary>
        private void Action_MSG_S2C_StartGame()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";
            IsDomenLunOnce = true;
            ISAlreadyComeAllOver = false;
            Debuger.Log("Action_MSG_S2C_StartGame------------User.Local.LocalUserSHRoom.IsGameIng" + User.Local.LocalUserSHRoom.IsGameIng);
            NNGameMain.instance.SelectCardNum = 0;
            Room.IsGameIng = true;
            LoadPlayerData(false);
            updateCard.UpdateOutCard();
        }

        private void InitDiChouMa()
        {
            if (Player0 != null)
            {
                updateCard.AddChouMa(0, Room.hsRoomSetting.di);
            }
        
        if (Player1 != null)
        {
            updateCard.AddChouMa(1, Room.hsRoomSetting.di);
        }
            if (Player2 != null)
            {
                updateCard.AddChouMa(2, Room.hsRoomSetting.di);
            }
            if (Player3 != null)
            {
                updateCard.AddChouMa(3, Room.hsRoomSetting.di);
            }
            if (Player4 != null)
            {
                updateCard.AddChouMa(4, Room.hsRoomSetting.di);
            }
        }

        private void Action_S2C_RoomInfo()
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            Debuger.LogError("扎金花游戏 刷新用户 Action_S2C_RoomInfo");
            LoadPlayerData(false);
        }



        /// <summary>
        /// Called by RolesSpriteClick, which is wired to DelSprite, and by ReadySpriteClick.
        /// </summary>
        private void MSG_C2S_Ready()//调用控制器，不可缺少
        {
            Debuger.Log("Send_ReadyMsg");

            MessageManager.Instance.MSG_C2S_Ready();
        }

        /// <summary>
        /// Finds the sender's seat position and hands it to all five seat views together with the
        /// target userID.
        /// </summary>
        public void S2C_GiftGive(string userID, int giftid, string sendID)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            Vector3[] avatarPositions = new Vector3[] { user0Sprite.transform.localPosition, user1Sprite.transform.localPosition, user2Sprite.transform.localPosition, user3Sprite.transform.localPosition, user4Sprite.transform.localPosition };
            Vector3 positionFrom = new Vector3(0, 0, 0);
            if (Room.GetPlayerFromID(sendID) != null && Room.GetPlayerFromID(sendID).tableIndex < avatarPositions.Length)
                positionFrom = avatarPositions[(5 - (Room.GetSelfPlayer().tableIndex - Room.GetPlayerFromID(sendID).tableIndex)) % 5];
            user0Sprite.setDonghuaUISprite(positionFrom, userID, giftid);
            user1Sprite.setDonghuaUISprite(positionFrom, userID, giftid);
            user2Sprite.setDonghuaUISprite(positionFrom, userID, giftid);
            user3Sprite.setDonghuaUISprite(positionFrom, userID, giftid);
            user4Sprite.setDonghuaUISprite(positionFrom, userID, giftid);
        }

        /// <summary>
        /// Drives the Daojishi timer. Type 0 counts from 6, and types 1, 2 and 3 from 10. Each step
        /// shows TimeLast, waits a second, then decrements, so type 1 shows 10 down to 0 over about
        /// 11 seconds and then hides the panel. Types 1 and 2 play the alarm clip once 4 has been
        /// shown.
        /// </summary>
        private IEnumerator TimeCountDown(int Type,string ToastTishi) //type 0 扎金花倒计时  1 抢庄倒计时 2选牛倒计时3等待另一个用户选牌
        {
            TimeLast = 6;
            if(Type==2||Type==1 || Type == 3)
            {
                TimeLast = 10;
            }
            // IsStop is cleared only after a one-second wait, the length of a running countdown's
            // tick, so a loop already running can read the true value its caller set before this
            // one resets it.
            yield return new WaitForSeconds(1);
            IsStop = false;
            // The prompt is written only when the panel was hidden; while the panel stays visible,
            // the earlier prompt remains.
            if (!Daojishi.activeSelf)
            {
                Daojishi.SetActive(true);
                ToastLabel.text = ToastTishi;
            }
            while (true)
            {
                LastTimeLabel.text = TimeLast.ToString();
                yield return new WaitForSeconds(1);
                //IsStop  为真的时候 是 下注和 选牛 抢庄三种状态转换的时候
                if (IsStop)
                    break;
                if (TimeLast <= 0)
                    break;
                if (Type == 2|| Type==1)
                {
                    if (TimeLast == 4)
                    {
                        AudioClip ac = BundleManager.LoadAudioClip("警报2", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(ac);
                    }
                }
                TimeLast--;
            }

            Daojishi.SetActive(false);
        }

        /// <summary>
        /// Wired to DelSprite. It sends ready and hides the button, so ready is sent once per
        /// showing.
        /// </summary>
        private void RolesSpriteClick(GameObject button)
        {
                MSG_C2S_Ready();
                DelSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// Shares the room id together with the two settings strings from hsRoomSetting.
        /// </summary>
        private void ShareSpriteClick(GameObject button)
        {
            Debuger.Log("分享微信，邀请好友");
            ShareManager.Instance.SharezjhGameMainWeChat(User.Local.LocalUserSHRoom.id.ToString(), User.Local.LocalUserSHRoom.hsRoomSetting.LoadRoundzjhString(), User.Local.LocalUserSHRoom.hsRoomSetting.LoadzjhAllString());

        }
        private void ReadySpriteClick(GameObject button)
        {
            MSG_C2S_Ready();
        }

        /// <summary>
        /// Wired to ButtonJieSanFangJian. It re-shows UIJiesanfangjian and passes true when
        /// playerResult is null, false otherwise.
        /// </summary>
        private void DelSpriteClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            Debuger.Log("解散 ");
            UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesanfangjian);
            UIJiesanfangjian del = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesanfangjian) as
                UIJiesanfangjian;
            if (User.Local.LocalUserSHRoom.playerResult == null)
            {
                del.SetUILabel(true);
            }
            else
            {
                del.SetUILabel(false);
            }
        }

        private void DelSpriteClick0(GameObject button)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Roles);
        }

        private void yuyinButtonClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
        }

        /// <summary>
        /// Hiding and showing again re-initialises the settings window, and setShezhi(false) is
        /// passed each time.
        /// </summary>
        private void ShezhiButtonClick(GameObject button)
        {


            Debuger.Log("GameObject " + button.name);
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi);
            var shezhi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi) as UIShezhi;
            shezhi.setShezhi(false);

        }

        private void wenziButtonClick(GameObject button)
        {


            Debuger.Log("GameObject " + button.name);

            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UILiaotian);

        }



        /// <summary>
        /// 游戏 重新加载 方法 第一次刷新
        /// </summary>
        public void Connection_Again()
        {
            InitData();
            if (Room.isStartGame)//开始游戏
            {
                JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";

                Debuger.Log("UpdateOutCard.init -Success");
                updateCard.InitData();

                // Room.state is a string, so it is compared with the enum names rather than the
                // enum values.
                if (Room.state.Equals(RoomState.Running.ToString()) || Room.state.Equals(RoomState.QiangDizhu.ToString()) || Room.state.Equals(RoomState.WaitBet.ToString()) || Room.state.Equals(RoomState.OpenPai.ToString()))
                {
                    Room.IsGameIng = true;
                }

                if (Room.IsGameIng)
                {
                    DelSprite.gameObject.SetActive(false);
                }

                ShareSprite.gameObject.SetActive(false);
            }
            LoadPlayerData(false);
        }
        /// <summary>
        /// 断线重连 恢复  下注筹码
        /// </summary>
        /// <returns></returns>
        public IEnumerator Connection_Data_Game()
        {
            while (true)
            {
                Debuger.Log("xk---while+IEnumerator+Connection_Data_Game" + Room.roomZjhInfo);
                if (Room.roomZjhInfo.chipList != null)
                {
                    updateCard.AddChouMa_ChongLian(Room.roomZjhInfo.chipList);
                    break;
                }
                yield return new WaitForSeconds(1.0f);
            }
        }



        #region 游戏中的语音聊天
        /// <summary>
        /// Clears earlier speaker marks, marks the speaker, downloads VoiceDaTa into a new .amr
        /// file under persistentDataPath named by the current file time, and plays it. Whatever the
        /// download or play result, IEnumeratorUILuYinBoFangBut runs to clear the marks after
        /// bofangcliplength seconds.
        /// </summary>
        public void UpdateMSG_S2C_ChatVoice(string userID, string VoiceDaTa)//回传调用， 不可删除
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            LuYinBoFangBut();
            user0Sprite.setPlayerChatSprite(userID);
            user1Sprite.setPlayerChatSprite(userID);
            user2Sprite.setPlayerChatSprite(userID);
            user3Sprite.setPlayerChatSprite(userID);
            user4Sprite.setPlayerChatSprite(userID);
            string downloadPath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
            Debuger.Log("下载语音:" + downloadPath);
            string requestId = DateTime.Now.ToFileTime().ToString();
            MonoSingleton<YunVaImSDK>.instance.DownLoadFileRequest(VoiceDaTa, downloadPath, requestId, (YunvaIM.ImDownLoadFileResp data4) =>
            {
                if (data4.result == 0)
                {
                    Debuger.Log("下载成功:" + data4.filename);
                    string playRequestId = DateTime.Now.ToFileTime().ToString();
                    MonoSingleton<YunVaImSDK>.instance.RecordStartPlayRequest(data4.filename, string.Empty, playRequestId, (data2) =>
                    {
                        if (data2.result == 0)
                        {
                            Debuger.Log("播放成功");
                            StartCoroutine("IEnumeratorUILuYinBoFangBut");
                        }
                        else
                        {
                            Debuger.Log("播放失败");
                            StartCoroutine("IEnumeratorUILuYinBoFangBut");
                        }
                    });
                }
                else
                {
                    Debuger.Log("下载失败:" + data4.msg);
                    StartCoroutine("IEnumeratorUILuYinBoFangBut");
                }
            });
        }
        /// <summary>
        /// 语音输出 文字
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="chatstring"></param>
        public void UpdateMSG_S2C_ChatString(string userID, string chatstring)//回传调用， 不可删除
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            user0Sprite.setPlayerChatString(userID, chatstring);
            user1Sprite.setPlayerChatString(userID, chatstring);
            user2Sprite.setPlayerChatString(userID, chatstring);
            user3Sprite.setPlayerChatString(userID, chatstring);
            user4Sprite.setPlayerChatString(userID, chatstring);
        }
        private IEnumerator IEnumeratorUILuYinBoFangBut()
        {
        	yield return new WaitForSeconds(bofangcliplength);
        	LuYinBoFangBut();
        }
        private float bofangcliplength = 0.0f;//计时播放的时候使用
        private void LuYinBoFangBut()
        {
            user0Sprite.setPlayerChatSprite(string.Empty);
            user1Sprite.setPlayerChatSprite(string.Empty);
            user2Sprite.setPlayerChatSprite(string.Empty);
            user3Sprite.setPlayerChatSprite(string.Empty);
            user4Sprite.setPlayerChatSprite(string.Empty);
        }

        private bool CanLuyin()
        {
            return true;
        }

        private void ButtonClick0(GameObject button)
        {
            Debuger.Log("播放录音································");
        }
        /// <summary>
        /// 语音聊天按钮点击
        /// </summary>
        /// <param name="button"></param>
        /// <param name="flag">按键状态（true：按键按下，false：按键抬起）</param>
        private void ButtononPress(GameObject button, bool flag)
        {
            Debuger.Log("录音按下========" + flag);

            if (flag)
            {
                MusicManager.Instance.setYinYueBG(false);
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
                Tishikuang tishi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UITishikuang) as Tishikuang;
                tishi.SetText("正在录入语音，请说话");
            }
            else
            {
                MusicManager.Instance.setYinYueBG(true);

                UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
            }

            if (!CanLuyin())
            {
				UIToast.Instance.SetText("别人在说话，暂时不能发送语音！",3);
                return;
            }

            if (flag)
            {
                filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, System.DateTime.Now.ToFileTime());
                Debuger.Log("FilePath:" + filePath);
                MonoSingleton<YunVaImSDK>.instance.RecordStartRequest(filePath, 0);
            }
            else
            {
                Debuger.Log("停止录音.........");
                MonoSingleton<YunVaImSDK>.instance.RecordStopRequest(StopRecordResponse);
            }
        }
 
        /// <summary>
        /// An empty file path ends here with nothing sent. A recording whose time is below 500 gets
        /// a toast and is not uploaded. Otherwise the file is uploaded and, on result 0, its URL is
        /// sent with MSG_C2S_ChatVoice; an upload failure is only logged.
        /// </summary>
        private void StopRecordResponse(ImRecordStopResp data)
        {
            if (!string.IsNullOrEmpty(data.strfilepath))
            {
                recordPath = data.strfilepath;
                Debuger.Log("停止录音返回:" + recordPath);
                if (data.time < 500)
                {
					UIToast.Instance.SetText("语音太短！",3);
                    return;
                }
                string requestId = DateTime.Now.ToFileTime().ToString();
                MonoSingleton<YunVaImSDK>.instance.UploadFileRequest(recordPath, requestId, (data1) =>
                {
                    if (data1.result == 0)
                    {
                        recordUrlPath = data1.fileurl;
                        Debuger.Log("上传成功:" + recordUrlPath);
                        MessageManager.Instance.MSG_C2S_ChatVoice(recordUrlPath);
                    }
                    else
                    {
                        Debuger.Log("上传失败:" + data1.msg);
                    }
                });
            }
        }

        #endregion

        /// <summary>
        /// Every 300 seconds, maps the level in steps of 20 onto five sprites: above 80 gives 电池1,
        /// 65 gives 电池2, and 20 or below gives 电池5.
        /// </summary>
        private IEnumerator UpdataBattery()
        {
            while (true)
            {
                int m_battery = GetBatteryLevel();
                Debuger.Log("m_battery================" + m_battery);

                if (m_battery > 80)
                {
                    Bat.spriteName = "电池1";
                }
                else if (m_battery > 60)
                {
                    Bat.spriteName = "电池2";
                }
                else if (m_battery > 40)
                {
                    Bat.spriteName = "电池3";
                }
                else if (m_battery > 20)
                {
                    Bat.spriteName = "电池4";
                }
                else
                {
                    Bat.spriteName = "电池5";
                }
                yield return new WaitForSeconds(300);
            }
        }

        /// <summary>
        /// b is the ping from the socket event. With no network, 信号-4 is shown. Otherwise a ping
        /// under 50, under 100 or under 200 picks 信号-1 to 信号-3, and 200 or more leaves the current
        /// sprite unchanged.
        /// </summary>
        public void updatePing(int b)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Wifi.spriteName = "信号-4";
            }
            else
            {
                int ping = b;
                if (ping < 50)
                {
                    Wifi.spriteName = "信号-1";
                }
                else if (ping < 100)
                {
                    Wifi.spriteName = "信号-2";
                }
                else if (ping < 200)
                {
                    Wifi.spriteName = "信号-3";
                }
            }
        }

        private IEnumerator UpdataWIFI()
        {

            while (true)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    Wifi.spriteName = "wifi04";
                }
                else
                {
                    System.Random ran = new System.Random();
                    int RandKey = ran.Next(0, 99);
                    if (RandKey > 50)
                    {
                        Wifi.spriteName = "wifi01";
                    }
                    else if (RandKey > 30)
                    {
                        Wifi.spriteName = "wifi02";
                    }
                    else if (RandKey > 10)
                    {
                        Wifi.spriteName = "wifi03";
                    }
                }
                yield return new WaitForSeconds(300);
            }
        }

        /// <summary>
        /// Rewrites the clock label every 20 seconds from the local time. Minutes below 10 get a
        /// leading zero written into the format by hand.
        /// </summary>
        private IEnumerator UpdataTime()
        {

            DateTime now = DateTime.Now;
            while (true)
            {
                now = DateTime.Now;
                if (now.Minute < 10)
                {
                    TimeLabel.text = string.Format("{0}-{1}:{2}:0{3}", now.Month, now.Day, now.Hour, now.Minute);
                }
                else
                {
                    TimeLabel.text = string.Format("{0}-{1}-{2}:{3}", now.Month, now.Day, now.Hour, now.Minute);
                }
                yield return new WaitForSeconds(20);
            }
        }

        private int GetBatteryLevel()
        {
            return 70;
        }

        /// <summary>
        /// Removes every handler subscribed in InitWindowOnAwake before the base teardown, so
        /// MessageManager and MMOGameSocket keep no delegates pointing at this window's methods.
        /// </summary>
        public override void DestroyWindow()
        {
            MessageManager.Instance.Action_S2C_GiftGive -= S2C_GiftGive;
            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest -= MSG_S2C_RoomDisbandRequest;

            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change -= MSG_S2C_Player_Online_Change;

            MessageManager.Instance.Action_MSG_S2C_SH_ALL_GAME_OVER -= MSG_S2C_SH_ALL_GAME_OVER;

            MessageManager.Instance.Action_MSG_S2C_SH_GAME_END -= MSG_S2C_SH_GAME_END;

            MessageManager.Instance.Action_MSG_S2C_RoomDisband -= MSG_S2C_RoomDisband;

            MessageManager.Instance.Action_MSG_S2C_StartGame -= Action_MSG_S2C_StartGame;
            MessageManager.Instance.Action_S2C_RoomInfo -= Action_S2C_RoomInfo;
            MMOGameSocket.Instance.OnConnectUpdatePing -= updatePing;
            MessageManager.Instance.Action_MSG_S2C_ZjhSkill -= Action_MSG_S2C_ZjhSkill;
            MessageManager.Instance.Action_MSG_S2C_ChuPai -= ShowWhosTurn;
            MessageManager.Instance.Action_MSG_S2C_HandUpdates -= Action_MSG_S2C_HandUpdates;
            MessageManager.Instance.Action_MSG_S2C_ZjhEnd -= Action_MSG_S2C_ZjhEnd;
            MessageManager.Instance.Action_MSG_S2C_ZjhAllOver -= Action_MSG_S2C_ZjhAllOver;
            MessageManager.Instance.Action_MSG_S2C_TggGameOver -= Action_MSG_S2C_TggGameOver;

            MessageManager.Instance.Action_MSG_S2C_ChatVoice -= UpdateMSG_S2C_ChatVoice;
            MessageManager.Instance.Action_MSG_S2C_ChatString -= UpdateMSG_S2C_ChatString;

            MessageManager.Instance.Action_MSG_S2C_RoomZjhInfo -= Action_MSG_S2C_RoomZjhInfo;
            MessageManager.Instance.Action_MSG_S2C_BiPai -= Action_MSG_S2C_BiPai;

            MessageManager.Instance.Action_MSG_S2C_Nn_QiangZhuang -= Action_MSG_S2C_Nn_QiangZhuang;
            MessageManager.Instance.Action_MSG_S2C_DdzQiangDizhu -= Action_MSG_S2C_DdzQiangDizhu;
            MessageManager.Instance.Action_MSG_S2C_Nn_ShowZhuang -= Action_MSG_S2C_Nn_ShowZhuang;
            MessageManager.Instance.Action_MSG_S2C_Nn_StartBet -= Action_MSG_S2C_Nn_StartBet;
            MessageManager.Instance.Action_S2C_Niu_Bet -= Action_S2C_Niu_Bet;
            MessageManager.Instance.Action_MSG_S2C_NN_GAME_END -= Action_MSG_S2C_NN_GAME_END;
            MessageManager.Instance.Action_MSG_S2C_NN_ALL_END -= Action_MSG_S2C_NN_ALL_END;
            MessageManager.Instance.Action_MSG_S2C_ShowNiu -= Action_MSG_S2C_ShowNiu;
            MessageManager.Instance.Action_S2C_StartShow -= Action_S2C_StartShow;
            base.DestroyWindow();
        }

        /// <summary>
        /// 解散房间   服务器通知解散
        /// </summary>
        public void MSG_S2C_RoomDisband(string userid)
        {
            if (User.Local.LocalUserSHRoom.roomType != 3)
            {
                return;
            }
            Debuger.Log("解散房间回到桌面");

            if (User.Local.LocalUserSHRoom.roomType == 0)
            {
                NNGameMain.instance.ClearAgain();
            }

            if (User.Local.LocalUserSHRoom.GetPlayerFromID(userid) != null)
                UIToast.Instance.SetText("" + User.Local.LocalUserSHRoom.GetPlayerFromID(userid).nickName + "解散了房间。",3);
            User.Local.Clean();
            UIManager.GetInstance().HideWindow(windowID);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
        }

        /// <summary>
        /// 清空本局
        /// </summary>
        private void ClearAgain()
        {
            updateCard.ClaearAll();
        }
        /// <summary>
        /// 自动抢一次 跟注
        /// </summary>
        /// <returns></returns>
        public IEnumerator Later_MSG_C2S_ZjhSkillGenZhu()
        {
            yield return new WaitForSeconds(1.0f);
            MSG_C2S_ZjhSkillGenZhu();
        }
        /// <summary>
        /// 跟注
        /// </summary>
        private void MSG_C2S_ZjhSkillGenZhu()
        {
            MessageManager.Instance.MSG_C2S_ZjhSkillGenZhu();
        }

        public override void HideWindow(Action action = null)
        {
            base.HideWindow(action);
        }

        #region 牛牛获取玩家信息
        /// <summary>
        /// 通过位置ID 来判断，当前显示区域  view区域
        /// </summary>
        /// <param name="TableIndex"></param>
        /// <returns></returns>
        public int GetAreoIndexByTableIndex(int TableIndex)
        {
            int index = 0;
            if (TableIndex == Player0.tableIndex)
            {
                index = 0;
            }
            if (Player1 != null && TableIndex == Player1.tableIndex)
            {
                index = 1;
            }
            if (Player2 != null && TableIndex == Player2.tableIndex)
            {
                index = 2;
            }
            if (Player3 != null && TableIndex == Player3.tableIndex)
            {
                index = 3;
            }
            if (Player4 != null&& TableIndex == Player4.tableIndex)
            {
                index = 4;
            }
            return index;
        }
        /// <summary>
        /// 通过view层  排列的玩家 ，通过index（view层 index）来得到 服务器中的tableIndex
        /// </summary>
        /// <param name="AreoIndex"></param>
        /// <returns></returns>
        public int GetTableIndexByAreoIndex(int AreoIndex)
        {
            int tableindex = 0;
            if (AreoIndex == 0)
            {
                tableindex = Player0.tableIndex;
            }
            else if (AreoIndex == 1)
            {
                if(Player1!=null)
                tableindex = Player1.tableIndex;
            }
            else if (AreoIndex == 2)
            {
                if(Player2!=null)
                tableindex = Player2.tableIndex;
            }
            else if (AreoIndex == 3)
            {
                if (Player3!=null)
                tableindex = Player3.tableIndex;
            }
            else if (AreoIndex == 4)
            {
                if (Player4 != null)
                    tableindex = Player4.tableIndex;
            }
            return tableindex;
        }
        #endregion

        /// <summary>
        /// 根据，userID 来获取 显示抢庄按钮的PLayer
        /// </summary>
        /// <returns></returns>
        public LoadPlayer_niuniu getLoadPlayer_NiuniuByUserId(string UserID)
        {
            if (Player0 != null && user0Sprite.m_player.userId.Equals(UserID))
            {
                return user0Sprite;
            }
            if (Player1!=null && user1Sprite.m_player.userId.Equals(UserID))
            {
                return user1Sprite;
            }
            if (Player2 != null && user2Sprite.m_player.userId.Equals(UserID))
            {
                return user2Sprite;
            }
            if (Player3 != null && user3Sprite.m_player.userId.Equals(UserID))
            {
                return user3Sprite;
            }
            if (Player4!=null && user4Sprite.m_player.userId.Equals(UserID))
            {
                return user4Sprite;
            }
            return null;

        }

        /// <summary>
        /// TIPS:这个是选中的牌 展示的区域
        /// </summary>
        /// <param name="CardSelectID"></param>
        public void SetSeletNiuNiuNum(int CardSelectID, int CardNum, int IsShow)
        {
            int i;
            for (i = 0; i < LabelNumList.Count; i++)
            {
                if (IsShow == 0)//这个牌 消失
                {
                    if (LabelNumList[i].CardID == CardSelectID)
                    {
                        LabelNumList[i].Clear();
                        break;
                    }
                }
                if (IsShow == 1)//这个牌 出现
                {
                    if (LabelNumList[i].CardID == -1)
                    {
                        LabelNumList[i].SetNum(CardSelectID, CardNum);
                        break;
                    }
                }
            }
            bool IsSelectFlag = false;
            if (LabelNumList[0].CardID != -1 && LabelNumList[1].CardID != -1 && LabelNumList[2].CardID != -1)
            {
                IsSelectFlag = true;
            }
            int TotalNum = LabelNumList[0].CardNum + LabelNumList[1].CardNum + LabelNumList[2].CardNum;
            if (IsSelectFlag && TotalNum % 10 == 0)
            {
                Meiniu.gameObject.SetActive(false);
                Youniu.gameObject.SetActive(true);
            }
            else
            {
                Meiniu.gameObject.SetActive(true);
                Youniu.gameObject.SetActive(false);
            }

            SelectNumLabel4.text = TotalNum.ToString();
        }
    }

}
