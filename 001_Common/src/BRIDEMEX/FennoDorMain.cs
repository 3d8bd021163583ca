/*
 * Runs the in-game table window for a five-seat card room. InitWindowOnAwake subscribes to
 * MessageManager events, each handler turns a server message into label, button, chip and sound
 * changes, and the local player's actions go back out through MessageManager. Room and player data
 * come from User.Local.LocalUserSHRoom, and LoadPlayerData rotates the seats so slot 0 is always
 * the local player; that slot index then picks the LoadPlayer_zjh view, the chip area in
 * ZUpdateCard and the compare marker. Button availability is recomputed on turn, room-info and
 * hand updates, so a later handler can override an earlier one. Voice chat records, uploads and
 * plays clips through YunVaImSDK callbacks, while coroutines drive the clock, the battery icon,
 * delayed result windows and reconnection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TinyFrameWork;
using DG.Tweening;
using System;
using Common;
using YunvaIM;
namespace BRIDEMEX
{
    /// <summary>
    /// Window published as the static instance when it wakes. Most fields are NGUI widgets wired in
    /// the scene, and several labels and sprites are found again by path in InitWindowOnAwake.
    /// </summary>
    public class FennoDorMain : UIBaseWindow
    {
        /// <summary>
        /// Set in InitWindowOnAwake. MSG_S2C_RoomDisband calls ClearAgain through it rather than
        /// through this.
        /// </summary>
        public static FennoDorMain instance;
        /// <summary>
        /// Signal icon, found again at TopSprite/WifiSprite on awake and switched by updatePing.
        /// </summary>
        public UISprite Wifi;
        /// <summary>
        /// Battery icon, found again at TopSprite/batSprite and refreshed every 300 seconds by
        /// UpdataBattery.
        /// </summary>
        public UISprite Bat;
        /// <summary>
        /// Check mark shown while IsGenDaoDi is on. GendaodiButtonClick and SetGendaoDi keep the
        /// two in step.
        /// </summary>
        public UISprite GendaodiSelect;
        /// <summary>
        /// Static flag set by the ZjhAllOver message and cleared when a new game starts, so it can
        /// be read without a reference to this window.
        /// </summary>
        public static bool ISAlreadyComeAllOver = false;
        /// <summary>
        /// Local path of the clip being recorded, rebuilt from persistentDataPath and the current
        /// file time on each press of the voice button.
        /// </summary>
        string filePath = string.Empty;
        /// <summary>
        /// Path the recorder returns when recording stops; this is the file that gets uploaded.
        /// </summary>
        string recordPath = string.Empty;
        /// <summary>
        /// URL returned by a successful upload, sent to the server as the voice chat message.
        /// </summary>
        string recordUrlPath = string.Empty;
        /// <summary>
        /// Hand counter shown as playNum/total with a suffix. It is refreshed on show, game start,
        /// reconnect and TggGameOver.
        /// </summary>
        public UILabel JuNum;
        public UIButton Zhunbei;

        /// <summary>
        /// Card and chip panel found under NormalGame/UserCardPanel on awake. Every chip,
        /// card-drawing and clearing call in this window goes through it.
        /// </summary>
        private ZUpdateCard updateCard;
        public Transform NormalGameTran;

        /// <summary>
        /// Refreshed from User.Local.LocalUserSHRoom in InitData. Handlers read settings and round
        /// data through it or through User.Local directly.
        /// </summary>
        public SHRoom Room;
        /// <summary>
        /// Seat views: userNSprite always shows the player N seats after the local player, as set
        /// by LoadPlayerData, so user0Sprite is the local player.
        /// </summary>
        public LoadPlayer_zjh user0Sprite;

        public LoadPlayer_zjh user1Sprite;

        public LoadPlayer_zjh user2Sprite;

        public LoadPlayer_zjh user3Sprite;

        public LoadPlayer_zjh user4Sprite;

        /// <summary>
        /// Filled by LoadPlayerData, with PlayerN matching userNSprite. A null PlayerN is treated
        /// as an empty seat by the chip, compare and mapping code.
        /// </summary>
        public Player PlayerSelf;
        public Player Player0;
        public Player Player1;
        public Player Player2;
        public Player Player3;
        public Player Player4;

        public UIButton ReadySPrite;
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
        /// <summary>
        /// True until Kanpai has been enabled once after the menNum rounds pass. It is reset at
        /// each game start.
        /// </summary>
        public bool IsDomenLunOnce = true;
        public UIButton yuyinButton;
        public UIButton wenziButton;
        public UIButton UILuYinBoFangBut;
        public UIButton Gendaodi;
        public UIButton Qipai;
        public UIButton Bipai;
        public UIButton Kanpai;
        public UIButton Genzhu;
        public UIButton Jiazhu;
        /// <summary>
        /// Compare target markers indexed by seat slot. All of them are hidden on awake and after
        /// each pick, and BipaiButtonClick shows the ones for live opponents in slots 1 to 4.
        /// </summary>
        public UISprite[] BiPaiAreo = new UISprite[6];

        public Vector3[] AreoPositions3 = new Vector3[] {
            new Vector3(-825, -226, 0),
            new Vector3(-829, 128, 0),
            new Vector3(-422, 346, 0),
            new Vector3(482, 346, 0),
            new Vector3(753, -142, 0),          
            new Vector3(15, -187, 0)
           };
        /// <summary>
        /// Sets the game music and rebuilds the table: labels, timers and seats. It also shows the
        /// DelSprite and share buttons only while no game is running.
        /// </summary>
        public override void ShowWindow()
        {
            base.ShowWindow();
            MusicManager.Instance.AS.clip = MusicManager.Instance.gamebg;
            // bgyingyue holds the saved music choice. Only 1, 2 or 3 is passed on; any other
            // value, including the 0 that GetInt returns for a missing key, falls back to 1.
            if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
            {
                MusicManager.Instance.AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));     
            }
            else
            {
                MusicManager.Instance.AgainYinYue(1);
            }
            // InitData clears the chip panel and restarts the clock and battery loops before the
            // lobby buttons are set.
            InitData();
            // Before play, DelSprite (whose click sends Ready) and the invite button are visible;
            // during play both are hidden.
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
            LoadPlayerData();
        }

        /// <summary>
        /// Any online status change reloads all five seats.
        /// </summary>
        public void MSG_S2C_Player_Online_Change()
        {
            LoadPlayerData();
        }
        public override void InitWindowData()
        {
            base.InitWindowData();
            windowData.showMode = UIWindowShowMode.HideOther;
            windowData.windowType = UIWindowType.Normal;
            windowData.colliderMode = UIWindowColliderMode.Normal;
        }
        public void MSG_S2C_SH_GAME_END()
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIjieguojiesuan);
        }
        public void MSG_S2C_SH_ALL_GAME_OVER()
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIPaijujieshu);
        }
        /// <summary>
        /// Rotates the table so the local player sits in slot 0: slot k gets the player at (self +
        /// k) % 5. With the local player at table index 3, slots 1 to 4 show table indices 4, 0, 1
        /// and 2. isStart is passed straight to each seat view.
        /// </summary>
        public void LoadPlayerData(bool isStart = false)
        {
            PlayerSelf = User.Local.LocalUserSHRoom.GetSelfPlayer();
            Debuger.Log("PlayerSelf.index===" + PlayerSelf.tableIndex);
            this.MyDirection = 0;
            Player0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            user0Sprite.setPlayerData(Player0, isStart);
            Player1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 1) % 5);
            user1Sprite.setPlayerData(Player1, isStart);
            Player2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 2) % 5);
            user2Sprite.setPlayerData(Player2, isStart);
            Player3 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 3) % 5);
            user3Sprite.setPlayerData(Player3, isStart);
            Player4 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((PlayerSelf.tableIndex + 4) % 5);
            user4Sprite.setPlayerData(Player4, isStart);
        }

        /// <summary>
        /// Shows the dissolve-request prompt: roomType 0 uses one dialog, and every other type uses
        /// the zjh variant. Each dialog is hidden before it is shown again, and then gets the
        /// requesting and leaving ids.
        /// </summary>
        public void MSG_S2C_RoomDisbandRequest(string firstid, string leaveid, int lastsend = 600)
        {
            Debuger.Log("收到有玩家解散房间 firstid==== " + firstid + "    leaveid===== " + leaveid);
            if (User.Local.LocalUserSHRoom.roomType == 0)
            {
                TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishi);
                UIJiesantishi jieshan = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishi) as UIJiesantishi;
                if (jieshan != null)
                {
                    jieshan.SetUILabel(firstid, leaveid);
                }
            }
            else
            {
                TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishizjh);
                UIJiesantishizjh jieshan = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishizjh) as UIJiesantishizjh;
                if (jieshan != null)
                {
                    jieshan.SetUILabel(firstid, leaveid);
                }
            }

        }
        /// <summary>
        /// Resets the chip panel and the round labels to zero, shows the room id and settings, and
        /// starts the clock and battery loops. Both coroutines are started by method name, so
        /// renaming UpdataTime or UpdataBattery stops them without any compile error.
        /// </summary>
        public void InitData()
        {
            this.ClearAgain();
            Room = User.Local.LocalUserSHRoom;
            // Starts at round 0 out of the room's maxLunNum. Action_MSG_S2C_RoomZjhInfo later
            // writes the live round.
            GenzhuCiLabel.text = "限跟次数：0 /" + Room.hsRoomSetting.maxLunNum;
            ZongxiazhuLabel.text = "总下注数：0";
            RoomNumLabel.text = string.Empty + User.Local.LocalUserSHRoom.id;
            RoomInfoLabel.text = User.Local.LocalUserSHRoom.hsRoomSetting.LoadString();
            StartCoroutine("UpdataTime");
            StartCoroutine("UpdataBattery");
            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.GetJuShuzjh() + "局";
        }
        /// <summary>
        /// Runs once when the window wakes. It sets the window id before the base call, publishes
        /// instance, attaches every server event and button callback, finds the card panel and
        /// top-bar widgets, and hides the compare markers. HideWindow detaches the same handlers,
        /// so both lists must change together.
        /// </summary>
        public override void InitWindowOnAwake()
        {
            windowID = WindowID.WindowID_UIZGameMain;
            base.InitWindowOnAwake();
            InitWindowData();
            instance = this;
            MessageManager.Instance.Action_S2C_GiftGive += S2C_GiftGive;
            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest += MSG_S2C_RoomDisbandRequest;
            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change += this.MSG_S2C_Player_Online_Change;
            MessageManager.Instance.Action_MSG_S2C_SH_ALL_GAME_OVER += MSG_S2C_SH_ALL_GAME_OVER;
            MessageManager.Instance.Action_MSG_S2C_SH_GAME_END += MSG_S2C_SH_GAME_END;
            MessageManager.Instance.Action_MSG_S2C_RoomDisband += MSG_S2C_RoomDisband;
            MessageManager.Instance.Action_MSG_S2C_StartGame += Action_MSG_S2C_StartGame;
            MessageManager.Instance.Action_S2C_RoomInfo += Action_S2C_RoomInfo;
            MMOGameSocket.Instance.OnConnectUpdatePing += updatePing;
            MessageManager.Instance.Action_MSG_S2C_ZjhSkill += Action_MSG_S2C_ZjhSkill;
            MessageManager.Instance.Action_MSG_S2C_ChuPai += ShowWhosTurn;
            MessageManager.Instance.Action_MSG_S2C_HandUpdates += Action_MSG_S2C_HandUpdates;
            MessageManager.Instance.Action_MSG_S2C_ZjhEnd += Action_MSG_S2C_ZjhEnd;
            MessageManager.Instance.Action_MSG_S2C_ZjhAllOver += Action_MSG_S2C_ZjhAllOver;
            MessageManager.Instance.Action_MSG_S2C_TggGameOver += Action_MSG_S2C_TggGameOver;
            NormalGameTran = GameUtility.FindDeepChild(gameObject, "NormalGame");
            // The panel must exist at this path, because updateCard is used without null checks
            // afterwards.
            Transform updateCard1 = GameUtility.FindDeepChild(gameObject, "NormalGame/UserCardPanel");
            updateCard = updateCard1.GetComponent<ZUpdateCard>();
            // onClick is assigned rather than added, so the last assignment wins. DelSprite is
            // wired to RolesSpriteClick, and ButtonJieSanFangJian to DelSpriteClick.
            UIEventListener.Get(wenziButton.gameObject).onClick = wenziButtonClick;
            UIEventListener.Get(shezhiSprite.gameObject).onClick = ShezhiButtonClick;
            UIEventListener.Get(DelSprite.gameObject).onClick = RolesSpriteClick;
            UIEventListener.Get(ButtonJieSanFangJian.gameObject).onClick = DelSpriteClick;
            UIEventListener.Get(ShareSprite.gameObject).onClick = ShareSpriteClick;
            if (ShareManager.Instance.IsNoHaveChat)
            {

            }
            // These top-bar widgets are looked up by path, replacing whatever the inspector
            // assigned.
            TimeLabel = GameUtility.FindDeepChild<UILabel>(gameObject, "TopSprite/TimeLabel");
            RoomNumLabel = GameUtility.FindDeepChild<UILabel>(gameObject, "TopSprite/RoomIDLabel");
            RoomInfoLabel = GameUtility.FindDeepChild<UILabel>(gameObject, "TopSprite/RoomInfoLabel");
            Wifi = GameUtility.FindDeepChild<UISprite>(gameObject, "TopSprite/WifiSprite");
            Bat = GameUtility.FindDeepChild<UISprite>(gameObject, "TopSprite/batSprite");
            // yuyinButton works as push-to-talk through onPress: pressing starts recording and
            // releasing stops it.
            if (yuyinButton != null)
            {
                UIEventListener.Get(yuyinButton.gameObject).onPress = ButtononPress;
            }
            if (UILuYinBoFangBut != null)
            {
                UILuYinBoFangBut.gameObject.SetActive(false);
            }
            MessageManager.Instance.Action_MSG_S2C_ChatVoice += UpdateMSG_S2C_ChatVoice;
            MessageManager.Instance.Action_MSG_S2C_ChatString += UpdateMSG_S2C_ChatString;
            MessageManager.Instance.Action_MSG_S2C_RoomZjhInfo += this.Action_MSG_S2C_RoomZjhInfo;
            MessageManager.Instance.Action_MSG_S2C_BiPai += Action_MSG_S2C_BiPai;
            UIEventListener.Get(yuyinButton.gameObject).onClick = yuyinButtonClick;
            UIEventListener.Get(wenziButton.gameObject).onClick = wenziButtonClick;
            UIEventListener.Get(Qipai.gameObject).onClick = QipaiButtonClick;
            UIEventListener.Get(Bipai.gameObject).onClick = BipaiButtonClick;
            UIEventListener.Get(Kanpai.gameObject).onClick = KanpaiSpriteClick;
            UIEventListener.Get(Genzhu.gameObject).onClick = GenzhuSpriteClick;
            UIEventListener.Get(Jiazhu.gameObject).onClick = JiazhuSpriteClick;
            UIEventListener.Get(Gendaodi.gameObject).onClick = GendaodiButtonClick;
            // Each marker click maps its slot back to a table index before sending the compare
            // request.
            UIEventListener.Get(BiPaiAreo[0].gameObject).onClick = ClickBiPaiAreo0;
            UIEventListener.Get(BiPaiAreo[1].gameObject).onClick = ClickBiPaiAreo1;
            UIEventListener.Get(BiPaiAreo[2].gameObject).onClick = ClickBiPaiAreo2;
            UIEventListener.Get(BiPaiAreo[3].gameObject).onClick = ClickBiPaiAreo3;
            UIEventListener.Get(BiPaiAreo[4].gameObject).onClick = ClickBiPaiAreo4;
            UIEventListener.Get(BiPaiAreo[5].gameObject).onClick = ClickBiPaiAreo5;
            // Markers start hidden; only BipaiButtonClick reveals them.
            SetBiPaiAreoDisable();
        }
        /// <summary>
        /// Ends a hand: it clears chips and cards, resets the total, reloads the seats and then
        /// opens the hand-result window. If the compare window is not showing, the result appears
        /// after 0.2 s. If it is showing, the result waits 2.5 s, the same time
        /// Action_MSG_S2C_BiPai gives the compare window before hiding it.
        /// </summary>
        private void Action_MSG_S2C_ZjhEnd(string winUserId)
        {
            StopCoroutine(Later_MSG_C2S_ZjhSkillGenZhu());
            SetBiPaiAreoDisable();
            ClearAgain();
            ZongxiazhuLabel.text = "总下注数：0";
            LoadPlayerData();
            if (uiBipai == null || uiBipai.gameObject.activeSelf == false)
            {
                StartCoroutine(PostDoOpenWindows(1, winUserId));
            }
            else
            {
                StartCoroutine(PostDoOpenWindows(0, winUserId));
            }
        }
        /// <summary>
        /// Only refreshes the hand counter.
        /// </summary>
        private void Action_MSG_S2C_TggGameOver()
        {
            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.GetJuShuzjh() + "局";
        }
        /// <summary>
        /// Just raises the static flag; Action_MSG_S2C_StartGame lowers it again.
        /// </summary>
        private void Action_MSG_S2C_ZjhAllOver()
        {
            ISAlreadyComeAllOver = true;
        }
        /// <summary>
        /// Shows the compare result for the two players and schedules the window to close 2.5 s
        /// later. If the local player took part and did not win, all action buttons are disabled;
        /// the next game start re-enables them.
        /// </summary>
        private void Action_MSG_S2C_BiPai(string userId, string oppoUserId, string winUser)
        {
            UIManager.GetInstance().HideWindow(WindowID.WindowID_UIBipai);
            uiBipai = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIBipai) as UIBipai;
            uiBipai.InitUIBipaiData(userId, oppoUserId, winUser);
            if (userId.Equals(PlayerSelf.userId) || oppoUserId.Equals(PlayerSelf.userId))
            {
                if (!winUser.Equals(PlayerSelf.userId))
                {
                    this.SetAllDisableButton(false);
                }
            }
            StartCoroutine(PostDoCloseWindows(0));
        }
        /// <summary>
        /// The last compare window shown. Action_MSG_S2C_ZjhEnd checks whether it is still active
        /// to choose the result delay.
        /// </summary>
        private UIBipai uiBipai = null;
        /// <summary>
        /// Type 0 hides the compare window after 2.5 s; type 1 does nothing.
        /// </summary>
        public IEnumerator PostDoCloseWindows(int TypeID)
        {
            switch (TypeID)
            {
                case 0:
                    yield return new WaitForSeconds(2.5f);
                    UIManager.GetInstance().HideWindow(WindowID.WindowID_UIBipai);
                    break;
                case 1:
                    ;
                    break;
            }

        }
        /// <summary>
        /// Both types open the hand-result window for WinUserID. Type 0 waits 2.5 s and type 1
        /// waits 0.2 s, and any other type opens nothing.
        /// </summary>
        public IEnumerator PostDoOpenWindows(int TypeID, string WinUserID)
        {
            switch (TypeID)
            {
                case 0:
                    yield return new WaitForSeconds(2.5f);
                    UIxiaojujieshu WinWindow = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIxiaojujieshuzjh) as UIxiaojujieshu;
                    WinWindow.InitUIBipaiData(WinUserID);
                    break;
                case 1:
                    yield return new WaitForSeconds(0.2f);
                    UIxiaojujieshu WinWindow2 = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIxiaojujieshuzjh) as UIxiaojujieshu;
                    WinWindow2.InitUIBipaiData(WinUserID);
                    break;
            
            }
           
        }
        /// <summary>
        /// Clears the picking flag so the next Bipai click starts a fresh pick, then asks the
        /// server to compare against that table index.
        /// </summary>
        private void SendBiPaiMessage(int talbeIndex)
        {
            IsAlreadyClickBiPai = false;
            MessageManager.Instance.MSG_C2S_ZjhSkillBiPai(talbeIndex);           
        }
        /// <summary>
        /// Hides all six markers, whatever their slot.
        /// </summary>
        private void SetBiPaiAreoDisable()
        {        
            for (int i = 0; i < BiPaiAreo.Length; i++)
            {
                BiPaiAreo[i].gameObject.SetActive(false);
            }
        }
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
        /// Applies a round-info update, for roomType 1 only. It refreshes the round counter and the
        /// total bet, applies the round limits to Kanpai and Bipai, then reloads the seats.
        /// </summary>
        private void Action_MSG_S2C_RoomZjhInfo()
        {
            if (User.Local.LocalUserSHRoom.roomType != 1)
            {
                return;
            }
            GenzhuCiLabel.text = "限跟次数：" + this.Room.roomZjhInfo.curLun + "/" + Room.hsRoomSetting.maxLunNum;
            ZongxiazhuLabel.text = "总下注数：" + Room.roomZjhInfo.totalBet;
            // While curLun is below menNum, Kanpai stays disabled. Once curLun reaches menNum and
            // the turn index is at or past the local seat, Kanpai is enabled a single time and
            // IsDomenLunOnce is cleared, so later updates no longer re-enable it. With menNum 2,
            // rounds 0 and 1 keep it off and round 2 turns it on.
            if (this.IsDomenLunOnce == true && Room.hsRoomSetting.menNum > 0)
            {
                Debuger.Log("this.Room.roomZjhInfo.curLun" + Room.roomZjhInfo.curLun);
                Debuger.Log("Room.hsRoomSetting.menNum" + Room.hsRoomSetting.menNum);
                if (Room.roomZjhInfo.curLun < Room.hsRoomSetting.menNum)
                {
                    this.SetDisableButton(Kanpai,false);
                }
                else if (User.Local.LocalUserSHRoom.curwhosTurn >= PlayerSelf.tableIndex)
                {
                    IsDomenLunOnce = false;
                    this.SetDisableButton(Kanpai, true);
                }
            }
            // Bipai is only disabled here while curLun is below bipaiLun; it is turned back on
            // when the turn reaches the local player.
            if (Room.roomZjhInfo.curLun < Room.hsRoomSetting.bipaiLun)
            {
                this.SetDisableButton(Bipai, false);
            }
            LoadPlayerData();
          
           
        }
      
        /// <summary>
        /// Redraws the local player's cards while the room is running, and disables Kanpai as soon
        /// as the first card's type is other than -1.
        /// </summary>
        private void Action_MSG_S2C_HandUpdates()
        {
            // Room.state is held as a string, so the Running enum value is compared through its
            // name, the form MessageManager stores.
            if (Room.state.Equals(RoomState.Running.ToString()))
            {
                if (Room.GetSelfPlayer().Puckcards != null && Room.GetSelfPlayer().Puckcards.Count != 0 && Room.GetSelfPlayer().Puckcards[0].type != -1)
                {
                    this.SetDisableButton(Kanpai, false);
                }
                updateCard.UpdateMyAreoCard(Room.GetSelfPlayer().Puckcards);
            }
        }
        /// <summary>
        /// Runs on each turn change, for roomType 1 only. It sets the action buttons for whoever is
        /// to act and updates the countdown on all five seats, then forces a garbage collection and
        /// unloads unused assets.
        /// </summary>
        private void ShowWhosTurn()
        {
            if (User.Local.LocalUserSHRoom.roomType != 1)
            {
                return;
            }
            // Only the player whose turn it is gets call, raise, compare and fold. The look button
            // is left alone here, so it can stay usable out of turn. After the blanket enable, the
            // raise cap and the round limits for look and compare are applied again.
            if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
            {
                SetWhosTurnsDisableButton(true);
                // A current bet of 10 or more disables Jiazhu; at 9 it stays available.
                if (User.Local.LocalUserSHRoom.roomZjhInfo.curBet >= 10)
                {
                    this.SetDisableButton(Jiazhu, false);
                }
                if (Room.roomZjhInfo.curLun < Room.hsRoomSetting.menNum)
                {
                    this.SetDisableButton(Kanpai, false);
                }
                if (Room.roomZjhInfo.curLun < Room.hsRoomSetting.bipaiLun)
                {
                    this.SetDisableButton(Bipai, false);
                }
                // With auto-follow on, a call is sent one second after the turn arrives.
                if (IsGenDaoDi)
                {
                    StartCoroutine(Later_MSG_C2S_ZjhSkillGenZhu());
                }
            }
            else
            {
                SetWhosTurnsDisableButton(false);
            }
            UpdatePLayersDaojiShi(User.Local.LocalUserSHRoom.curwhosTurn);
            // This runs on every turn change, so each turn pays for a full collection and an asset
            // unload.
            GC.Collect();
            Resources.UnloadUnusedAssets();
        }
        /// <summary>
        /// Passes the same table index to all five seat views.
        /// </summary>
        private void UpdatePLayersDaojiShi(int WhosTurns)
        {
            user0Sprite.UpdateDaojishiState(WhosTurns);
            user1Sprite.UpdateDaojishiState(WhosTurns);
            user2Sprite.UpdateDaojishiState(WhosTurns);
            user3Sprite.UpdateDaojishiState(WhosTurns);
            user4Sprite.UpdateDaojishiState(WhosTurns);
        }
        /// <summary>
        /// The argument is written to isEnabled as is, so true enables Bipai, Genzhu, Jiazhu and
        /// Qipai despite the parameter name. Kanpai is left untouched.
        /// </summary>
        private void SetWhosTurnsDisableButton(bool IsDisable)
        {
            this.Bipai.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Genzhu.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Jiazhu.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Qipai.GetComponent<UIButton>().isEnabled = IsDisable;
        }
        /// <summary>
        /// Same as SetWhosTurnsDisableButton, but also sets Kanpai.
        /// </summary>
        private void SetAllDisableButton(bool IsDisable)
        {
            this.Bipai.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Genzhu.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Jiazhu.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Kanpai.GetComponent<UIButton>().isEnabled = IsDisable;
            this.Qipai.GetComponent<UIButton>().isEnabled = IsDisable;
        }
        /// <summary>
        /// true enables and false disables the given button.
        /// </summary>
        private void SetDisableButton(UIButton uiButton, bool IsDisable)
        {
            uiButton.GetComponent<UIButton>().isEnabled = IsDisable;
        }
        /// <summary>
        /// Plays out an action by any player: arg1 is the action, arg2 the acting user id and arg3
        /// the chip amount. The actor's table index is mapped to a seat slot so chips land in front
        /// of the right seat. A sex value of 2 selects one set of voice clips, and any other value
        /// selects the other.
        /// </summary>
        private void Action_MSG_S2C_ZjhSkill(DoSkillType arg1, string arg2, int arg3)
        {
            int FromTableIndex = User.Local.LocalUserSHRoom.GetPlayerFromID(arg2).tableIndex;
            Debuger.Log("Action_MSG_S2C_ZjhSkill+TableIndex"+ FromTableIndex);
            int AreoIndex = GetAreoIndexByTableIndex(FromTableIndex);
            Player FromPlayer = User.Local.LocalUserSHRoom.GetPlayerFromID(arg2);
            Debuger.Log("Action_MSG_S2C_ZjhSkill+AreoIndex" + AreoIndex);
            switch (arg1)
            {
                case DoSkillType.KanPai:
                    if (FromPlayer.sex == 2)
                    {
                        AudioClip clip1 = BundleManager.LoadAudioClip("我看一下（女）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip1);
                    }
                    else
                    {
                        AudioClip clip1 = BundleManager.LoadAudioClip("看牌（男）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip1);
                    }

                    break;
                case DoSkillType.JiaZhu:
                    // Jiazhu, GenZhu and BiPai actions all add arg3 chips to the actor's slot.
                    updateCard.AddChouMa(AreoIndex, arg3);
                    // A raise can lift curBet to 10 or more, so Jiazhu is disabled as soon as that
                    // happens.
                    if (User.Local.LocalUserSHRoom.roomZjhInfo.curBet >= 10)
                    {
                        this.SetDisableButton(Jiazhu, false);
                    }
                    if (FromPlayer.sex == 2)
                    {
                        AudioClip clip2 = BundleManager.LoadAudioClip("加注（女）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip2);
                    }
                    else
                    {
                        AudioClip clip2 = BundleManager.LoadAudioClip("加注（男）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip2);
                    }

                    break;
                case DoSkillType.GenZhu:
                    updateCard.AddChouMa(AreoIndex, arg3);
                    if (FromPlayer.sex == 2)
                    {
                        AudioClip clip3 = BundleManager.LoadAudioClip("跟注 （女）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip3);
                    }
                    else
                    {
                        AudioClip clip3 = BundleManager.LoadAudioClip("跟注 （男）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip3);
                    }

                    break;
                case DoSkillType.BiPai:
                    updateCard.AddChouMa(AreoIndex, arg3);
                    if (FromPlayer.sex == 2)
                    {
                        AudioClip clip4 = BundleManager.LoadAudioClip("来比一下（女）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip4);
                    }
                    else
                    {
                        AudioClip clip4 = BundleManager.LoadAudioClip("比牌 （男）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip4);
                    }

                    break;
                case DoSkillType.RengPai:
                    // Slot 0 is the local player, so a fold there disables every action button.
                    if (AreoIndex == 0)
                    {
                        this.SetAllDisableButton(false);
                    }
                    if (FromPlayer.sex == 2)
                    {
                        AudioClip clip5 = BundleManager.LoadAudioClip("弃牌（女）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip5);
                    }
                    else
                    {
                        AudioClip clip5 = BundleManager.LoadAudioClip("弃牌（男）", ".ogg", "sounds");
                        MusicManager.Instance.PlayAudioSource(clip5);
                    }

                    break;
            }
        }
        /// <summary>
        /// Opens the raise dialog only while a game is running and it is the local player's turn.
        /// </summary>
        private void JiazhuSpriteClick(GameObject go)
        {
            if (Room.IsGameIng && User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
            {
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiaZhu);
            }        
        }
        /// <summary>
        /// Sends a call only while a game is running and it is the local player's turn.
        /// </summary>
        private void GenzhuSpriteClick(GameObject go)
        {
            if (Room.IsGameIng)
            {
                if (User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
                {
                    this.MSG_C2S_ZjhSkillGenZhu();
                }

            }
        }
        /// <summary>
        /// Kanpai is gated only by the game being in progress, not by whose turn it is.
        /// </summary>
        private void KanpaiSpriteClick(GameObject go)
        {
           
           if (Room.IsGameIng)
            {
                Debuger.Log("看牌了。。");
                MessageManager.Instance.MSG_C2S_ZjhSkillKanPai();
            }
        }
        /// <summary>
        /// True while BipaiButtonClick is in target-picking mode.
        /// </summary>
        public bool IsAlreadyClickBiPai = false;
        /// <summary>
        /// The first click on the local player's turn enters picking mode and a second click
        /// cancels it. A pick made through a marker also ends the mode, via SendBiPaiMessage.
        /// </summary>
        private void BipaiButtonClick(GameObject go)
        {
            if (Room.IsGameIng && User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
            {
                if(IsAlreadyClickBiPai)
                {
                    IsAlreadyClickBiPai = false;
                    SetAllDisableButton(true);
                    SetBiPaiAreoDisable();
                    // Cancelling re-enables everything, so Kanpai is switched off again if the
                    // first card's type is already other than -1.
                    if (Room.GetSelfPlayer().Puckcards != null && Room.GetSelfPlayer().Puckcards.Count != 0 && Room.GetSelfPlayer().Puckcards[0].type != -1)
                    {
                        this.SetDisableButton(Kanpai, false);
                    }
                }
                else
                {
                    IsAlreadyClickBiPai = true;
                    // In picking mode every action except Bipai is disabled, and Bipai serves as
                    // the cancel button.
                    SetAllDisableButton(false);
                    SetDisableButton(Bipai,true);
                    if (Player0 != null)
                    {
                        
                    }
                    // Markers appear only for occupied slots whose player has neither lost a
                    // compare nor folded.
                    if (Player1 != null )
                    {
                        if(Player1.zjhInfo.isLost == false && Player1.zjhInfo.isQiPai == false)
                        {
                            ShowBiPaiAreo(1);
                        }
                    }
                    if (Player2 != null)
                    {
                        if (Player2.zjhInfo.isLost == false && Player2.zjhInfo.isQiPai == false)
                        {
                            ShowBiPaiAreo(2);
                        }
                    }
                    if (Player3 != null)
                    {
                        if (Player3.zjhInfo.isLost == false && Player3.zjhInfo.isQiPai == false)
                        {
                            ShowBiPaiAreo(3);
                        }
                    }
                    if (Player4 != null)
                    {
                        if (Player4.zjhInfo.isLost == false && Player4.zjhInfo.isQiPai == false)
                        {
                            ShowBiPaiAreo(4);
                        }
                    }
                }
                
            }
        }
        /// <summary>
        /// Takes a seat slot, not a table index, despite the parameter name.
        /// </summary>
        public void ShowBiPaiAreo(int Tableindex)
        {
            BiPaiAreo[Tableindex].gameObject.SetActive(true);
        }
        /// <summary>
        /// Sends a fold whenever a game is running, with no turn check.
        /// </summary>
        private void QipaiButtonClick(GameObject go)
        {
            if (Room.IsGameIng)
            {
                MessageManager.Instance.MSG_C2S_ZjhSkillRengPai();
                Debuger.Log("QipaiButtonClick");
            }
        }
        /// <summary>
        /// Toggles auto-follow. ShowWhosTurn only follows at the start of a turn, so switching it
        /// on during the local player's turn sends a call right away.
        /// </summary>
        private void GendaodiButtonClick(GameObject go)
        {
            IsGenDaoDi = !IsGenDaoDi;
            GendaodiSelect.gameObject.SetActive(IsGenDaoDi);
            if (IsGenDaoDi && User.Local.LocalUserSHRoom.curwhosTurn == PlayerSelf.tableIndex)
            {
                MSG_C2S_ZjhSkillGenZhu();
            }

        }
        public bool IsGenDaoDi = false;
        public int MyDirection = 0;
        private void SetGendaoDi(bool IsGendaodi)
        {
            IsGenDaoDi = IsGendaodi;
            GendaodiSelect.gameObject.SetActive(IsGendaodi);
        }
        /// <summary>
        /// Starts a new hand: it refreshes the counter, re-arms the one-time Kanpai enable, clears
        /// the all-over flag and hides the lobby buttons if play has begun. Cards and base chips
        /// are drawn one frame later.
        /// </summary>
        private void Action_MSG_S2C_StartGame()
        {

            JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.GetJuShuzjh() + "局";
            IsDomenLunOnce = true;
            ISAlreadyComeAllOver = false;
            Debuger.Log("Action_MSG_S2C_StartGame------------User.Local.LocalUserSHRoom.IsGameIng" + User.Local.LocalUserSHRoom.IsGameIng);
            if (User.Local.LocalUserSHRoom.IsGameIng)
            {
                DelSprite.gameObject.SetActive(false);
                ShareSprite.gameObject.SetActive(false);
            }
            SetDisableButton(Qipai, true);
            SetDisableButton(Kanpai, true);
            // Every action button starts enabled; the turn, round and card handlers narrow them
            // afterwards.
            SetAllDisableButton(true);
            try
            {
                StartCoroutine(sometime());
            }
            catch (Exception)
            {

            }
        }






        /// <summary>
        /// Waits one frame, then draws the dealt cards and the base chips.
        /// </summary>
        IEnumerator sometime()
        {
            yield return null;

            updateCard.UpdateOutCard();
            InitDiChouMa();
        }



        /// <summary>
        /// Places the room's base stake di in front of every occupied slot, slot 0 included.
        /// </summary>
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
            Debuger.LogError("拼三张游戏 刷新用户 Action_S2C_RoomInfo");
            LoadPlayerData();
        }

        private void MSG_C2S_Ready()
        {
            Debuger.Log("Send_ReadyMsg");
            MessageManager.Instance.MSG_C2S_Ready();

        }
        /// <summary>
        /// For roomType 1, finds where the sender sits on screen and hands that start point, the
        /// receiver id and the gift id to all five seat views.
        /// </summary>
        public void S2C_GiftGive(string userID, int giftid, string sendID)
        {
            if (User.Local.LocalUserSHRoom.roomType != 1)
            {
                return;
            }
            Vector3[] pos = { user0Sprite.transform.localPosition, user1Sprite.transform.localPosition, user2Sprite.transform.localPosition, user3Sprite.transform.localPosition, user4Sprite.transform.localPosition };
            Vector3 SendPos = new Vector3(0, 0, 0);
            if (Room.GetPlayerFromID(sendID) != null && Room.GetPlayerFromID(sendID).tableIndex < pos.Length)
            {
                // Maps the sender's table index to a slot with (5 - (self - sender)) % 5. With
                // self 3 and sender 1 this gives 3, and user3Sprite shows table index (3 + 3) % 5
                // = 1. With self 1 and sender 3 it gives 7 % 5 = 2. An unknown sender, or a table
                // index of 5 or more, leaves the origin as the start point.
                SendPos = pos[(5 - (Room.GetSelfPlayer().tableIndex - Room.GetPlayerFromID(sendID).tableIndex)) % 5];
            }


            user0Sprite.setDonghuaUISprite(SendPos, userID, giftid);
            user1Sprite.setDonghuaUISprite(SendPos, userID, giftid);
            user2Sprite.setDonghuaUISprite(SendPos, userID, giftid);
            user3Sprite.setDonghuaUISprite(SendPos, userID, giftid);
            user4Sprite.setDonghuaUISprite(SendPos, userID, giftid);
        }
        /// <summary>
        /// Wired to DelSprite: sends Ready and hides that button.
        /// </summary>
        private void RolesSpriteClick(GameObject button)
        {
            MSG_C2S_Ready();
            DelSprite.gameObject.SetActive(false);
        }
        /// <summary>
        /// Shares an invite carrying the room id and two descriptions of the room settings.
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
        /// Wired to ButtonJieSanFangJian: opens the dissolve dialog, passing true when playerResult
        /// is null and false otherwise.
        /// </summary>
        private void DelSpriteClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            Debuger.Log("解散 ");
            TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesanfangjian);
            UIJiesanfangjian JieShan = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesanfangjian) as UIJiesanfangjian;
            if (User.Local.LocalUserSHRoom.playerResult == null)
            {
                JieShan.SetUILabel(true);
            }
            else
            {
                JieShan.SetUILabel(false);
            }

        }
        private void DelSpriteClick0(GameObject button)
        {
            TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Roles);
        }
        private void yuyinButtonClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
        }
        /// <summary>
        /// Opens the settings window, hiding it first if it is already open, and calls setShezhi
        /// with false.
        /// </summary>
        private void ShezhiButtonClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi);
            UIShezhi Setting = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi) as UIShezhi;
            Setting.setShezhi(false);
        }

        private void wenziButtonClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UILiaotian);
        }
        /// <summary>
        /// Rebuilds the table after a reconnect. If the room has started, the card panel is reset
        /// and a running state forces IsGameIng on. A game in progress then gets its cards redrawn
        /// a frame later and its chips restored once the chip list arrives. Seats are reloaded in
        /// every case.
        /// </summary>
        public void Connection_Again()
        {
            InitData();
            if (Room.isStartGame)
            {
                JuNum.text = User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.GetJuShuzjh() + "局";
                Debuger.Log("UpdateOutCard.init -Success");
             
                updateCard.InitData();
                // state is compared by enum name, as in Action_MSG_S2C_HandUpdates.
                if (Room.state.Equals(RoomState.Running.ToString()))
                {
                    Room.IsGameIng = true;
                }
                if (Room.IsGameIng)
                {
                    StartCoroutine(someTime2());
                    StartCoroutine(Connection_Data_Game());
                    DelSprite.gameObject.SetActive(false);
                    ShareSprite.gameObject.SetActive(false);
                }
                
            }
            LoadPlayerData();
        }
        IEnumerator someTime2()
        {
            yield return null;
            updateCard.UpdateOutCard();
        }
        /// <summary>
        /// Polls once per second until roomZjhInfo.chipList is non-null, then rebuilds the pot from
        /// it and stops. It keeps polling for as long as the list stays null.
        /// </summary>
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
                yield return new WaitForSeconds(1f);
            }
        }
        /// <summary>
        /// For roomType 1, marks the speaker's seat, then downloads the voice clip to persistent
        /// storage and plays it. Every outcome, success or failure, schedules the speaking icons to
        /// be cleared.
        /// </summary>
        public void UpdateMSG_S2C_ChatVoice(string userID, string VoiceDaTa)
        {

            if (User.Local.LocalUserSHRoom.roomType != 1)
            {
                return;
            }
            // All chat icons are cleared first, then every seat receives the speaker's id.
            LuYinBoFangBut();
            user0Sprite.setPlayerChatSprite(userID);
            user1Sprite.setPlayerChatSprite(userID);
            user2Sprite.setPlayerChatSprite(userID);
            user3Sprite.setPlayerChatSprite(userID);
            user4Sprite.setPlayerChatSprite(userID);
            // The file time keeps each download name distinct on this device.
            string downloadPath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
            Debuger.Log("下载语音:" + downloadPath);
            string strSerialNum = DateTime.Now.ToFileTime().ToString();
            YunVaImSDK.instance.DownLoadFileRequest(VoiceDaTa, downloadPath, strSerialNum, delegate (ImDownLoadFileResp data4)
            {
                // A result of 0 counts as success for both the download and the playback.
                if (data4.result == 0)
                {
                    Debuger.Log("下载成功:" + data4.filename);
                    string strSerialNum2 = DateTime.Now.ToFileTime().ToString();
                    YunVaImSDK.instance.RecordStartPlayRequest(data4.filename, string.Empty, strSerialNum2, delegate (ImRecordFinishPlayResp data2)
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
        /// For roomType 1, passes the text and the sender's id to all five seat views.
        /// </summary>
        public void UpdateMSG_S2C_ChatString(string userID, string chatstring)
        {
            if (User.Local.LocalUserSHRoom.roomType != 1)
            {
                return;
            }
            user0Sprite.setPlayerChatString(userID, chatstring);
            user1Sprite.setPlayerChatString(userID, chatstring);
            user2Sprite.setPlayerChatString(userID, chatstring);
            user3Sprite.setPlayerChatString(userID, chatstring);
            user4Sprite.setPlayerChatString(userID, chatstring);
        }
        /// <summary>
        /// Waits bofangcliplength seconds, then clears the speaking icons on all seats. It is
        /// started by name, so renaming it breaks its callers.
        /// </summary>
        private IEnumerator IEnumeratorUILuYinBoFangBut()
        {
            yield return new WaitForSeconds(bofangcliplength);
            LuYinBoFangBut();
        }
        /// <summary>
        /// Passing an empty id to each seat view clears the speaking icons.
        /// </summary>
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
        /// Delay in seconds before the speaking icons are cleared; it starts at 0.
        /// </summary>
        private float bofangcliplength = 0;
        /// <summary>
        /// On press it mutes the background music, shows a speaking prompt and starts recording to
        /// a new file under persistentDataPath. On release it restores the music, hides the prompt
        /// and stops recording; StopRecordResponse then handles the file.
        /// </summary>
        private void ButtononPress(GameObject button, bool flag)
        {
            Debuger.Log("录音按下========" + flag);
            if (flag)
            {
                MusicManager.Instance.setYinYueBG(false);
                TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
                Tishikuang Current = TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_UITishikuang) as Tishikuang;
                Current.SetText("正在录入语音，请说话");
            }
            else
            {
                MusicManager.Instance.setYinYueBG(true);
                TinyFrameWork.UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
            }
            if (!CanLuyin())
            {
                UIToast.Instance.SetText("别人在说话，暂时不能发送语音！", 3);
                return;
            }
            if (flag)
            {

                filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
                Debuger.Log("FilePath:" + filePath);
                YunVaImSDK.instance.RecordStartRequest(filePath, 0, string.Empty);

            }
            else
            {
                Debuger.Log("停止录音.........");
                YunVaImSDK.instance.RecordStopRequest(StopRecordResponse);
            }

        }

        /// <summary>
        /// Ignores an empty path. Otherwise it uploads the recording and, on a result of 0, sends
        /// the returned URL as a voice chat message; an upload failure is only logged.
        /// </summary>
        private void StopRecordResponse(ImRecordStopResp data)
        {
            if (!string.IsNullOrEmpty(data.strfilepath))
            {
                recordPath = data.strfilepath;
                Debuger.Log("停止录音返回:" + recordPath);
                // Recordings whose time is below 500 get a toast and are never uploaded.
                if (data.time < 500)
                {
                    UIToast.Instance.SetText("语音太短！", 3);
                    return;
                }
                string strSerialNum = DateTime.Now.ToFileTime().ToString();
                YunVaImSDK.instance.UploadFileRequest(recordPath, strSerialNum, delegate (ImUploadFileResp data1)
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
        /// <summary>
        /// Picks one of five battery sprites every 300 seconds, using the value from
        /// GetBatteryLevel.
        /// </summary>
        private IEnumerator UpdataBattery()
        {
            while (true)
            {
                int m_battery = GetBatteryLevel();
                Debuger.Log("m_battery================" + m_battery);
                // The bands are above 80, above 60, above 40, above 20 and everything else, so
                // exactly 80 falls into the second band.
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
        /// Called by the socket with the ping value. No network shows xinhao1. Otherwise a ping
        /// below 50 shows xinhao1, below 100 xinhao2 and below 200 xinhao3, and 200 or more keeps
        /// the previous sprite.
        /// </summary>
        public void updatePing(int b)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Wifi.spriteName = "xinhao1";
            }
            else
            {
                int ping = b;
                if (ping < 50)
                {
                    Wifi.spriteName = "xinhao1";
                }
                else if (ping < 100)
                {
                    Wifi.spriteName = "xinhao2";
                }
                else if (ping < 200)
                {
                    Wifi.spriteName = "xinhao3";
                }
            }
        }
        /// <summary>
        /// Writes month-day:hour:minute every 20 seconds. Only the minute is padded, so five past
        /// nine shows as 9:05.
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
                    TimeLabel.text = string.Format("{0}-{1}:{2}:{3}", now.Month, now.Day, now.Hour, now.Minute);
                }
                yield return new WaitForSeconds(20);
            }
        }
        private int GetBatteryLevel()
        {
            return 70;
        }

        public override void DestroyWindow()
        {
            base.DestroyWindow();
        }
        /// <summary>
        /// Leaves a dissolved room. For roomType 0 it clears the table, shows who dissolved it if
        /// that player is known, clears local user data, hides this window and opens the main menu.
        /// </summary>
        public void MSG_S2C_RoomDisband(string userid)
        {
            Debuger.Log("解散房间回到桌面");
            if(User.Local.LocalUserSHRoom.roomType == 0)
            {
                instance.ClearAgain();
            }
            if (User.Local.LocalUserSHRoom.GetPlayerFromID(userid)!=null)
            {
                // The nickname is looked up before User.Local.Clean is called.
                UIToast.Instance.SetText(User.Local.LocalUserSHRoom.GetPlayerFromID(userid).nickName + "解散了房间。", 3);
            }
            User.Local.Clean();
            TinyFrameWork.UIManager.GetInstance().HideWindow(this.windowID);
            TinyFrameWork.UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
        }  

        
        /// <summary>
        /// Empties the card and chip panel.
        /// </summary>
        private void ClearAgain()
        {
            this.updateCard.ClaearAll();
        }
        /// <summary>
        /// Sends a call after one second; ShowWhosTurn starts this when auto-follow is on.
        /// </summary>
        public IEnumerator Later_MSG_C2S_ZjhSkillGenZhu()
        {
            yield return new WaitForSeconds(1f);
            MSG_C2S_ZjhSkillGenZhu();

        }
        private void MSG_C2S_ZjhSkillGenZhu()
        {
            MessageManager.Instance.MSG_C2S_ZjhSkillGenZhu();
        }
        /// <summary>
        /// Detaches every handler that InitWindowOnAwake attached, so the hidden window no longer
        /// reacts to server messages or ping updates.
        /// </summary>
        public override void HideWindow(Action action = null)
        {
            base.HideWindow(action);
            MessageManager.Instance.Action_S2C_GiftGive -= S2C_GiftGive;
            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest -= MSG_S2C_RoomDisbandRequest;
            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change -= this.MSG_S2C_Player_Online_Change;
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
            MessageManager.Instance.Action_MSG_S2C_RoomZjhInfo -= this.Action_MSG_S2C_RoomZjhInfo;
            MessageManager.Instance.Action_MSG_S2C_BiPai -= Action_MSG_S2C_BiPai;
        }

        /// <summary>
        /// Inverse of the rotation in LoadPlayerData: returns the slot whose player has this table
        /// index. Later matches overwrite earlier ones, and an index that matches no seat returns
        /// 0, the local player's slot.
        /// </summary>
        public int GetAreoIndexByTableIndex(int TableIndex)
        {
            int ReturnAreoIndex = 0;
            if (TableIndex == this.Player0.tableIndex)
            {
                ReturnAreoIndex = 0;
            }
            if (Player1 != null)
            {
                if (TableIndex == this.Player1.tableIndex)
                {
                    ReturnAreoIndex = 1;
                }
            }
            if (Player2 != null)
            {
                if (TableIndex == this.Player2.tableIndex)
                {
                    ReturnAreoIndex = 2;
                }
            }
            if (Player3 != null)
            {
                if (TableIndex == this.Player3.tableIndex)
                {
                    ReturnAreoIndex = 3;
                }
            }
            if (Player4 != null)
            {
                if (TableIndex == this.Player4.tableIndex)
                {
                    ReturnAreoIndex = 4;
                }
            }       
            return ReturnAreoIndex;
        }
        /// <summary>
        /// Converts a seat slot to its player's table index. An empty slot, or a slot outside 0 to
        /// 4, returns 0.
        /// </summary>
        public int GetTableIndexByAreoIndex(int AreoIndex)
        {
            int ReturnTableIndex = 0;
            if (AreoIndex == 0)
            {
                ReturnTableIndex = this.Player0.tableIndex;
            }
            else if (AreoIndex == 1)
            {
                if (Player1 != null)
                {
                    ReturnTableIndex = this.Player1.tableIndex;
                }
            }
            else if (AreoIndex == 2)
            {
                if (Player2 != null)
                {
                    ReturnTableIndex = this.Player2.tableIndex;
                }
            }
            else if (AreoIndex == 3)
            {
                if (Player3 != null)
                {
                    ReturnTableIndex = this.Player3.tableIndex;
                }
            }
            else if (AreoIndex == 4)
            {
                if (Player4 != null)
                {
                    ReturnTableIndex = this.Player4.tableIndex;
                }
            }           
            return ReturnTableIndex;
        }
    }
}
