using System;
using System.Collections.Generic;
using TinyFrameWork;
using UnityEngine;
using System.Collections;
using Common;
using YunvaIM;

namespace BRIDEMEX
{
    /// <summary>
    /// The inspector-assigned references below are dereferenced without null checks in
    /// InitWindowOnAwake and the handlers, so each must be wired in the scene. The static instance
    /// is set on awake, and the result coroutine uses it to reach ClearData.
    /// </summary>
    public class DDZGameMain : UIBaseWindow
    {
        /// <summary>
        /// updatePing changes this sprite's name from the ping value the socket reports, or sets
        /// the first signal sprite when the device has no network.
        /// </summary>
        public UISprite Wifi;                   //网络状态
        /// <summary>
        /// UpdataBattery sets this sprite's name every 300 seconds from GetBatteryLevel.
        /// </summary>
        public UISprite Bat;                   //电池
        /// <summary>
        /// Opens the WindowID_UILiaotian window through ButtonLiaotianClick.
        /// </summary>
        public UIButton ButtonLiaotian;
        public UIButton ButtonSetting;
        /// <summary>
        /// Shown on the ready page only while fewer than three players are in the room; its click
        /// handler refuses to leave once isStartGame is set.
        /// </summary>
        public UIButton ButtonFanHuiDaTing;
        /// <summary>
        /// InitTopData hides this button in match rooms. Its click opens the disband window with a
        /// label mode that depends on whether the game has started.
        /// </summary>
        public UIButton ButtonJieSanFangJian;
        /// <summary>
        /// Wired to onPress rather than onClick, so ButtononPress receives true on press and false
        /// on release, and it records voice between the two.
        /// </summary>
        public UIButton ButtonYuYin;
        /// <summary>
        /// UpdataTime rewrites this label every 20 seconds with the local hour and a zero-padded
        /// minute.
        /// </summary>
        public UILabel LabelTime;
        /// <summary>
        /// InitTopData fills this with the room id, or with the match name in match rooms.
        /// </summary>
        public UILabel LabelRoomID;
        /// <summary>
        /// Round counter written by InitTopData; match rooms add the round number, a fixed game
        /// count of 2 and the player's rank.
        /// </summary>
        public UILabel LabelJuNum;

        /// <summary>
        /// SetReadyAndGame shows this invite button while the player list has fewer than three
        /// entries.
        /// </summary>
        public UIButton ButtonYaoQing;
        /// <summary>
        /// Sends Ready; SetReadyPageZhunBei hides it in match rooms and once the local player's
        /// state is Ready.
        /// </summary>
        public UIButton ButtonZhunBei;

        // Tui Gang Gang (created as roomType 2): the owner's start (773), a bet per region (791).
        public UIButton ButtonKaiShi;
        /// <summary>
        /// Each bet button sends its region index (0, 1 or 2) together with the room's betLimit;
        /// SetTggBet shows or hides the three as a group.
        /// </summary>
        public UIButton ButtonXiaZhu0;
        public UIButton ButtonXiaZhu1;
        public UIButton ButtonXiaZhu2;
        /// <summary>
        /// Shows the bet amount when betting opens, and then the last bettor's nickname, region and
        /// bet.
        /// </summary>
        public UILabel LabelXiaZhu;

        /// <summary>
        /// Seat widget for the local player; LoadPlayerData fills it from GetSelfPlayer.
        /// </summary>
        public LoadPlayer IconSprite0;
        /// <summary>
        /// Seat widget for the player at (own tableIndex + 1) % 3.
        /// </summary>
        public LoadPlayer IconSprite1;
        /// <summary>
        /// Seat widget for the player at (own tableIndex + 2) % 3; IconSprite1 and IconSprite2 are
        /// the two seats that showZuoBi changes.
        /// </summary>
        public LoadPlayer IconSprite2;
        
        /// <summary>
        /// SetReadyAndGame shows exactly one of ReadyPage and GamePage. It shows GamePage once
        /// isStartGame is set and GetALLPlayersIsReady returns true.
        /// </summary>
        public GameObject ReadyPage;
        public GameObject GamePage;

        /// <summary>
        /// Resets the hand selection through updateCard.GravityCards, like the reselect buttons and
        /// a long swipe that ends above y 400.
        /// </summary>
        public UIButton ButtonFuWei;
        /// <summary>
        /// SetGangQiangAndBuQiang shows Qiang and BuQiang together, on the local player's turn
        /// while isQiang is set. They send 1 and 0 through MSG_C2S_DdzQiangDizhu.
        /// </summary>
        public UIButton ButtonQiang;
        public UIButton ButtonBuQiang;

        /// <summary>
        /// SetActionButton shows the seven action buttons below in fixed sets. The SuiYi pair
        /// serves the free-lead case and shares its click handlers with ChongXuan and ChuPai.
        /// </summary>
        public UIButton ButtonChongXuan;
        public UIButton ButtonBuYao0;
        public UIButton ButtonTiShi;
        public UIButton ButtonChuPai;
        /// <summary>
        /// Shares ButtonBuYaoClick with ButtonBuYao0; SetActionButton shows it alone in mode 3.
        /// </summary>
        public UIButton ButtonBuYao1;
        public UIButton ButtonChongXuanSuiYi;
        public UIButton ButtonChuPaiSuiYi;

        /// <summary>
        /// Renders the local hand, the three played-card areas and the bottom cards. The handlers
        /// here read the room state in User.Local.LocalUserSHRoom and pass it in.
        /// </summary>
        public DDZUpdateCard updateCard;

        /// <summary>
        /// ShowDonghuaUISprite animates these effect sprites; HideAllTeXiao hides the first six
        /// before a new effect starts.
        /// </summary>
        public UISprite SpriteChunTian;
        public UISprite SpriteFeiji;
        public UISprite SpriteLianDui;
        public UISprite SpriteShunZi;
        public UISprite SpriteZaDan;
        public UISprite SpriteHuojianWangZA;
        /// <summary>
        /// Second sprite of the id 6 animation, whose frames are cycled alongside
        /// SpriteHuojianWangZA; HideAllTeXiao does not hide it.
        /// </summary>
        public UISprite SpriteFeijishuduxian;

        /// <summary>
        /// Reset and played forward when the SpriteFeiji animation (id 2) starts, so the sprite
        /// moves while its frames change.
        /// </summary>
        public TweenPosition TweenPositionSpriteFeiji;
        /// <summary>
        /// Reset and played forward when the SpriteHuojianWangZA animation (id 6) starts.
        /// </summary>
        public TweenPosition TweenPositionSpriteHuojianWangZA;

        /// <summary>
        /// Frame counts indexed by animation id. Together with times, id 3 has 13 frames over 0.5
        /// s, about 0.038 s per frame, named names[3] followed by 1 to 13. Index 0 is not animated,
        /// and id 2 ignores its count and plays 50 frames.
        /// </summary>
        private int[] counts = new int[] { 0, 11, 14, 13, 13, 10, 12 };
        /// <summary>
        /// Total seconds of each animation; dividing by counts[id] gives the wait per frame.
        /// </summary>
        private float[] times = new float[] { 0, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f, 0.5f };
        /// <summary>
        /// Sprite name prefix per id; a frame number is appended to form each sprite name.
        /// </summary>
        private string[] names = new string[] { "", "春天", "飞机", "连对", "顺子", "炸弹", "尾焰" };
        /// <summary>
        /// Hand cards judged able to beat the last played hand. The turn and swipe handlers
        /// recompute it from the hand and lastOutHand, and it is passed to updateCard when the hand
        /// is redrawn.
        /// </summary>
        List<PuckCard> GreaterCards = new List<PuckCard>();
        /// <summary>
        /// Cards the hint button highlights. ButtonTiShiClick recomputes it after each press, and
        /// the turn and swipe handlers recompute it when there is a hand to beat.
        /// </summary>
        List<PuckCard> RecommendCards = new List<PuckCard>();
        /// <summary>
        /// Sex of the player whose sound was chosen last: 2 selects the ddzg clip prefix and any
        /// other value selects ddzn. ShowTeXiao and ShowWoJiuSheng set it, and the bid buttons read
        /// whatever value is left.
        /// </summary>
        int sex = 1;
        /// <summary>
        /// Scratch clip name built before each BundleManager.LoadAudioClip call.
        /// </summary>
        string topString = string.Empty;

        /// <summary>
        /// Set in InitWindowOnAwake; ShowWindowUIDDZjieguojiesuan calls ClearData through it.
        /// </summary>
        public static DDZGameMain instance;

        /// <summary>
        /// Set in a touch's Began phase and cleared in Ended, so startFingerPos is recorded once
        /// per touch and Moved events are ignored until a start has been recorded.
        /// </summary>
        public bool startPosFlag;
        public Vector2 startFingerPos;
        public Vector2 nowFingerPos;
        public Vector2 endedFingerPos;
        /// <summary>
        /// Update raises this with the start and current touch positions during a horizontal drag
        /// in the hand area; InitWindowOnAwake subscribes Update_Action_UpdateMoveHandCard to it.
        /// </summary>
        public Action<Vector2, Vector2> Action_UpdateMoveHandCard;
        /// <summary>
        /// Raised when a swipe ends; Update_Action_UpdateEndHandCard is subscribed to it and turns
        /// the swiped cards into a selection.
        /// </summary>
        public Action Action_UpdateEndHandCard;

        /// <summary>
        /// Holds the room-setting description from hsRoomSetting.LoadString, set on awake and
        /// refreshed by SetPlayersChatSpriteNull.
        /// </summary>
        public UILabel xianshixinxi;

        /// <summary>
        /// Toggle button for showZuoBi; isShow records whether that method is in its shown state.
        /// </summary>
        public GameObject zuoBiAnNiu;
        bool isShow = false;

        /// <summary>
        /// Its click activates GpsObj and initialises the GPSZuoMaZhi component; ShowWindow
        /// deactivates GpsObj again.
        /// </summary>
        public GameObject GPsButon;
        public GameObject GpsObj;

        void Start()
        {
            // Start runs after InitWindowOnAwake has wired the other buttons. Assigning onClick
            // replaces any earlier handler rather than adding another one.
            UIEventListener.Get(zuoBiAnNiu).onClick = this.showZuoBi;
            UIEventListener.Get(zuoBiAnNiu).onClick = this.showZuoBi;
            UIEventListener.Get(GPsButon).onClick = (go) =>
            {
                GpsObj.SetActive(true);
                GpsObj.GetComponent<GPSZuoMaZhi>().Init();
            };
        }

        /// <summary>
        /// Toggles the marks on the two opponent seats. Turning them on sets isShow even when
        /// User.Local.ZuoBi is not 1; in that case nothing is drawn, but the next click still runs
        /// the hide branch.
        /// </summary>
        void showZuoBi(GameObject o) {
            if (isShow)
            {
                isShow = false;
                IconSprite2.guanZuoBi();
                IconSprite1.guanZuoBi();
            }
            else {
                isShow = true;
                if (User.Local.ZuoBi == 1)
                {
                    // ZuiBiDic is keyed by user id, and each entry is checked against both
                    // opponents. An id that matches neither seat is ignored, and the local seat
                    // IconSprite0 gets no marks here.
                    foreach (var item in MessageManager.Instance.ZuiBiDic)
                    {
                        if (IconSprite2.m_player.userId == item.Key)
                        {
                            IconSprite2.ZuoBiWay(item.Value);
                        }
                        if (IconSprite1.m_player.userId == item.Key)
                        {
                            IconSprite1.ZuoBiWay(item.Value);
                        }
                    }
                }
            }
        }
        // Update is called once per frame
        void Update()
        {
            // The keyboard keys Q, W, A and S drive the deal and swipe code paths directly. Q
            // shows GamePage and plays the face-down first deal.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                GamePage.gameObject.SetActive(true);

                updateCard.FirstUpdateAreo0Card();
            }
            if (Input.GetKeyDown(KeyCode.W))
            {
                // W opens a 17-card hand of PuckCard(0) for the local player without going through
                // the server.
                List<PuckCard> CardsList = new List<PuckCard>(17);
                for (int i = 0; i < 17; i++)
                {
                    PuckCard c1 = new PuckCard(0);
                    CardsList.Add(c1);
                }
                Debuger.Log("拼三张手牌张数：============" + CardsList.Count);
                Player player = User.Local.LocalUserSHRoom.GetSelfPlayer();
                updateCard.OpenUpdateAreo0Card(player, CardsList);
            }
            // Only the first touch is tracked. While the finger moves, a drag counts as a hand
            // swipe when its horizontal distance from the start exceeds 120 pixels and the finger
            // is below y 400.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);
                // Handle finger movements based on touch phase.  
                if (touch.phase == TouchPhase.Began)
                {
                    if (!startPosFlag)
                    {
                        startFingerPos = Input.GetTouch(0).position;
                        Debuger.Log("======开始触摸=====startFingerPos===" + startFingerPos);
                        startPosFlag = true;
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    endedFingerPos = Input.GetTouch(0).position;
                    startPosFlag = false;
                    // On release, a horizontal distance over 120 picks the action by the end
                    // height. Below 400, the end-hand callback selects the swiped cards; otherwise
                    // GravityCards resets the selection. A drag from x 300 to x 450 that ends at y
                    // 350 selects, the same drag ending at y 500 resets, and a 100-pixel drag does
                    // neither.
                    if (Math.Abs(endedFingerPos.x - startFingerPos.x) > 120)
                    {
                        if (endedFingerPos.y < 400)
                        {
                            if (Action_UpdateMoveHandCard != null)
                            {
                                Action_UpdateEndHandCard();
                            }
                        }
                        else
                        {
                            updateCard.GravityCards();
                        }
                    }

                    // Zeroed after each release; startPosFlag is already false, so Moved events
                    // wait for the next Began.
                    startFingerPos = new Vector2(0, 0);
                    nowFingerPos = new Vector2(0, 0);
                    Debuger.Log("======释放触摸=====endedFingerPos===" + endedFingerPos);
                }
                if (touch.phase == TouchPhase.Moved)
                {
                    if (startPosFlag)
                    {
                        nowFingerPos = Input.GetTouch(0).position;
                        // Fires on every Moved event past the threshold, each time with the
                        // original start and the current position, so the callback receives the
                        // whole span rather than an increment.
                        if (Math.Abs(nowFingerPos.x - startFingerPos.x) > 120 && nowFingerPos.y < 400)
                        {
                            if (Action_UpdateMoveHandCard != null)
                            {
                                Action_UpdateMoveHandCard(startFingerPos, nowFingerPos);
                            }
                            Debuger.Log("======触摸中=====nowFingerPos===" + nowFingerPos);
                        }
                    }
                }
            }

            if (Input.GetKeyDown(KeyCode.A))
            {
                // A feeds a fixed drag from (1000, 412) to (198, 643) straight to the move
                // callback, skipping the distance and height checks of the touch path.
                startFingerPos = new Vector2(1000, 412);
                nowFingerPos = new Vector2(198, 643);
                if (Action_UpdateMoveHandCard != null)
                {
                    Action_UpdateMoveHandCard(startFingerPos, nowFingerPos);
                }
                Debuger.Log("======触摸中=====nowFingerPos===" + nowFingerPos);
            }
            if (Input.GetKeyDown(KeyCode.S))
            {
                // S runs the release steps: the end callback and the same resets as a touch's
                // Ended phase, without the distance check.
                startPosFlag = false;
                if (Action_UpdateMoveHandCard != null)
                {
                    Action_UpdateEndHandCard();
                }
                startFingerPos = new Vector2(0, 0);
                nowFingerPos = new Vector2(0, 0);
                Debuger.Log("======释放触摸=====endedFingerPos===" + endedFingerPos);
            }
        }

        /// <summary>
        /// Hides six effect sprites before a new effect starts; SpriteFeijishuduxian is not among
        /// them.
        /// </summary>
        public void HideAllTeXiao()
        {
            SpriteChunTian.gameObject.SetActive(false);
            SpriteFeiji.gameObject.SetActive(false);
            SpriteLianDui.gameObject.SetActive(false);
            SpriteShunZi.gameObject.SetActive(false);
            SpriteZaDan.gameObject.SetActive(false);
            SpriteHuojianWangZA.gameObject.SetActive(false);
        }

        /// <summary>
        /// id and UISprite0 act as parameters of ShowDonghuaUISprite passed through fields: callers
        /// set both and then start the coroutine by name.
        /// </summary>
        int id;
        UISprite UISprite0;
        /// <summary>
        /// Only the id 6 branch uses UISprite1, and only the value 400 case of ShowTeXiao assigns
        /// it.
        /// </summary>
        UISprite UISprite1;
        AudioClip acPuKeValue;
        /// <summary>
        /// Number of seconds IEnumeratorUILuYinBoFangBut waits before clearing the voice-chat
        /// marks.
        /// </summary>
        float bofangcliplength;
        /// <summary>
        /// Started with StartCoroutine by name, so a new effect can stop the running one by the
        /// same name. Many frame waits are shorter than a frame, and Unity resumes a WaitForSeconds
        /// on the first frame after the time has passed. At 60 fps, the id 2 loop of 50 waits of
        /// 0.01 s therefore takes about 50 frames, roughly 0.83 s.
        /// </summary>
        public IEnumerator ShowDonghuaUISprite()
        {
            Debuger.LogError("id===" + id + "    UISprite0===" + UISprite0);
            switch (id)
            {
                case 0:
                    UISprite0.gameObject.SetActive(false);
                    // A zero-second wait still suspends until the next frame, so this branch still
                    // yields once.
                    yield return new WaitForSeconds(0);
                    break;
                case 2:
                    UISprite0.gameObject.SetActive(true);
                    // Frame numbers follow (i + 1) % 15: 1 to 14, then 0, then 1 again, across 50
                    // steps.
                    for (int i = 0; i < 50; i++)
                    {
                        UISprite0.spriteName = names[id] + (i + 1) % 15;
                        yield return new WaitForSeconds(0.01f);
                    }
                    UISprite0.gameObject.SetActive(false);
                    break;
                case 1:
                    UISprite0.gameObject.SetActive(true);
                    for (int i = 0; i < counts[id]; i++)
                    {
                        UISprite0.spriteName = names[id] + (i + 1);
                        yield return new WaitForSeconds(times[id] / counts[id]);
                    }
                    // After the frames, the spring clip is chosen by sex, so the sound plays when
                    // the animation ends rather than when it starts.
                    if (sex == 2)
                    {
                        topString = "ddzg春天";
                    }
                    else
                    {
                        topString = "ddzn春天";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");

                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    UISprite0.gameObject.SetActive(false);
                    break;
                case 3:
                case 4:
                case 5:
                    UISprite0.gameObject.SetActive(true);
                    for (int i = 0; i < counts[id]; i++)
                    {
                        UISprite0.spriteName = names[id] + (i + 1);
                        yield return new WaitForSeconds(times[id] / counts[id]);
                    }
                    UISprite0.gameObject.SetActive(false);
                    break;
                case 6:
                    UISprite0.gameObject.SetActive(true);
                    for (int i = 0; i < counts[id]; i++)
                    {
                        UISprite0.spriteName = names[id] + (i + 1);
                        // The second sprite's frame is (i + 1) % 9, cycling through 1 to 8 and 0,
                        // while the main sprite counts 1 to 12 over 0.5 s.
                        UISprite1.spriteName = "速度线" + ((i + 1) % 9);
                        yield return new WaitForSeconds(times[id] / counts[id]);
                    }
                    UISprite0.gameObject.SetActive(false);
                    break;
                default:
                    UISprite0.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0);
                    break;
            }
        }

        #region 重写父类
        /// <summary>
        /// Runs once from InitWindowOnAwake, before the handlers are wired. It sets the show, type
        /// and collider modes of windowData and then clears updateCard's copy of played cards.
        /// </summary>
        public override void InitWindowData()
        {
            base.InitWindowData();

            windowData.showMode = UIWindowShowMode.HideOther;       //显示模式 HideOther(隐藏其他窗口) NoHide(不隐藏其他窗口)
            windowData.windowType = UIWindowType.Normal;        //窗口类型 Normal普通窗口 Fixed固定窗口 PopUp弹出窗口
            windowData.colliderMode = UIWindowColliderMode.Normal; //碰撞体模式

            // 清空牌局出牌副本
            updateCard.ClaearAll();
        }

        //音效
        public void InitMusicData()
        {
            // A stored choice of 1, 2 or 3 is passed to AgainYinYue. Anything else, including the
            // 0 that PlayerPrefs.GetInt returns for a missing key, falls back to 1.
            if (PlayerPrefs.GetInt("bgyingyue") == 1 || PlayerPrefs.GetInt("bgyingyue") == 2 || PlayerPrefs.GetInt("bgyingyue") == 3)
            {
                MusicManager.Instance.AgainYinYue(PlayerPrefs.GetInt("bgyingyue"));
            }
            else
            {
                MusicManager.Instance.AgainYinYue(1);
            }
        }

        /// <summary>
        /// Hides the sprite, text and emoji chat bubbles on all three seats and refreshes the
        /// room-setting text. ShowWindow and ClearData call it before InitData.
        /// </summary>
        public void SetPlayersChatSpriteNull()
        {//初始聊天则两个人物的聊天信息必须设置为空
            IconSprite0.ChatSprite.gameObject.SetActive(false);
            IconSprite1.ChatSprite.gameObject.SetActive(false);
            IconSprite2.ChatSprite.gameObject.SetActive(false);

            IconSprite0.ChatSpriteString.gameObject.SetActive(false);
            IconSprite1.ChatSpriteString.gameObject.SetActive(false);
            IconSprite2.ChatSpriteString.gameObject.SetActive(false);

            IconSprite0.ChatSpriteBiaoqing.gameObject.SetActive(false);
            IconSprite1.ChatSpriteBiaoqing.gameObject.SetActive(false);
            IconSprite2.ChatSpriteBiaoqing.gameObject.SetActive(false);

            xianshixinxi.text = User.Local.LocalUserSHRoom.hsRoomSetting.LoadString();
        }

        /// <summary>
        /// Subscribes to room-info updates on each show; HideWindow removes the same handler, so a
        /// show-and-hide cycle leaves no extra subscription. Chat bubbles and music are reset
        /// before InitData refreshes the labels, seats and pages.
        /// </summary>
        public override void ShowWindow()
        {
            base.ShowWindow();

            MessageManager.Instance.Action_S2C_RoomInfo += Action_S2C_RoomInfo_My;
            SetPlayersChatSpriteNull();
            InitMusicData();
            InitData();
            // GpsObj starts hidden on each show; only the GPS button activates it.
            GpsObj.SetActive(false);
        }

        /// <summary>
        /// Runs the ShowWindow refresh without touching subscriptions or GPS. The match-result
        /// coroutine calls it after setting isStartGame to false, so SetReadyAndGame then shows
        /// ReadyPage.
        /// </summary>
        public void ClearData()
        {
            ClearDDZRoomData();
            SetPlayersChatSpriteNull();
            InitMusicData();
            InitData();
        }

        /// <summary>
        /// The room model is cleared first, and the bottom-card and played-card views are redrawn
        /// after it.
        /// </summary>
        public void ClearDDZRoomData()
        {
            User.Local.LocalUserSHRoom.ClearDDZRoomData();

            updateCard.UpdateDiPai();

            updateCard.clearAllOutHand();
        }

        void ButtonChongXuanClick(GameObject button)
        {
            // Shared by ButtonChongXuan and ButtonChongXuanSuiYi.
            Debuger.Log("重选------------------------");
            updateCard.GravityCards();
        }

        void ButtonBuYaoClick(GameObject button)
        {
            // Shared by both pass buttons. It sends an empty hand string through the same
            // MSG_C2S_DdzHandOut that ButtonChuPaiClick uses for a real play.
            Debuger.Log("不要------------------------");
            MessageManager.Instance.MSG_C2S_DdzHandOut("");
        }

        void ButtonTiShiClick(GameObject button)
        {
            // The first press highlights RecommendCards if a turn handler already filled it;
            // otherwise it computes RecommendCards from GreaterCards against lastOutHand. After
            // drawing, RecommendCards is recomputed from the whole hand against the set just
            // shown, and the next press displays that new set.
            Debuger.Log("提示------------------------");
            Debuger.Log("提示要出的牌：" + CardRules.ChuPai(RecommendCards));

            if (RecommendCards != null && RecommendCards.Count > 0)
            {
                updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true, RecommendCards);
            }
            else
            {
                RecommendCards = CardRules.MyselfCardsRecommendCards(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true, RecommendCards);
            }

            //提示玩家出最小的牌
            RecommendCards = CardRules.MyselfCardsRecommendCards(User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, RecommendCards);
        }

        void ButtonChuPaiClick(GameObject button)
        {
            // GameObject.Find returns only active objects, so GamePage must be active.
            // CheckSelectCards returns an empty string for a selection it rejects, which gets a
            // toast and a reset; any other string is sent as the played hand. zhidongchupai also
            // calls this method to submit a last card.
            Debuger.Log("出牌-----------------发牌-------");
            PlayCard playCard = GameObject.Find("GamePage/0areo/Hand").GetComponent<PlayCard>();
            string send = playCard.CheckSelectCards();//其中一个检查选中的牌是否符合要求
            if (send.Equals(string.Empty))
            {
                UIToast.Instance.SetText("您选的牌型不符合要求！", 1);
                updateCard.GravityCards();
            }
            else
            {
                MessageManager.Instance.MSG_C2S_DdzHandOut(send);
            }
        }

        public void SetActionButton(int showid)
        {
            // Mode 0 hides all seven buttons. Mode 1 shows only the SuiYi reselect and play pair
            // for a free lead. Mode 2 shows reselect, pass, hint and play. Mode 3 shows only
            // ButtonBuYao1. Mode 4 shows reselect, hint and play but leaves ButtonBuYao0 in its
            // previous state. Other values change nothing.
            switch (showid)
            {
                case 0:
                    ButtonChongXuan.gameObject.SetActive(false);
                    ButtonBuYao0.gameObject.SetActive(false);
                    ButtonTiShi.gameObject.SetActive(false);
                    ButtonChuPai.gameObject.SetActive(false);
                    ButtonBuYao1.gameObject.SetActive(false);
                    ButtonChongXuanSuiYi.gameObject.SetActive(false);
                    ButtonChuPaiSuiYi.gameObject.SetActive(false);
                    break;
                case 1:
                    ButtonChongXuan.gameObject.SetActive(false);
                    ButtonBuYao0.gameObject.SetActive(false);
                    ButtonTiShi.gameObject.SetActive(false);
                    ButtonChuPai.gameObject.SetActive(false);
                    ButtonBuYao1.gameObject.SetActive(false);
                    ButtonChongXuanSuiYi.gameObject.SetActive(true);
                    ButtonChuPaiSuiYi.gameObject.SetActive(true);

                    break;
                case 2:
                    ButtonChongXuan.gameObject.SetActive(true);
                    ButtonBuYao0.gameObject.SetActive(true);
                    ButtonTiShi.gameObject.SetActive(true);
                    ButtonChuPai.gameObject.SetActive(true);
                    ButtonBuYao1.gameObject.SetActive(false);
                    ButtonChongXuanSuiYi.gameObject.SetActive(false);
                    ButtonChuPaiSuiYi.gameObject.SetActive(false);
                    break;
                case 3:
                    ButtonChongXuan.gameObject.SetActive(false);
                    ButtonBuYao0.gameObject.SetActive(false);
                    ButtonTiShi.gameObject.SetActive(false);
                    ButtonChuPai.gameObject.SetActive(false);
                    ButtonBuYao1.gameObject.SetActive(true);
                    ButtonChongXuanSuiYi.gameObject.SetActive(false);
                    ButtonChuPaiSuiYi.gameObject.SetActive(false);
                    break;
                case 4:
                    ButtonChongXuan.gameObject.SetActive(true);
                    ButtonTiShi.gameObject.SetActive(true);
                    ButtonChuPai.gameObject.SetActive(true);
                    ButtonBuYao1.gameObject.SetActive(false);
                    ButtonChongXuanSuiYi.gameObject.SetActive(false);
                    ButtonChuPaiSuiYi.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
        public override void InitWindowOnAwake()
        {
            // windowID is set before base.InitWindowOnAwake, and InitWindowData runs before
            // updateCard.InitData and the handler wiring. Each += here has a matching -= in
            // DestroyWindow, and the two lists must be kept in step when a subscription is added.
            windowID = WindowID.WindowID_DDZUIGameMain;
            base.InitWindowOnAwake();
            InitWindowData();
            instance = this;
            updateCard.InitData();
            UIEventListener.Get(ButtonLiaotian.gameObject).onClick = ButtonLiaotianClick;
            UIEventListener.Get(ButtonSetting.gameObject).onClick = ButtonSettingClick;
            UIEventListener.Get(ButtonFanHuiDaTing.gameObject).onClick = ButtonFanHuiDaTingClick;
            UIEventListener.Get(ButtonJieSanFangJian.gameObject).onClick = ButtonJieSanFangJianClick;
            UIEventListener.Get(ButtonYuYin.gameObject).onPress = ButtononPress;
            UIEventListener.Get(ButtonZhunBei.gameObject).onClick = ButtonZhunBeiClick;
            UIEventListener.Get(ButtonYaoQing.gameObject).onClick = ButtonYaoQingClick;
            UIEventListener.Get(ButtonBuQiang.gameObject).onClick = ButtonBuQiangClick;
            UIEventListener.Get(ButtonQiang.gameObject).onClick = ButtonQiangClick;
            UIEventListener.Get(ButtonFuWei.gameObject).onClick = ButtonFuWeiClick;

            UIEventListener.Get(ButtonChongXuan.gameObject).onClick = ButtonChongXuanClick;
            // Both pass buttons share one handler, as do the two reselect buttons and the two play
            // buttons.
            UIEventListener.Get(ButtonBuYao0.gameObject).onClick = ButtonBuYaoClick;
            UIEventListener.Get(ButtonTiShi.gameObject).onClick = ButtonTiShiClick;
            UIEventListener.Get(ButtonChuPai.gameObject).onClick = ButtonChuPaiClick;

            UIEventListener.Get(ButtonBuYao1.gameObject).onClick = ButtonBuYaoClick;
            UIEventListener.Get(ButtonChongXuanSuiYi.gameObject).onClick = ButtonChongXuanClick;
            UIEventListener.Get(ButtonChuPaiSuiYi.gameObject).onClick = ButtonChuPaiClick;
            // The start button sends MSG_C2S_StartTgg directly, and the bet buttons pass the fixed
            // region indexes 0 to 2.
            UIEventListener.Get(ButtonKaiShi.gameObject).onClick = go => MessageManager.Instance.MSG_C2S_StartTgg();
            UIEventListener.Get(ButtonXiaZhu0.gameObject).onClick = go => ButtonXiaZhuClick(0);
            UIEventListener.Get(ButtonXiaZhu1.gameObject).onClick = go => ButtonXiaZhuClick(1);
            UIEventListener.Get(ButtonXiaZhu2.gameObject).onClick = go => ButtonXiaZhuClick(2);
            // The bet buttons start hidden and are shown only by the start-bet message.
            SetTggBet(false);

            // Server messages arrive through these MessageManager actions; most handlers return at
            // once unless the room's roomType is 2.
            MessageManager.Instance.Action_S2C_GiftGive += S2C_GiftGive;
            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest += MSG_S2C_RoomDisbandRequest;//有人解散房间
            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change += MSG_S2C_Player_Online_Change;//玩家上线或下线
            MessageManager.Instance.Action_MSG_S2C_RoomDisband += MSG_S2C_RoomDisband;//房间解散
            MessageManager.Instance.Action_MSG_TiRen += Action_MSG_TiRen;
            MessageManager.Instance.Action_MSG_S2C_ChatVoice += UpdateMSG_S2C_ChatVoice;
            MessageManager.Instance.Action_MSG_S2C_ChatString += UpdateMSG_S2C_ChatString;

            //斗地主需要的消息
            MessageManager.Instance.Action_MSG_S2C_StartGame += UpdateMSG_S2C_StartGame;
            MessageManager.Instance.Action_MSG_S2C_ChuPai += UpdateMSG_S2C_ChuPai;
            MessageManager.Instance.Action_MSG_S2C_DdzQiangDizhu += UpdateMSG_S2C_DdzQiangDizhu;

            MessageManager.Instance.Action_MSG_S2C_DdzDiPai += UpdateMSG_S2C_DdzDiPai;
            MessageManager.Instance.Action_MSG_S2C_HandUpdates += UpdateMSG_S2C_HandUpdates;
            MessageManager.Instance.Action_MSG_S2C_DdzHandOut += UpdateMSG_S2C_DdzHandOut;
            MessageManager.Instance.Action_MSG_S2C_DdzTable += UpdateMSG_S2C_DdzTable;
            MessageManager.Instance.Action_MSG_S2C_Ddz_GAME_END += UpdateAction_MSG_S2C_Ddz_GAME_END;
            MessageManager.Instance.Action_MSG_S2C_TggGameOver += UpdateAction_MSG_S2C_TggGameOver;
            MessageManager.Instance.Action_MSG_S2C_TggStartBet += UpdateAction_MSG_S2C_TggStartBet;
            MessageManager.Instance.Action_MSG_S2C_Bet += UpdateAction_MSG_S2C_Bet;
            MessageManager.Instance.Action_MSG_S2C_TggFaPai += UpdateAction_MSG_S2C_TggFaPai;
            MessageManager.Instance.Action_MSG_S2C_Ddz_ALL_END += UpdateAction_MSG_S2C_Ddz_ALL_END;
            //----
            MessageManager.Instance.Action_MSG_S2C_NoPeopleQiang += UpdateAction_MSG_S2C_NoPeopleQiang;
            MessageManager.Instance.Action_MSG_S2C_Match_RoundEnd += UpdateAction_MSG_S2C_Match_RoundEnd;
            MessageManager.Instance.Action_MSG_S2C_Match_Result += UpdateAction_MSG_S2C_Match_Result;
            MessageManager.Instance.Action_MSG_S2C_Match_EnterRoom += Update_MSG_S2C_Match_EnterRoom;

            //和网络相关
            MMOGameSocket.Instance.OnConnectUpdatePing += updatePing;

            // Update raises these two actions from touch input; subscribing here routes swipes
            // into the hand-selection handlers.
            Action_UpdateMoveHandCard += Update_Action_UpdateMoveHandCard;
            Action_UpdateEndHandCard += Update_Action_UpdateEndHandCard;

            xianshixinxi.text = User.Local.LocalUserSHRoom.hsRoomSetting.LoadString();
        }

        void ButtonFuWeiClick(GameObject go)
        {
            updateCard.GravityCards();
        }

        void Update_Action_UpdateEndHandCard()
        {
            // Runs when a swipe ends while isStartGame is set and GetALLPlayersIsReady returns
            // true. It turns the swiped cards into a selection and redraws the hand, then redraws
            // it again for the turn state. The flag is false outside the local play turn or on a
            // free lead, and true, with GreaterCards and RecommendCards recomputed, when there is
            // a hand to beat.
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
            {
                PlayCard playCard = GameObject.Find("GamePage/0areo/Hand").GetComponent<PlayCard>();
                List<PuckCard> selectCards = playCard.CheckHuaDongSelectCards();
                Debuger.LogError("Update_Action_UpdateEndHandCard---");
                updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true, selectCards);

                if (!User.Local.LocalUserSHRoom.isQiang && User.Local.LocalUserSHRoom.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex)
                {
                    // A lastUserId that is null, empty or the local id counts as no hand to beat,
                    // so the local player leads.
                    if (User.Local.LocalUserSHRoom.lastUserId == null || User.Local.LocalUserSHRoom.lastUserId.Equals(string.Empty) || User.Local.LocalUserSHRoom.lastUserId.Equals(User.Local.id))
                    {//轮到出牌，但没人出牌
                        updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, false, selectCards);
                    }
                    else
                    {
                        GreaterCards = CardRules.MyselfCardsGreaterLastCards(User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("能出的牌===" + CardRules.ChuPai(GreaterCards));

                        RecommendCards = CardRules.MyselfCardsRecommendCards(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("推荐的牌===" + CardRules.ChuPai(RecommendCards));

                        updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true, selectCards);
                    }
                }
                else
                {
                    updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, false, selectCards);
                }
            }
        }

        void Update_Action_UpdateMoveHandCard(Vector2 arg1, Vector2 arg2)
        {
            // Uses the same turn branching as the end-of-swipe handler, but passes the raw start
            // and current positions to the position-based UpdateAreo0Card overload instead of a
            // card list.
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
            {
                Debuger.LogError("Update_Action_UpdateMoveHandCard---arg1==" + arg1 + "   arg2==" + arg2);
                if (!User.Local.LocalUserSHRoom.isQiang && User.Local.LocalUserSHRoom.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex)
                {
                    if (User.Local.LocalUserSHRoom.lastUserId == null || User.Local.LocalUserSHRoom.lastUserId.Equals(string.Empty) || User.Local.LocalUserSHRoom.lastUserId.Equals(User.Local.id))
                    {//轮到出牌，但没人出牌
                        updateCard.UpdateAreo0Card(arg1, arg2, User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, false);
                    }
                    else
                    {
                        GreaterCards = CardRules.MyselfCardsGreaterLastCards(User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("能出的牌===" + CardRules.ChuPai(GreaterCards));
                        RecommendCards = CardRules.MyselfCardsRecommendCards(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("推荐的牌===" + CardRules.ChuPai(RecommendCards));
                        updateCard.UpdateAreo0Card(arg1, arg2, User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true);
                    }
                }
                else
                {
                    updateCard.UpdateAreo0Card(arg1, arg2, User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, false);
                }
            }
        }

        public void Update_MSG_S2C_Match_EnterRoom(int roomId)
        {
            // Entering a match room closes the advancement window that ShowWindowUIJinJi opened.
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            Debuger.LogError("Update_MSG_S2C_Match_EnterRoom------------");
            UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJinJiDDZ);
        }

        public void UpdateAction_MSG_S2C_Match_Result()
        {
            // Logs before the roomType check; the award window appears five seconds later through
            // a coroutine started by name.
            Debuger.LogError("UpdateAction_MSG_S2C_Match_Result------------ShowWindowUIJiangZhuang");
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            StartCoroutine("ShowWindowUIJiangZhuang");
        }

        IEnumerator ShowWindowUIJiangZhuang()
        {
            // Waits 5 s, then shows the award window and passes it match_Result; the cast result
            // is used without a null check.
            yield return new WaitForSeconds(5);
            UIJiangZhuang UIJiangZhuang = (UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiangZhuang, null) as UIJiangZhuang);
            UIJiangZhuang.InitData(User.Local.LocalUserSHRoom.match_Result);
        }

        public void UpdateAction_MSG_S2C_Match_RoundEnd()
        {
            Debuger.LogError("UpdateAction_MSG_S2C_Match_RoundEnd------------ShowWindowUIJinJi");
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            StartCoroutine("ShowWindowUIJinJi");
        }

        IEnumerator ShowWindowUIJinJi()
        {
            // Waits 4 s, then shows the advancement window with match_RoundEnd; the cast result is
            // used without a null check.
            yield return new WaitForSeconds(4);
            UIJinJiDDZ UIJinJi = (UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJinJiDDZ, null) as UIJinJiDDZ);
            UIJinJi.InitData(User.Local.LocalUserSHRoom.match_RoundEnd);
        }

        public void UpdateAction_MSG_S2C_NoPeopleQiang()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            Debuger.LogError("清空所有人的手牌");
            // Calls the card-list overload with every argument null to empty the hand display.
            updateCard.UpdateAreo0Card(null, null, null, false, null);
        }

        public void UpdateAction_MSG_S2C_Ddz_ALL_END()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Plays the click clip, then opens WindowID_UIDDZPaijujieshu.
            AudioClip ac = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(ac);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIDDZPaijujieshu);
        }

        public void UpdateAction_MSG_S2C_TggGameOver()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Refreshes the top labels through InitTopData, which also starts the clock and
            // battery coroutines.
            InitTopData();
        }

        /// <summary>
        /// Tui Gang Gang: betting opens (4900) until the tiles are dealt (4896); each region's
        /// button bets the room's betLimit, and every bet (4887) is shown with its region.
        /// </summary>
        public void UpdateAction_MSG_S2C_TggStartBet()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // The start button is hidden once betting opens; SetReadyAndGame decides it again on
            // the next refresh. The label shows betLimit, the amount that each bet button sends.
            ButtonKaiShi.gameObject.SetActive(false);
            SetTggBet(true);
            LabelXiaZhu.text = "下注：" + User.Local.LocalUserSHRoom.hsRoomSetting.betLimit;
        }

        public void UpdateAction_MSG_S2C_Bet(string userId)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Looks up the bettor by id; the label shows player.index as the region and player.bet
            // as the amount.
            Player player = User.Local.LocalUserSHRoom.GetPlayerFromID(userId);
            LabelXiaZhu.text = player.nickName + " 下注 " + player.index + "门 " + player.bet;
        }

        public void UpdateAction_MSG_S2C_TggFaPai()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Dealing ends betting, so the three bet buttons are hidden.
            SetTggBet(false);
        }

        void SetTggBet(bool isShow)
        {
            // The parameter hides the isShow field used by showZuoBi, so this method leaves that
            // field unchanged.
            ButtonXiaZhu0.gameObject.SetActive(isShow);
            ButtonXiaZhu1.gameObject.SetActive(isShow);
            ButtonXiaZhu2.gameObject.SetActive(isShow);
        }

        void ButtonXiaZhuClick(int index)
        {
            // Sends the region index with the fixed betLimit: with betLimit 10, ButtonXiaZhu1
            // sends MSG_C2S_Bet(1, 10).
            MessageManager.Instance.MSG_C2S_Bet(index, User.Local.LocalUserSHRoom.hsRoomSetting.betLimit);
        }

        public void UpdateAction_MSG_S2C_Ddz_GAME_END()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // At round end, the action buttons and countdowns are hidden and the pass marks
            // cleared. Each opponent's area then shows ddzResult.hand, the local area is emptied,
            // and lastOutCard is put back in the area of lastOutUserId. That overwrite must follow
            // the result display, or the remaining hand would replace the last play.
            SetActionButton(0);
            LoadPlayerDaoJiShi(false);

            SetDDZSpriteBuYao("");

            Player p0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 3);
            Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 3);

            updateCard.UpdateAreo0OutHand(p0, null);
            updateCard.UpdateAreo1OutHand(p1, p1.ddzResult.hand);
            updateCard.UpdateAreo2OutHand(p2, p2.ddzResult.hand);

            if (User.Local.LocalUserSHRoom.lastOutUserId == p0.userId)
            {
                updateCard.UpdateAreo0OutHand(p0, User.Local.LocalUserSHRoom.lastOutCard.cards);
            }
            else if (User.Local.LocalUserSHRoom.lastOutUserId == p1.userId)
            {
                updateCard.UpdateAreo1OutHand(p1, User.Local.LocalUserSHRoom.lastOutCard.cards);
            }
            else if (User.Local.LocalUserSHRoom.lastOutUserId == p2.userId)
            {
                updateCard.UpdateAreo2OutHand(p2, User.Local.LocalUserSHRoom.lastOutCard.cards);
            }

            // A spring result plays animation id 1 on SpriteChunTian after stopping any running
            // effect coroutine.
            if (User.Local.LocalUserSHRoom.isChunTian)
            {
                id = 1;
                UISprite0 = SpriteChunTian;
                HideAllTeXiao();
                StopCoroutine("ShowDonghuaUISprite");
                StartCoroutine("ShowDonghuaUISprite");
            }
            // Started by enumerator rather than by name, so StopCoroutine with the effect's name
            // does not affect it.
            StartCoroutine(ShowWindowUIDDZjieguojiesuan());
        }

        IEnumerator ShowWindowUIDDZjieguojiesuan()
        {
            // In a match room, the coroutine waits 3 s, shows the match result, marks the game not
            // started, resets the table, and hides the result 2 s later. Other rooms show the
            // normal result window after 3 s and leave it open.
            if (User.Local.LocalUserSHRoom.isMatchRoom)
            {
                yield return new WaitForSeconds(3);
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIDDZjieguojiesuan_match);

                User.Local.LocalUserSHRoom.isStartGame = false;
                instance.ClearData();

                yield return new WaitForSeconds(2);

                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIDDZjieguojiesuan_match);
            }
            else
            {
                yield return new WaitForSeconds(3);
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIDDZjieguojiesuan);
            }
        }

        public void UpdateMSG_S2C_DdzTable()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Passes -1, the default of SetPlayerLabelShouPaiShuLiang, whereas StartGame and
            // QiangDizhu pass 0.
            SetPlayerLabelShouPaiShuLiang(-1);
        }

        public void UpdateMSG_S2C_DdzHandOut(string useid)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            Player p0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 3);
            Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 3);

            // The player who just played and the seat before them keep their out-hand cards, and
            // the seat after the player is cleared. If p1 played, p0 and p1 show outHand.cards and
            // p2 is emptied; if p2 played, p1 and p2 show their cards and p0 is emptied.
            if (useid.Equals(p0.userId))
            {
                updateCard.UpdateAreo0OutHand(p0, p0.outHand.cards);
                updateCard.UpdateAreo1OutHand(p1, null);
                updateCard.UpdateAreo2OutHand(p2, p2.outHand.cards);
            }
            else if (useid.Equals(p1.userId))
            {
                updateCard.UpdateAreo0OutHand(p0, p0.outHand.cards);
                updateCard.UpdateAreo1OutHand(p1, p1.outHand.cards);
                updateCard.UpdateAreo2OutHand(p2, null);
            }
            else if (useid.Equals(p2.userId))
            {
                updateCard.UpdateAreo0OutHand(p0, null);
                updateCard.UpdateAreo1OutHand(p1, p1.outHand.cards);
                updateCard.UpdateAreo2OutHand(p2, p2.outHand.cards);
            }

            // outHand.value of the play picks the sound and effect in ShowTeXiao.
            ShowTeXiao(useid, User.Local.LocalUserSHRoom.GetPlayerFromID(useid).outHand.value);
        }

        public void ShowTeXiao(string useid, int value)
        {
            // Sorting comes first because cases 0 and 1 read cards[0].weight, so those values need
            // a non-empty list; the sort's result is not captured, so any effect comes through the
            // list passed in.
            CardRules.SortCards(User.Local.LocalUserSHRoom.GetPlayerFromID(useid).outHand.cards, false);
            sex = User.Local.LocalUserSHRoom.GetPlayerFromID(useid).sex;

            // Values 0 and 1 append the first card's weight to the clip name; 2, 3, 4, 9 and 10
            // play a fixed clip; 100 also shows the pass mark. Values 5, 6, 7, 8, 200 and 400
            // start animations with ids 4, 3, 2, 2, 5 and 6. Unlisted values play nothing, and
            // ShowWoJiuSheng starts in every case.
            switch (value)
            {
                case 0:
                    if (sex == 2)
                    {
                        topString = "ddzg";
                    }
                    else
                    {
                        topString = "ddzn";
                    }
                    // For a single whose first card has weight 5, played by a player whose sex is
                    // 1, the clip name is ddzn followed by 5.
                    acPuKeValue = BundleManager.LoadAudioClip(topString + User.Local.LocalUserSHRoom.GetPlayerFromID(useid).outHand.cards[0].weight, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 1:
                    if (sex == 2)
                    {
                        topString = "ddzg对";
                    }
                    else
                    {
                        topString = "ddzn对";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString + User.Local.LocalUserSHRoom.GetPlayerFromID(useid).outHand.cards[0].weight, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 2:
                    if (sex == 2)
                    {
                        topString = "ddzg三个";
                    }
                    else
                    {
                        topString = "ddzn三个";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 3:
                    if (sex == 2)
                    {
                        topString = "ddzg三带一";
                    }
                    else
                    {
                        topString = "ddzn三带一";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 4:
                    if (sex == 2)
                    {
                        topString = "ddzg三带一对";
                    }
                    else
                    {
                        topString = "ddzn三带一对";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 9:
                    if (sex == 2)
                    {
                        topString = "ddzn四带二";
                    }
                    else
                    {
                        topString = "ddzn四带二";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 10:
                    if (sex == 2)
                    {
                        topString = "ddzg四带两对";
                    }
                    else
                    {
                        topString = "ddzn四带两对";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 100:
                    SetDDZSpriteBuYao(useid);
                    if (sex == 2)
                    {
                        topString = "ddzg不要";
                    }
                    else
                    {
                        topString = "ddzn不要";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    break;
                case 7:
                case 8:
                    if (sex == 2)
                    {
                        topString = "ddzg飞机";
                    }
                    else
                    {
                        topString = "ddzn飞机";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    // id and UISprite0 must be set before StartCoroutine, since the coroutine
                    // reads these fields; the tween restarts from its first position each time.
                    id = 2;
                    UISprite0 = SpriteFeiji;
                    HideAllTeXiao();
                    TweenPositionSpriteFeiji.ResetToBeginning();
                    TweenPositionSpriteFeiji.PlayForward();
                    StopCoroutine("ShowDonghuaUISprite");
                    StartCoroutine("ShowDonghuaUISprite");
                    break;
                case 6:
                    if (sex == 2)
                    {
                        topString = "ddzg连对";
                    }
                    else
                    {
                        topString = "ddzn连对";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    id = 3;
                    UISprite0 = SpriteLianDui;
                    HideAllTeXiao();
                    StopCoroutine("ShowDonghuaUISprite");
                    StartCoroutine("ShowDonghuaUISprite");
                    break;
                case 5:
                    if (sex == 2)
                    {
                        topString = "ddzg顺子";
                    }
                    else
                    {
                        topString = "ddzn顺子";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    id = 4;
                    UISprite0 = SpriteShunZi;
                    HideAllTeXiao();
                    StopCoroutine("ShowDonghuaUISprite");
                    StartCoroutine("ShowDonghuaUISprite");
                    break;
                case 200:
                    if (sex == 2)
                    {
                        topString = "ddzg炸弹";
                    }
                    else
                    {
                        topString = "ddzn炸弹";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    id = 5;
                    UISprite0 = SpriteZaDan;
                    HideAllTeXiao();
                    StopCoroutine("ShowDonghuaUISprite");
                    StartCoroutine("ShowDonghuaUISprite");
                    break;
                case 400:
                    if (sex == 2)
                    {
                        topString = "ddzg王炸";
                    }
                    else
                    {
                        topString = "ddzn王炸";
                    }
                    acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(acPuKeValue);
                    // Only this case assigns UISprite1, which the id 6 branch of
                    // ShowDonghuaUISprite needs.
                    id = 6;
                    UISprite0 = SpriteHuojianWangZA;
                    UISprite1 = SpriteFeijishuduxian;
                    HideAllTeXiao();
                    TweenPositionSpriteHuojianWangZA.ResetToBeginning();
                    TweenPositionSpriteHuojianWangZA.PlayForward();
                    StopCoroutine("ShowDonghuaUISprite");
                    StartCoroutine("ShowDonghuaUISprite");
                    break;
                default:
                    break;
            }
            StartCoroutine(ShowWoJiuSheng(useid));
        }

        public IEnumerator ShowWoJiuSheng(string useid)
        {
            // Runs 0.5 s after the play sound. sex is read again after the wait, so the clip
            // matches this player even if another play changed the shared field in the meantime. A
            // handSize of 2 or 1 plays the matching warning clip and shows the warning mark.
            yield return new WaitForSeconds(0.5f);

            sex = User.Local.LocalUserSHRoom.GetPlayerFromID(useid).sex;
            if (sex == 2)
            {
                topString = "ddzg";
            }
            else
            {
                topString = "ddzn";
            }
            if (User.Local.LocalUserSHRoom.GetPlayerFromID(useid).handSize == 2)
            {
                if (sex == 2)
                {
                    topString = "ddzg我就两张牌了";
                }
                else
                {
                    topString = "ddzn我就两张牌了";
                }
                acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(acPuKeValue);
                SetDDZSpriteJingBao(useid);
            }
            if (User.Local.LocalUserSHRoom.GetPlayerFromID(useid).handSize == 1)
            {
                if (sex == 2)
                {
                    topString = "ddzg我就一张牌了";
                }
                else
                {
                    topString = "ddzn我就一张牌了";
                }
                acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(acPuKeValue);
                SetDDZSpriteJingBao(useid);
            }
        }

        public void SetDDZSpriteJingBao(string userid)
        {
            // Passes the same user id to all three seat widgets instead of picking a seat here;
            // the pass-mark and chat methods follow the same pattern.
            IconSprite0.SetDDZSpriteJingBao(userid);
            IconSprite1.SetDDZSpriteJingBao(userid);
            IconSprite2.SetDDZSpriteJingBao(userid);
        }

        public void SetDDZSpriteBuYao(string userid)
        {
            IconSprite0.SetSpriteBuYao(userid);
            IconSprite1.SetSpriteBuYao(userid);
            IconSprite2.SetSpriteBuYao(userid);
        }

        public void UpdateMSG_S2C_HandUpdates()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Redraws the local hand after a server hand update, with the current GreaterCards and
            // the flag set to false.
            updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, false);
        }

        public void UpdateMSG_S2C_DdzDiPai()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Shows the landlord marks and redraws the bottom cards when the bottom cards arrive.
            SetPlayersDizZhu(true);
            updateCard.UpdateDiPai();
        }

        public void SetPlayerLabelShouPaiShuLiang(int init = -1)
        {
            // -1 is the default; callers pass 0 at game start and after a bid.
            IconSprite0.SetLabelShouPaiShuLiang(init);
            IconSprite1.SetLabelShouPaiShuLiang(init);
            IconSprite2.SetLabelShouPaiShuLiang(init);
        }

        public void SetPlayersDizZhu(bool isshow)
        {
            IconSprite0.SetSpriteDiZhu(isshow);
            IconSprite1.SetSpriteDiZhu(isshow);
            IconSprite2.SetSpriteDiZhu(isshow);
        }

        public void SetPlayersDDZZhunBeiSprite()
        {
            IconSprite0.SetDDZZhunBeiSprite();
            IconSprite1.SetDDZZhunBeiSprite();
            IconSprite2.SetDDZZhunBeiSprite();
        }

        public void UpdateMSG_S2C_DdzQiangDizhu(string userid)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // When the bid came from the local player, the bid buttons are hidden at once instead
            // of on the next turn message.
            if (userid.Equals(User.Local.id))
            {
                SetGangQiangAndBuQiang(false);
            }
            SetPlayerLabelShouPaiShuLiang(0);
        }

        public void UpdateMSG_S2C_ChuPai()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // On each turn update, the method refreshes the bid buttons, clears diPai while
            // isQiang is set, restarts the countdowns and then picks the action-button mode. Last,
            // it redraws lastOutHand in the area of lastUserId.
            SetGangQiangAndBuQiang();
            if (User.Local.LocalUserSHRoom.isQiang)
            {
                User.Local.LocalUserSHRoom.diPai = null;
                updateCard.UpdateDiPai();
            }
            setLoadPlayerDaoJiShi();

            // Action buttons are shown only on the local player's play turn; while bidding, or on
            // another player's turn, mode 0 hides them.
            if (!User.Local.LocalUserSHRoom.isQiang && User.Local.LocalUserSHRoom.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex)
            {
                if (User.Local.LocalUserSHRoom.lastUserId == null || User.Local.LocalUserSHRoom.lastUserId.Equals(string.Empty) || User.Local.LocalUserSHRoom.lastUserId.Equals(User.Local.id))
                {//轮到出牌，但没人出牌
                    // A free lead uses mode 1; with one card left, zhidongchupai plays it at once.
                    SetActionButton(1);
                    zhidongchupai();
                }
                else
                {
                    GreaterCards = CardRules.MyselfCardsGreaterLastCards(User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                    Debuger.LogError("能出的牌===" + CardRules.ChuPai(GreaterCards));
                    RecommendCards = CardRules.MyselfCardsRecommendCards(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                    Debuger.LogError("推荐的牌===" + CardRules.ChuPai(RecommendCards));

                    updateCard.UpdateAreo0Card(User.Local.LocalUserSHRoom.GetSelfPlayer(), User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, GreaterCards, true);

                    // Only an empty GreaterCards leads to mode 3, where the only choice is to
                    // pass; a null list is grouped with a non-empty one. Otherwise GetIsMustOut
                    // picks mode 4, which has no pass button, or mode 2, after which a last single
                    // card may be played automatically.
                    if (GreaterCards == null || GreaterCards.Count > 0)
                    {
                        bool isMustOut = CardRules.GetIsMustOut(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        if (isMustOut)
                        {
                            SetActionButton(4);
                        }
                        else
                        {
                            SetActionButton(2);
                            zhidongchupai();
                        }
                    }
                    else
                    {
                        SetActionButton(3);
                    }
                }
            }
            else
            {
                SetActionButton(0);
            }
            Player p0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 3);
            Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 3);
            // lastUserId is compared with the three seats so the last hand is drawn in its
            // player's area; if no seat matches, nothing is drawn.
            if (User.Local.LocalUserSHRoom.lastUserId == p0.userId)
            {
                updateCard.UpdateAreo0OutHand(p0, User.Local.LocalUserSHRoom.lastOutHand.cards);
            }
            else if (User.Local.LocalUserSHRoom.lastUserId == p1.userId)
            {
                updateCard.UpdateAreo1OutHand(p1, User.Local.LocalUserSHRoom.lastOutHand.cards);
            }
            else if (User.Local.LocalUserSHRoom.lastUserId == p2.userId)
            {
                updateCard.UpdateAreo2OutHand(p2, User.Local.LocalUserSHRoom.lastOutHand.cards);
            }
        }

        private void zhidongchupai()
        {
            // With exactly one card in hand, selects it through updateCard.zuohouyizhangdianzhi
            // and submits it through ButtonChuPaiClick, so CheckSelectCards still validates the
            // play.
            Debug.Log("========================" + User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards.Count);
            if (User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards.Count == 1)
            {
                updateCard.zuohouyizhangdianzhi();
                ButtonChuPaiClick(this.gameObject);
            }
        }

        public void UpdateMSG_S2C_StartGame()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // At game start, the pages and hand counts are reset, and then the local hand and the
            // opponents' played-card areas are cleared.
            SetReadyAndGame();
            SetPlayerLabelShouPaiShuLiang(0);

            Player p0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 3);
            Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 3);
            //清空手牌
            updateCard.UpdateAreo0Card(p0, null, null, false);
            updateCard.UpdateAreo1OutHand(p1, null);
            updateCard.UpdateAreo2OutHand(p2, null);

            // StopAllCoroutines stops every coroutine on this component, including the clock and
            // battery loops; those restart only when InitTopData runs again.
            StopAllCoroutines();
            // The deal coroutine starts after the stop, so it is not cancelled.
            StartCoroutine(IEnumeratorUpdateMSG_S2C_StartGame(p0, p0.Puckcards));
        }

        public IEnumerator IEnumeratorUpdateMSG_S2C_StartGame(Player player, List<PuckCard> PuckCardList = null)
        {
            // Plays the face-down first deal, waits 2 s, then opens the player's real cards.
            updateCard.FirstUpdateAreo0Card();
            yield return new WaitForSeconds(2);
            updateCard.OpenUpdateAreo0Card(player, PuckCardList);
        }


        public void MSG_S2C_Player_Online_Change()
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // A player going online or offline refreshes the three seat widgets.
            LoadPlayerData();
        }

        //刷新用户
        public void Action_S2C_RoomInfo_My()
        {
            // Unlike most handlers here, this one has no roomType check; ShowWindow subscribes it,
            // and HideWindow and DestroyWindow remove it.
            Debuger.LogError("麻将游戏 刷新用户 Action_S2C_RoomInfo");
            Debuger.Log("房间有人来了");
            LoadPlayerData();
            SetReadyAndGame();
        }

        public void LoadPlayerData()
        {
            // Seats are relative to the local player: with own tableIndex 2, IconSprite1 shows
            // index 0 and IconSprite2 shows index 1.
            Player p0 = User.Local.LocalUserSHRoom.GetSelfPlayer();
            IconSprite0.setPlayerData(p0, false);
            Player p1 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 1) % 3);
            IconSprite1.setPlayerData(p1, false);
            Player p2 = User.Local.LocalUserSHRoom.GetPlayerFromTableIndex((User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex + 2) % 3);
            IconSprite2.setPlayerData(p2, false);
        }

        public void LoadPlayerDaoJiShi(bool isshow = true)
        {
            // true shows the countdown on all three seats; the round-end handler passes false.
            IconSprite0.SetSpriteDaoJiShi(isshow);
            IconSprite1.SetSpriteDaoJiShi(isshow);
            IconSprite2.SetSpriteDaoJiShi(isshow);
        }

        public void setLoadPlayerDaoJiShi()
        {
            // Calls SetSpriteDaoJiShi with no argument, so each widget uses its own default.
            IconSprite0.SetSpriteDaoJiShi();
            IconSprite1.SetSpriteDaoJiShi();
            IconSprite2.SetSpriteDaoJiShi();
        }

        public void SetReadyAndGame()
        {
            // Landlord marks are hidden before either page is chosen, and the start button is
            // offered only to the owner before the game starts; UpdateMSG_S2C_DdzDiPai shows the
            // marks again.
            SetPlayersDizZhu(false);
            // Of the roomType 2 rooms only Tui Gang Gang is created with a betLimit.
            ButtonKaiShi.gameObject.SetActive(!User.Local.LocalUserSHRoom.isStartGame && User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId)
                && User.Local.LocalUserSHRoom.hsRoomSetting.betLimit > 0);

            // When a game is running and every player is ready, the room card data is cleared and
            // GamePage is shown with the bid and action buttons hidden. A room-info refresh or
            // reconnect during a game also goes through this reset.
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())
            {
                ClearDDZRoomData();
                ReadyPage.gameObject.SetActive(false);
                GamePage.gameObject.SetActive(true);
                SetGangQiangAndBuQiang(false);
                SetActionButton(0);
                updateCard.UpdateDiPai();
                SetPlayersDDZZhunBeiSprite();
            }
            else
            {
                ReadyPage.gameObject.SetActive(true);
                GamePage.gameObject.SetActive(false);

                // Otherwise ReadyPage is shown: the invite and back buttons while fewer than three
                // players are listed, and the ready button unless the local state is Ready. For
                // example, two players with the local one ready show invite and back but not
                // ready.
                SetReadyPageYaoQing(User.Local.LocalUserSHRoom.playerList.Count < 3);
                SetReadyPageButtonFanHuiDaTing(User.Local.LocalUserSHRoom.playerList.Count < 3);
                SetReadyPageZhunBei(!User.Local.LocalUserSHRoom.GetSelfPlayer().state.Equals("Ready"));
            }
        }

        public void SetGangQiangAndBuQiang()
        {
            // Shows the bid buttons only while isQiang is set and it is the local player's turn.
            if (User.Local.LocalUserSHRoom.isQiang && User.Local.LocalUserSHRoom.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex)
            {
                SetGangQiangAndBuQiang(true);
            }
            else
            {
                SetGangQiangAndBuQiang(false);
            }
        }

        public void SetGangQiangAndBuQiang(bool isShow)
        {
            ButtonQiang.gameObject.SetActive(isShow);
            ButtonBuQiang.gameObject.SetActive(isShow);
        }

        public void SetReadyPageZhunBei(bool isShow)
        {
            // Match rooms hide the ready button whatever isShow is.
            if (User.Local.LocalUserSHRoom.isMatchRoom)
            {
                ButtonZhunBei.gameObject.SetActive(false);
            }
            else
            {
                ButtonZhunBei.gameObject.SetActive(isShow);
            }
        }

        public void SetReadyPageYaoQing(bool isShow)
        {
            ButtonYaoQing.gameObject.SetActive(isShow);
        }

        public void SetReadyPageButtonFanHuiDaTing(bool isShow)
        {
            ButtonFanHuiDaTing.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// 收到玩家解散房间
        /// </summary>
        public void MSG_S2C_RoomDisbandRequest(string firstid, string leaveid, int lastsend = 600)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Logs both ids before opening the disband prompt.
            Debuger.Log("收到有玩家解散房间 firstid==== " + firstid + "    leaveid===== " + leaveid);
            if (User.Local.LocalUserSHRoom.roomType == 0)
            {
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishi);
                UIJiesantishi iJiesantishi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishi) as UIJiesantishi;
                if (iJiesantishi != null)
                {
                    iJiesantishi.SetUILabel(firstid, leaveid);
                }
            }
            else
            {
                // The prompt is hidden before it is shown again, and the cast result is
                // null-checked before its labels are set.
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesantishizjh);
                UIJiesantishizjh uIJiesantishi = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesantishizjh) as UIJiesantishizjh;
                if (uIJiesantishi != null)
                {
                    uIJiesantishi.SetUILabel(firstid, leaveid);
                }
            }
        }

        public void InitTopData()
        {
            // Starts the clock and battery coroutines, then writes the room labels. A playNum of 0
            // is shown as game 1: with LoadJuNum 8 the label reads 1/8, and playNum 3 reads 3/8.
            // Match rooms show the match name, the round, playNum out of 2, and the rank out of
            // allUserNum.
            StartCoroutine(UpdataBattery());
            StartCoroutine(UpdataTime());

            if (User.Local.LocalUserSHRoom.isMatchRoom)
            {
                // Match rooms hide the disband button.
                ButtonJieSanFangJian.gameObject.SetActive(false);
            }
            else
            {
                ButtonJieSanFangJian.gameObject.SetActive(true);
            }

            if (!User.Local.LocalUserSHRoom.isMatchRoom)
            {
                LabelRoomID.text = "房间号:" + User.Local.LocalUserSHRoom.id;
                if (User.Local.LocalUserSHRoom.playNum == 0)
                {
                    LabelJuNum.text = "第1/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";
                }
                else
                {
                    LabelJuNum.text = "第" + User.Local.LocalUserSHRoom.playNum + "/" + User.Local.LocalUserSHRoom.hsRoomSetting.LoadJuNum() + "局";
                }
            }
            else
            {
                LabelRoomID.text = User.Local.LocalUserSHRoom.match_RoundEnd.matchName;
                LabelJuNum.text = "第" + User.Local.LocalUserSHRoom.match_RoundEnd.curLun + "轮 第" + User.Local.LocalUserSHRoom.playNum
                    + "/2局" + " 本人排名：" + User.Local.LocalUserSHRoom.match_RoundEnd.rank + "/" + User.Local.LocalUserSHRoom.match_RoundEnd.allUserNum;
            }
        }

        public void InitData()
        {
            // Writes the labels first, then fills the seats, then picks the page from the same
            // room state; Connection_Again repeats the last two steps.
            InitTopData();

            LoadPlayerData();
            SetReadyAndGame();
        }
        #endregion

        public void S2C_GiftGive(string userID, int giftid, string sendID)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            // Finds the sender's seat position and passes it to all three widgets as the gift's
            // start point. The index (3 - (self - sender)) % 3 converts the table offset to a
            // widget index: self 1 and sender 0 give (3 - 1) % 3 = 2, which is IconSprite2, whose
            // seat is (1 + 2) % 3 = 0. An unknown sender or a tableIndex of 3 or more leaves the
            // origin.
            Vector3[] vector3s = new Vector3[] {
            IconSprite0.transform.localPosition,
            IconSprite1.transform.localPosition,
            IconSprite2.transform.localPosition
        };

            Vector3 vector3 = new Vector3(0, 0, 0);
            if (User.Local.LocalUserSHRoom.GetPlayerFromID(sendID) != null && User.Local.LocalUserSHRoom.GetPlayerFromID(sendID).tableIndex < vector3s.Length)
            {
                vector3 = vector3s[(3 - (User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex - User.Local.LocalUserSHRoom.GetPlayerFromID(sendID).tableIndex)) % 3];
            }

            IconSprite0.setDonghuaUISprite(vector3, userID, giftid);
            IconSprite1.setDonghuaUISprite(vector3, userID, giftid);
            IconSprite2.setDonghuaUISprite(vector3, userID, giftid);
        }


        void ButtonFanHuiDaTingClick(GameObject button)
        {
            // Before the game starts, the owner only opens the main menu, while other players send
            // MSG_C2S_LeaveRoom; once the game has started, a toast refuses. Each branch plays the
            // click clip.
            if (!User.Local.LocalUserSHRoom.isStartGame)
            {
                Debuger.Log("GameObject " + button.name);
                Debuger.Log("退出··············");
                if (User.Local.id.Equals(User.Local.LocalUserSHRoom.ownerId))
                {
                    AudioClip ac = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(ac);
                    UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
                }
                else
                {
                    AudioClip ac = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(ac);
                    MessageManager.Instance.MSG_C2S_LeaveRoom();
                }
            }
            else
            {
                AudioClip ac = BundleManager.LoadAudioClip("ui_click", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(ac);
                UIToast.Instance.SetText("无法直接退出游戏！", 3);
            }
        }

        void ButtonZhunBeiClick(GameObject button)
        {
            // Sends MSG_C2S_Ready; Connection_Again sends the same message.
            Debuger.Log("斗地主发送准备消息-------");
            MessageManager.Instance.MSG_C2S_Ready();
        }

        void ButtonQiangClick(GameObject button)
        {
            Debuger.Log("抢地主------------------------");
            // Sends 1 for a bid. The voice uses the shared sex field as ShowTeXiao or
            // ShowWoJiuSheng last set it, not a value read from the local player.
            if (sex == 2)
            {
                topString = "ddzg抢地主";
            }
            else
            {
                topString = "ddzn抢地主";
            }
            acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(acPuKeValue);
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(1);
        }

        void ButtonBuQiangClick(GameObject button)
        {
            Debuger.Log("不抢地主-------------------------");
            // Sends 0 for no bid, with the same sex-based voice choice as ButtonQiangClick.
            if (sex == 2)
            {
                topString = "ddzg不叫";
            }
            else
            {
                topString = "ddzn不叫";
            }
            acPuKeValue = BundleManager.LoadAudioClip(topString, ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(acPuKeValue);
            MessageManager.Instance.MSG_C2S_DdzQiangDizhu(0);
        }

        void ButtonYaoQingClick(GameObject button)
        {
            Debuger.Log("分享微信，邀请好友");
            // Shares the room id and the setting description through ShareManager.
            ShareManager.Instance.ShareGameMainWeChat(User.Local.LocalUserSHRoom.id.ToString(), User.Local.LocalUserSHRoom.hsRoomSetting.LoadString());
        }

        void ButtonJieSanFangJianClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            Debuger.Log("解散 ");
            // The disband window gets true before the game starts and false after; the cast result
            // is used without a null check.
            UIManager.GetInstance().HideWindow(WindowID.WindowID_UIJiesanfangjian);
            var ui = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiesanfangjian) as UIJiesanfangjian;
            if (!User.Local.LocalUserSHRoom.isStartGame)
            {
                ui.SetUILabel(true);
            }
            else
            {
                ui.SetUILabel(false);
            }
        }

        void ButtonSettingClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            // Reopens the settings window and calls setShezhi(false) on it.
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Shezhi);
            var ui = UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shezhi) as UIShezhi;
            ui.setShezhi(false);
        }



        void ButtonLiaotianClick(GameObject button)
        {
            Debuger.Log("GameObject " + button.name);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_UILiaotian);
        }

        public void Connection_Again()
        {
            // Sends Ready to the server, then reloads the seats and pages; both isStartGame
            // branches run the same refresh.
            MessageManager.Instance.MSG_C2S_Ready();

            if (User.Local.LocalUserSHRoom.isStartGame)
            {
                //重连后，让斗地主为准备状态
                LoadPlayerData();
                SetReadyAndGame();
            }
            else
            {
                LoadPlayerData();
                SetReadyAndGame();
            }
        }

        #region 聊天处理
        public void UpdateMSG_S2C_ChatVoice(string userID, string VoiceDaTa)
        {
            // Clears any speaking marks, marks the sender, downloads the voice file to
            // persistentDataPath under a file-time name, and then plays it. A failed download, a
            // failed playback and a successful playback each start IEnumeratorUILuYinBoFangBut, so
            // the mark is cleared after bofangcliplength seconds in all three outcomes.
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            LuYinBoFangBut();
            IconSprite0.setPlayerChatSprite(userID);
            IconSprite1.setPlayerChatSprite(userID);
            IconSprite2.setPlayerChatSprite(userID);
            string FilePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());

            Debuger.Log("下载语音:" + FilePath);

            // Request sequences are file-time strings taken fresh for each request.
            string sequence = DateTime.Now.ToFileTime().ToString();
            MonoSingleton<YunVaImSDK>.instance.DownLoadFileRequest(VoiceDaTa, FilePath, sequence, (data4) =>
            {
                if (data4.result == 0)
                {
                    Debuger.Log("下载成功:" + data4.filename);
                    string sequence2 = DateTime.Now.ToFileTime().ToString();
                    MonoSingleton<YunVaImSDK>.instance.RecordStartPlayRequest(data4.filename, "", sequence2, (data2) =>
                    {
                        if (data2.result == 0)
                        {//播放成功返回的消息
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

        public void UpdateMSG_S2C_ChatString(string userID, string chatstring)
        {
            // The text and sender id go to all three widgets.
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            IconSprite0.setPlayerChatString(userID, chatstring);
            IconSprite1.setPlayerChatString(userID, chatstring);
            IconSprite2.setPlayerChatString(userID, chatstring);
        }

        IEnumerator IEnumeratorUILuYinBoFangBut()
        {
            // Started by name from the voice callbacks; it waits bofangcliplength seconds and then
            // clears the marks.
            yield return new WaitForSeconds(bofangcliplength);
            LuYinBoFangBut();
        }

        private void LuYinBoFangBut()
        {
            IconSprite0.setPlayerChatSprite("");
            IconSprite1.setPlayerChatSprite("");
            IconSprite2.setPlayerChatSprite("");
        }

        private bool CanLuyin()
        {
            return true;
        }

        private void ButtononPress(GameObject button, bool flag)
        {
            // On press, the background music is muted, the recording prompt shown and recording
            // started to a new .amr path. On release, the music is restored, the prompt hidden and
            // recording stopped, which ends in StopRecordResponse.
            Debuger.Log("录音按下========" + flag);
            if (flag)
            {
                MusicManager.Instance.setYinYueBG(false);

                UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
                var ui = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UITishikuang) as Tishikuang;
                ui.SetText("正在录入语音，请说话");
            }
            else
            {
                MusicManager.Instance.setYinYueBG(true);

                UIManager.GetInstance().HideWindow(WindowID.WindowID_UITishikuang);
            }

            if (!CanLuyin())
            {
                UIToast.Instance.SetText("别人在说话，暂时不能发送语音！", 3);
                return;
            }
            if (flag)
            {
                // Each recording gets a new file name from DateTime.Now.ToFileTime.
                filePath = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
                Debuger.Log("FilePath:" + filePath);
                MonoSingleton<YunVaImSDK>.instance.RecordStartRequest(filePath, 0, string.Empty);
            }
            else
            {
                Debuger.Log("停止录音.........");
                MonoSingleton<YunVaImSDK>.instance.RecordStopRequest(StopRecordResponse);
            }
        }

        private void StopRecordResponse(ImRecordStopResp data)
        {
            // A stop result with no file path is ignored. Recordings with a time under 500 get a
            // toast and are not uploaded; others are uploaded, and on success the returned URL is
            // sent to the room with MSG_C2S_ChatVoice. An upload failure is only logged.
            if (!string.IsNullOrEmpty(data.strfilepath))
            {
                recordPath = data.strfilepath;
                Debuger.Log("停止录音返回:" + recordPath);

                if (data.time < 500)
                {
                    UIToast.Instance.SetText("语音太短！", 3);
                    return;
                }
                string sequence = DateTime.Now.ToFileTime().ToString();
                MonoSingleton<YunVaImSDK>.instance.UploadFileRequest(recordPath, sequence, (data1) =>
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
        /// Path passed to RecordStartRequest on press.
        /// </summary>
        private string filePath = string.Empty;

        /// <summary>
        /// Local file reported by the stop response, uploaded next.
        /// </summary>
        string recordPath = string.Empty;

        /// <summary>
        /// URL returned by a successful upload, sent as the voice message.
        /// </summary>
        string recordUrlPath = string.Empty;
        #endregion

        /// <summary>
        /// 设置当前时间
        /// </summary>
        /// <returns></returns>
        IEnumerator UpdataTime()
        {
            // Loops for as long as the coroutine runs, updating every 20 s. Minutes under 10 get a
            // leading zero but hours do not, so 9 hours 5 minutes shows as 9:05.
            DateTime dateTime = System.DateTime.Now;

            while (true)
            {
                dateTime = System.DateTime.Now;
                if (dateTime.Minute < 10)
                {
                    LabelTime.text = string.Format("{0}:0{1}", dateTime.Hour, dateTime.Minute);
                }
                else
                {
                    LabelTime.text = string.Format("{0}:{1}", dateTime.Hour, dateTime.Minute);
                }
                yield return new WaitForSeconds(20);
            }
        }

        

        #region  重写父类
        public override void DestroyWindow()
        {
            // Removes each subscription made in InitWindowOnAwake, plus the room-info one from
            // ShowWindow, so a destroyed window stops receiving MessageManager and socket events;
            // base.DestroyWindow runs last.
            MessageManager.Instance.Action_S2C_GiftGive -= S2C_GiftGive;
            MessageManager.Instance.Action_MSG_S2C_RoomDisbandRequest -= MSG_S2C_RoomDisbandRequest;//有人解散房间
            MessageManager.Instance.Action_MSG_S2C_Player_Online_Change -= MSG_S2C_Player_Online_Change;//玩家上线或下线
            MessageManager.Instance.Action_MSG_S2C_RoomDisband -= MSG_S2C_RoomDisband;//房间解散
            MessageManager.Instance.Action_MSG_TiRen -= Action_MSG_TiRen;
            MessageManager.Instance.Action_MSG_S2C_ChatVoice -= UpdateMSG_S2C_ChatVoice;
            MessageManager.Instance.Action_MSG_S2C_ChatString -= UpdateMSG_S2C_ChatString;

            //斗地主需要的消息
            MessageManager.Instance.Action_MSG_S2C_StartGame -= UpdateMSG_S2C_StartGame;
            MessageManager.Instance.Action_MSG_S2C_ChuPai -= UpdateMSG_S2C_ChuPai;
            MessageManager.Instance.Action_MSG_S2C_DdzQiangDizhu -= UpdateMSG_S2C_DdzQiangDizhu;

            MessageManager.Instance.Action_MSG_S2C_DdzDiPai -= UpdateMSG_S2C_DdzDiPai;
            MessageManager.Instance.Action_MSG_S2C_HandUpdates -= UpdateMSG_S2C_HandUpdates;
            MessageManager.Instance.Action_MSG_S2C_DdzHandOut -= UpdateMSG_S2C_DdzHandOut;
            MessageManager.Instance.Action_MSG_S2C_DdzTable -= UpdateMSG_S2C_DdzTable;
            MessageManager.Instance.Action_MSG_S2C_Ddz_GAME_END -= UpdateAction_MSG_S2C_Ddz_GAME_END;
            MessageManager.Instance.Action_MSG_S2C_TggGameOver -= UpdateAction_MSG_S2C_TggGameOver;
            MessageManager.Instance.Action_MSG_S2C_TggStartBet -= UpdateAction_MSG_S2C_TggStartBet;
            MessageManager.Instance.Action_MSG_S2C_Bet -= UpdateAction_MSG_S2C_Bet;
            MessageManager.Instance.Action_MSG_S2C_TggFaPai -= UpdateAction_MSG_S2C_TggFaPai;

            //斗地主晋级赛新增方法监听
            MessageManager.Instance.Action_MSG_S2C_Ddz_ALL_END -= UpdateAction_MSG_S2C_Ddz_ALL_END;
            //限娱乐场晋级赛
            MessageManager.Instance.Action_MSG_S2C_NoPeopleQiang -= UpdateAction_MSG_S2C_NoPeopleQiang;
            MessageManager.Instance.Action_MSG_S2C_Match_RoundEnd -= UpdateAction_MSG_S2C_Match_RoundEnd;
            MessageManager.Instance.Action_MSG_S2C_Match_Result -= UpdateAction_MSG_S2C_Match_Result;
            MessageManager.Instance.Action_MSG_S2C_Match_EnterRoom -= Update_MSG_S2C_Match_EnterRoom;

            //和网络相关
            MMOGameSocket.Instance.OnConnectUpdatePing -= updatePing;

            Action_UpdateMoveHandCard -= Update_Action_UpdateMoveHandCard;
            Action_UpdateEndHandCard -= Update_Action_UpdateEndHandCard;
            MessageManager.Instance.Action_S2C_RoomInfo -= Action_S2C_RoomInfo_My;

            base.DestroyWindow();
        }
        #endregion

        
        public void MSG_S2C_RoomDisband(string userid)
        {
            if (User.Local.LocalUserSHRoom.roomType != 2)
                return;

            Debuger.Log("解散房间回到桌面");
            // The nickname for the toast is read before User.Local.Clean runs; then this window is
            // hidden and the main menu shown. An unknown id skips only the toast.
            if (User.Local.LocalUserSHRoom.GetPlayerFromID(userid) != null)
            {
                UIToast.Instance.SetText(User.Local.LocalUserSHRoom.GetPlayerFromID(userid).nickName + "解散了房间。", 3);
            }
            User.Local.Clean();
            UIManager.GetInstance().HideWindow(windowID);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
        }

        /// <summary>
        /// Only the kicked player (ID) leaves to the main menu, as at the mahjong table.
        /// </summary>
        private void Action_MSG_TiRen(string ID)
        {
            // Ids are compared by string value; a kick of any other id changes nothing here, and
            // no roomType check is made.
            if (User.Local.id == ID)
            {
                UIToast.Instance.SetText("您被房主踢出房间", 3);
                UIManager.GetInstance().HideWindow(windowID);
                UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
            }
        }

        public override void HideWindow(Action action = null)
        {
            // Removing the room-info handler on hide pairs with the += in ShowWindow, so repeated
            // show-and-hide cycles do not stack handlers.
            MessageManager.Instance.Action_S2C_RoomInfo -= Action_S2C_RoomInfo_My;
            base.HideWindow(action);
        }

        #region 跳出窗口显示信号值
        public void updatePing(int b)
        {
            // With no network the sprite is xinhao1. Otherwise a ping under 50 gives xinhao1,
            // under 100 xinhao2 and under 200 xinhao3: 75 gives xinhao2, and 200 or more leaves
            // the sprite as it was.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Wifi.spriteName = "xinhao1";
            }
            else
            {
                switch (b)
                {
                    case int i when i < 50:
                        Wifi.spriteName = "xinhao1";
                        break;
                    case int i when i < 100:
                        Wifi.spriteName = "xinhao2";
                        break;
                    case int i when i < 200:
                        Wifi.spriteName = "xinhao3";
                        break;
                }
            }
        }
        #endregion

        IEnumerator UpdataBattery()
        {
            while (true)
            {
                // Every 300 s the level picks one of five sprites by strict thresholds: above 80,
                // above 60, above 40, above 20, or else the fifth. A level of 70 gives the second
                // sprite, and a level of exactly 80 also gives the second.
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

        int GetBatteryLevel()
        {
            return 70;
        }
    }
}
