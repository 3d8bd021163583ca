/*
 * Replays a recorded three-seat card game from User.Local.ddzPlayBack as a step-by-step playback
 * window. Each time the window is shown, InitData builds every seat's hand for every step in
 * advance. The UpdateDDZBack coroutine then calls DDZBack every two seconds and advances mLun.
 * Step 0 shows the deal, step 1 gives the bottom cards to the seat whose userId equals diZhuId,
 * and each later step shows one recorded play. The fast-forward, rewind and pause buttons change
 * mLun or isZanTing and restart that coroutine. Plays also trigger voice clips and, for some hand
 * types, sprite-frame animations through ShowTeXiao and ShowDonghuaUISprite, while other members
 * react to live room state in User.Local.LocalUserSHRoom.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;
using TinyFrameWork;
using Debuger = C5.Debuger;

namespace BRIDEMEX
{
    /// <summary>
    /// Every display step is redrawn from precomputed per-seat snapshots rather than applied as a
    /// change to the previous step, so seeking forward or backward only needs a new value of mLun.
    /// </summary>
    public class BackDDZGameMainPanel : UIBaseWindow
    {

        /// <summary>
        /// DDZBack writes the progress text here as "进度：" followed by step number and MAXNum.
        /// </summary>
        public UILabel LabelJinDu;
        public UIButton SpriteKuaiTui;
        public UIButton SpriteFanHui;
        public UIButton SpriteZanting;
        public UIButton SpriteKuaiJin;

        public UILabel LabelRoomID;
        public UILabel LabelJuNum;

        /// <summary>
        /// IconSprite0, IconSprite1 and IconSprite2 show roles[0], roles[1] and roles[2]; the
        /// SetuserScoresLabel, SetDDZSpriteBuYao and SetPlayersDizZhu methods pass the same
        /// argument to all three.
        /// </summary>
        public BackLoadPlayer IconSprite0; 
        public BackLoadPlayer IconSprite1;
        public BackLoadPlayer IconSprite2; 

        public GameObject ReadyPage;
        public GameObject GamePage;
        public BacKDDZUpdateCard updateCard;

        public UISprite SpriteChunTian;
        public UISprite SpriteFeiji;
        public UISprite SpriteLianDui;
        public UISprite SpriteShunZi;
        public UISprite SpriteZaDan;
        public UISprite SpriteHuojianWangZA;
        public UISprite SpriteFeijishuduxian;

        public TweenPosition TweenPositionSpriteFeiji;
        public TweenPosition TweenPositionSpriteHuojianWangZA;
        /// <summary>
        /// Assigned in InitWindowOnAwake; ShowWindowUIDDZjieguojiesuan clears the room through it.
        /// </summary>
        public static BackDDZGameMainPanel instance;   
        public Action<Vector2,Vector2> Action_UpdateMoveHandCard;
        public Action Action_UpdateEndHandCard;

        /// <summary>
        /// id, UISprite0 and UISprite1 are the inputs of ShowDonghuaUISprite: ShowTeXiao writes
        /// them just before restarting that coroutine, which reads them on every frame, and it
        /// stops any running animation first so a half-played one never sees the new values.
        /// </summary>
        private int id;
        private UISprite UISprite0;
        private UISprite UISprite1;
        /// <summary>
        /// counts, times and names are indexed by id and hold frame count, total seconds and
        /// sprite-name prefix; for id 4 that is 13 frames with a wait of 0.5 / 13 ≈ 0.038 s between
        /// them, about half a second in total.
        /// </summary>
        private int[] counts = new int[7] { 00, 11, 14, 13, 13, 10, 12 };
        private float[] times = new float[7] { 0.00f, 0.50f, 0.50f, 0.50f, 0.50f, 0.50f, 0.50f };
        private string[] names = new string[7] { string.Empty , "春天" , "飞机" , "连对" , "顺子" , "炸弹" , "尾焰"};
        /// <summary>
        /// A value of 2 selects the "ddzg" clip prefix and any other value "ddzn"; ShowWoJiuSheng
        /// writes this field and ShowDonghuaUISprite case 1 reads it, while ShowTeXiao declares its
        /// own local sex and leaves the field alone.
        /// </summary>
        private int sex = 1;
        /// <summary>
        /// Holds the clip name being built just before it is passed to BundleManager.LoadAudioClip.
        /// </summary>
        private string topString = string.Empty;

        /// <summary>
        /// While true, a restarted UpdateDDZBack exits its loop at once, so nothing is redrawn or
        /// advanced.
        /// </summary>
        private bool isZanTing;

        private List<PuckCard> GreaterCards = new List<PuckCard>();  //大于上家手牌的卡牌
        private List<PuckCard> RecommendCards = new List<PuckCard>();  //推荐的手牌组合
        /// <summary>
        /// Called before each effect animation starts so only the new effect is visible;
        /// SpriteFeijishuduxian is not among the sprites hidden here.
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
        /// Plays one effect as a run of sprite frames on UISprite0 by changing spriteName between
        /// short waits, and hides the sprite when the run ends; ids 0 and anything unmatched just
        /// hide it.
        /// </summary>
        public IEnumerator ShowDonghuaUISprite()
        {
            Debuger.LogError("id===" + id + "    UISprite0===" + UISprite0);
            switch (id)
            {
                case 0:
                    UISprite0.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.0f);
                    break;
                case 2:
                    UISprite0.gameObject.SetActive(true);
                    // Case 2 ignores counts and times: 50 frames 0.01 s apart, with a suffix of (i
                    // + 1) % 15 that cycles 1..14 then 0, so i = 13 gives 14, i = 14 gives 0 and i
                    // = 15 gives 1 again.
                    for (int i = 0; i < 50; i++)
                    {
                        UISprite0.spriteName = names[id] + (((i + 1) % 15));
                        yield return new WaitForSeconds(0.01f);
                    }
                    UISprite0.gameObject.SetActive(false);
                    break;
                case 1:
                    UISprite0.gameObject.SetActive(true);
                    // Each wait is the total time split evenly over the frames, e.g. id 1 waits
                    // 0.5 / 11 ≈ 0.045 s per frame.
                    for (int i = 0; i < counts[id]; i++)
                    {
                        UISprite0.spriteName = names[id] + (i + 1);
                        yield return new WaitForSeconds(times[id] / counts[id]);
                    }
                    // The voice clip for this effect is chosen from the field sex and plays only
                    // after all frames have run.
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
                        // The second sprite's suffix cycles (i + 1) % 9, so 1..8 then 0; only
                        // UISprite0 is hidden when the loop ends.
                        UISprite1.spriteName = "速度线" + (((i + 1) % 9));
                        yield return new WaitForSeconds(times[id] / counts[id]);
                    }
                    UISprite0.gameObject.SetActive(false);
                    break;
                default:
                    UISprite0.gameObject.SetActive(false);
                    yield return new WaitForSeconds(0.0f);
                    break;
            }
        }
		
        /// <summary>
        /// Per-seat hand snapshots indexed by step: entry 0 is the dealt hand, entry 1 the hand
        /// after the bottom cards are handed out, and entry k + 2 the hand after eventList[k].
        /// </summary>
        private List<List<PuckCard>> RolehandPuckCard0 = new List<List<PuckCard>>();
        private List<List<PuckCard>> RolehandPuckCard1 = new List<List<PuckCard>>();
        private List<List<PuckCard>> RolehandPuckCard2 = new List<List<PuckCard>>();
        public override void InitWindowData()
        {
            base.InitWindowData();
            windowData.showMode = UIWindowShowMode.HideOther; 
            windowData.windowType = UIWindowType.Normal;
            windowData.colliderMode = UIWindowColliderMode.Normal;
        }

        public override void ShowWindow()
        {
            // InitData runs on every show, so reopening the panel rebuilds the snapshots and
            // restarts playback from step 0.
            base.ShowWindow();
            InitMusicData();
            InitData();      
        }

        public void InitMusicData()
        {
            MusicManager.Instance.AS.clip = MusicManager.Instance.gamebg;
            // PlayerPrefs.GetInt returns 0 for a missing key, so an unset preference, like any
            // value outside 1..3, falls back to track 1.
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
        /// Clears played-card areas and then resets the background music to the game track.
        /// </summary>
        public void ClearData()
        {
            ClearDDZRoomData();
            InitMusicData();
        }

        public void ClearDDZRoomData()
        {
            updateCard.clearAllOutHand();
        }

        public override void InitWindowOnAwake()
        {
            // windowID is set before the base call and InitWindowData runs after it.
            windowID = WindowID.WindowID_BackDDZGameMainPanel;
            base.InitWindowOnAwake();
            InitWindowData();

            // instance is set before ClearData so the static reference is ready before any
            // coroutine or result window uses it.
            instance = this;
            ClearData();    

            // Every handler stops and restarts the coroutine through its string name, because
            // StopCoroutine with a string only stops coroutines that were started with the same
            // string.
            UIEventListener.Get(SpriteKuaiTui.gameObject).onClick = ClickSpriteKuaiTui;
            UIEventListener.Get(SpriteFanHui.gameObject).onClick = ClickSpriteFanHui;
            UIEventListener.Get(SpriteZanting.gameObject).onClick = ClickSpriteZanting;
            UIEventListener.Get(SpriteKuaiJin.gameObject).onClick = ClickSpriteKuaiJin;
        }

       
        /// <summary>
        /// mLun is the current step, kept within 0..MAXNum; MAXNum is eventList.Count + 2, set by
        /// RoleshandPuckCard, and reaching it shows the final scores.
        /// </summary>
        private int mLun = 0;
        private int MAXNum = 0;
        /// <summary>
        /// Last clip loaded through BundleManager, passed straight to MusicManager for playback.
        /// </summary>
        private AudioClip acPuKeValue = null;


        /// <summary>
        /// Steps forward by one and restarts playback so the new step is drawn at once instead of
        /// after the pending two-second wait.
        /// </summary>
        private void ClickSpriteKuaiJin(GameObject go)
        {
            StopCoroutine("UpdateDDZBack");
            mLun++;
            // With MAXNum = 12 and mLun = 12, the increment gives 13, which is clamped back to 12,
            // so repeated presses stay on the final score step.
            if (mLun >= MAXNum)
            {
                mLun = MAXNum;
            }
            else if (mLun <= 0)
            {
                mLun = 0;
            }
            StartCoroutine("UpdateDDZBack");
        }

        /// <summary>
        /// Toggles pause and restarts the loop: when resuming, DDZBack redraws the current step at
        /// once; when pausing, the restarted loop exits before drawing anything.
        /// </summary>
        private void ClickSpriteZanting(GameObject go)
        {

            // While paused, fast-forward and rewind still move mLun, but the restarted loop exits
            // at once, so the new step is only drawn when play resumes.
            StopCoroutine("UpdateDDZBack");
            isZanTing = !isZanTing;
            StartCoroutine("UpdateDDZBack");
        }

        private void ClickSpriteFanHui(GameObject go)
        {
            // Hides this window and shows the main menu, then stops the playback loop so it does
            // not keep driving hidden widgets.
            UIManager.GetInstance().HideWindow(WindowID.WindowID_BackDDZGameMainPanel);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
            StopCoroutine("UpdateDDZBack");
        }

        /// <summary>
        /// Steps back by one; at step 0 the decrement gives -1, which is clamped to 0, so the deal
        /// stays on screen.
        /// </summary>
        private void ClickSpriteKuaiTui(GameObject go)
        {
            StopCoroutine("UpdateDDZBack");
            // Because each step is drawn from absolute snapshots, going back one step correctly
            // restores earlier hands without undoing anything.
            mLun--;
            if (mLun >= MAXNum)
            {
                mLun = MAXNum;
            }
            else if (mLun <= 0)
            {
                mLun = 0;
            }
            StartCoroutine("UpdateDDZBack");
        }

        private void Update_Action_UpdateEndHandCard()
        {
            // Runs only once the live room has started and every player is ready.
            if (User.Local.LocalUserSHRoom.isStartGame && User.Local.LocalUserSHRoom.GetALLPlayersIsReady())   //判断游戏是否开始游戏
            {
                // The local hand's PlayCard component is found by scene path, so renaming that
                // hierarchy breaks this lookup.
                PlayCard LocalUser = GameObject.Find("GamePage/0areo/Hand").GetComponent<PlayCard>();
                List<PuckCard> mHuaDongSelectCards = LocalUser.CheckHuaDongSelectCards();
                Debuger.LogError("Update_Action_UpdateEndHandCard---");

                // Card suggestions are only worked out when the room is not in its qiang phase and
                // the current turn index equals the local player's tableIndex.
                if (!User.Local.LocalUserSHRoom.isQiang && User.Local.LocalUserSHRoom.curwhosTurn == User.Local.LocalUserSHRoom.GetSelfPlayer().tableIndex)
                {
                    // No previous player, an empty id or the local user's own id means the local
                    // player leads freely, so nothing is computed.
                    if (User.Local.LocalUserSHRoom.lastUserId == null || User.Local.LocalUserSHRoom.lastUserId.Equals(string.Empty) || User.Local.LocalUserSHRoom.lastUserId.Equals(User.Local.id))
                    {
                        //自己可以任意出牌
                    }
                    else
                    {
                        // GreaterCards holds the local cards that can beat lastOutHand, and
                        // RecommendCards is chosen from those; both are stored in fields and only
                        // logged here.
                        GreaterCards = CardRules.MyselfCardsGreaterLastCards(User.Local.LocalUserSHRoom.GetSelfPlayer().Puckcards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("能出的牌===" + CardRules.ChuPai(GreaterCards));

                        RecommendCards = CardRules.MyselfCardsRecommendCards(GreaterCards, User.Local.LocalUserSHRoom.lastOutHand.cards);
                        Debuger.LogError("推荐的牌===" + CardRules.ChuPai(RecommendCards));
                    }
                }
            }
        }

        IEnumerator ShowWindowUIJiangZhuang()
        {
            // The prize window opens five seconds later and gets the room's match_Result.
            yield return new WaitForSeconds(5.0f);
            UIJiangZhuang mUIJiangZhuang = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIJiangZhuang) as UIJiangZhuang;
            mUIJiangZhuang.InitData(User.Local.LocalUserSHRoom.match_Result);
        }

        public void UpdateAction_MSG_S2C_NoPeopleQiang()    //清空所有人的牌
        {
            // Only rooms with roomType 2 clear here; other room types return without touching the
            // cards.
            if (User.Local.LocalUserSHRoom.roomType != 2)
            {
                return;
            }
            Debuger.LogError("清空所有人的手牌");
            // Passing null role and cards with false clears the seat-0 hand area through
            // updateCard.
            updateCard.UpdateAreo0Card(null, null, false);
        }

        IEnumerator ShowWindowUIDDZjieguojiesuan()
        {
            // Match rooms show the match result window after 3 s, mark the game as not started,
            // clear the room, then close that window after 2 more seconds; other rooms only open
            // the normal result window after 3 s.
            if (User.Local.LocalUserSHRoom.isMatchRoom)
            {
                yield return new WaitForSeconds(3.0f);
                UIDDZjieguojiesuan_match mUIDDZjieguojiesuan_match = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIDDZjieguojiesuan_match) as UIDDZjieguojiesuan_match;
                User.Local.LocalUserSHRoom.isStartGame = false;
                instance.ClearData();

                yield return new WaitForSeconds(2.0f);
                UIManager.GetInstance().HideWindow(WindowID.WindowID_UIDDZjieguojiesuan_match);
            }
            else
            {
                yield return new WaitForSeconds(3.0f);
                UIDDZjieguojiesuan mUIDDZjieguojiesuan = UIManager.GetInstance().ShowWindow(WindowID.WindowID_UIDDZjieguojiesuan) as UIDDZjieguojiesuan;
            }
        }

        /// <summary>
        /// Maps the hand-type code value of eventList[eventListNum] to a voice clip for the seat's
        /// sex; codes 5, 6, 7, 8, 200 and 400 also start a sprite animation, code 100 also shows
        /// the pass marker, and unknown codes do nothing.
        /// </summary>
        public void ShowTeXiao(int tableIndex, int value, int eventListNum)
        {
            // The event's cards are sorted in place first, so the cards[0] whose weight completes
            // the clip name in cases 0 and 1 is taken after sorting.
            CardRules.SortCards(User.Local.ddzPlayBack.eventList[eventListNum].hand.cards, false);
            int sex = User.Local.ddzPlayBack.roles[tableIndex].sex;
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
                    // The first card's weight is appended to the prefix, e.g. prefix "ddzn" with a
                    // weight of 5 loads the clip named "ddzn5".
                    acPuKeValue = BundleManager.LoadAudioClip(topString + User.Local.ddzPlayBack.eventList[eventListNum].hand.cards[0].weight, ".ogg", "sounds");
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
                    acPuKeValue = BundleManager.LoadAudioClip(topString + User.Local.ddzPlayBack.eventList[eventListNum].hand.cards[0].weight, ".ogg", "sounds");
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

                    // The pass marker is set through all three player widgets, each given this
                    // seat's tableIndex.
                    SetDDZSpriteBuYao(tableIndex);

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

                    // Animated cases set id and UISprite0, hide other effects, rewind and replay
                    // any tween, then restart ShowDonghuaUISprite; the order matters because the
                    // coroutine reads id and UISprite0 as it runs.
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

                    id = 6;
                    UISprite0 = SpriteHuojianWangZA;
                    // Only this case sets UISprite1, which ShowDonghuaUISprite case 6 changes
                    // alongside UISprite0.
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
        }



        /// <summary>
        /// After half a second, plays a warning clip if the player with this id holds exactly 2 or
        /// 1 cards; other hand sizes only update sex and topString.
        /// </summary>
        public IEnumerator ShowWoJiuSheng(string useid)
        {
            yield return new WaitForSeconds(0.5f);
            // GetPlayerFromID is called three times, so the player's sex and hand size are read
            // again for each check.
            sex = User.Local.LocalUserSHRoom.GetPlayerFromID(useid).sex;
            if(sex == 2)
            {
                topString = "ddzg";
            }
            else
            {

                topString = "ddzn";
            }
            // The two-card and one-card checks are separate ifs, so at most one clip plays, since
            // the hand size can only match one of them.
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

            }
        }
        /// <summary>
        /// Each of these fan-out methods passes the same argument to the three seat widgets.
        /// </summary>
        public void SetuserScoresLabel()
        {
            IconSprite0.SetuserScoresLabel();
            IconSprite1.SetuserScoresLabel();
            IconSprite2.SetuserScoresLabel();
        }
        public void SetDDZSpriteBuYao(int userid)
        {
            IconSprite0.SetSpriteBuYao(userid);
            IconSprite1.SetSpriteBuYao(userid);
            IconSprite2.SetSpriteBuYao(userid);
        }
        public void SetPlayersDizZhu(bool isshow)
        {
            IconSprite0.SetSpriteDiZhu(isshow);
            IconSprite1.SetSpriteDiZhu(isshow);
            IconSprite2.SetSpriteDiZhu(isshow);
        }
        /// <summary>
        /// Binds roles[0], roles[1] and roles[2] to the three widgets in seat order, so the
        /// recording needs at least three roles or indexing throws.
        /// </summary>
        public void LoadPlayerData()
        {
            Role role0 = User.Local.ddzPlayBack.roles[0];
            IconSprite0.setPlayerData(role0, false);

            Role role1 = User.Local.ddzPlayBack.roles[1];
            IconSprite1.setPlayerData(role1, false);

            Role role2 = User.Local.ddzPlayBack.roles[2];
            IconSprite2.setPlayerData(role2, false);
        }

        public void SetBackGame0()
        {
            // Step 0 hides landlord markers and bottom cards, shows the game page and draws the
            // dealt hands from snapshot 0.
            SetPlayersDizZhu(false);
            GamePage.gameObject.SetActive(true);
            updateCard.UpdateDiPai(false);
            UpdatRolesHandCard(0);

        }
        public void SetBackGame1()
        {
            //地主
            SetPlayersDizZhu(true);
            updateCard.UpdateDiPai(true);
            UpdatRolesHandCard(1);


        }
        public void SetBackGameStart2(int lun = 2)
        {
            // Reads the field mLun, not the lun parameter; the shown caller of DDZBack passes
            // mLun, so the two agree there.
            UpdatRolesHandCard(mLun);
            UpdatRolesOutCard(mLun);
        }
        public void DDZBack(int lun)
        {
            // Steps are zero-based but shown from 1: with MAXNum = 12, step 0 reads 1/12 and step
            // 11 reads 12/12, which draws eventList[9].
            LabelJinDu.text = "进度：" + (lun + 1) + "/" + MAXNum;
            // Step MAXNum is past the last event, so it only refreshes score labels and keeps the
            // progress at MAXNum/MAXNum.
            if (lun >= MAXNum)
            {
                SetuserScoresLabel();
                LabelJinDu.text = "进度：" + MAXNum + "/" + MAXNum;

            }
            else
            {
                if (lun == 0)         //牌局开始，显示角色牌   
                {
                    SetBackGame0();
                }
                else if (lun == 1)    //叫地主，显示底牌
                {
                    SetBackGame1();
                }
                else                    //显示出牌
                {
                    SetBackGameStart2(lun);
                }
            }

        }
        IEnumerator UpdateDDZBack()
        {
            // Draws the current step, waits two seconds, then advances; once mLun reaches MAXNum
            // it stays there, so the score step is redrawn every two seconds until paused or
            // stopped.
            while (!isZanTing)
            {
                DDZBack(mLun);
                yield return new WaitForSeconds(2.0f);
                mLun++;
                if (mLun >= MAXNum)
                {
                    mLun = MAXNum;
                }
                else if (mLun <= 0)
                {
                    mLun = 0;
                }
            }
        }

        /// <summary>
        /// Builds the three per-seat snapshot lists and MAXNum, and must run before playback
        /// because UpdatRolesHandCard indexes the lists by step.
        /// </summary>
        public void RoleshandPuckCard()
        {
            RolehandPuckCard0 = new List<List<PuckCard>>();
            RolehandPuckCard1 = new List<List<PuckCard>>();
            RolehandPuckCard2 = new List<List<PuckCard>>();

            List<PuckCard> puckCard0 = new List<PuckCard>();
            List<PuckCard> puckCard1 = new List<PuckCard>();
            List<PuckCard> puckCard2 = new List<PuckCard>();

            puckCard0 = User.Local.ddzPlayBack.roles[0].handPuckCard;
            puckCard1 = User.Local.ddzPlayBack.roles[1].handPuckCard;
            puckCard2 = User.Local.ddzPlayBack.roles[2].handPuckCard;

            // Snapshot 0 for every seat is the dealt hand, taken before the bottom cards are
            // added.
            RolehandPuckCard0.Add(puckCard0);
            RolehandPuckCard1.Add(puckCard1);
            RolehandPuckCard2.Add(puckCard2);

            // Only the seat whose userId equals diZhuId takes the bottom cards; the other two keep
            // their dealt hand as snapshot 1. Merge extends its first list in place, so it gets a
            // copy: the dealt hand stays snapshot 0 without the bottom cards.
            if (User.Local.ddzPlayBack.diZhuId.Equals(User.Local.ddzPlayBack.roles[0].userId))
            {
                puckCard0 = CardRules.Merge(new List<PuckCard>(User.Local.ddzPlayBack.roles[0].handPuckCard), User.Local.ddzPlayBack.diPai);
            }
            if (User.Local.ddzPlayBack.diZhuId.Equals(User.Local.ddzPlayBack.roles[1].userId))
            {
                puckCard1 = CardRules.Merge(new List<PuckCard>(User.Local.ddzPlayBack.roles[1].handPuckCard), User.Local.ddzPlayBack.diPai);
            }
            if (User.Local.ddzPlayBack.diZhuId.Equals(User.Local.ddzPlayBack.roles[2].userId))
            {
                puckCard2 = CardRules.Merge(new List<PuckCard>(User.Local.ddzPlayBack.roles[2].handPuckCard), User.Local.ddzPlayBack.diPai);
            }
            RolehandPuckCard0.Add(puckCard0);
            RolehandPuckCard1.Add(puckCard1);
            RolehandPuckCard2.Add(puckCard2);

            // Each event adds one snapshot to every seat, with only the acting seat losing cards,
            // so all three lists stay the same length and step k + 2 lines up with eventList[k].
            for (int c = 0; c < User.Local.ddzPlayBack.eventList.Count; c++)
            {
                // Events with no hand or no cards, such as passes, leave all hands unchanged but
                // still add a snapshot.
                if (User.Local.ddzPlayBack.eventList[c].i == 0 && User.Local.ddzPlayBack.eventList[c].hand != null && User.Local.ddzPlayBack.eventList[c].hand.cards != null)
                {
                    // Except with PuckCardListEquality returns a new list, so earlier snapshots
                    // are not changed; as a set operation it also leaves at most one of any cards
                    // it considers equal.
                    puckCard0 = puckCard0.Except(User.Local.ddzPlayBack.eventList[c].hand.cards, new PuckCardListEquality()).ToList();

                }
                if (User.Local.ddzPlayBack.eventList[c].i == 1 && User.Local.ddzPlayBack.eventList[c].hand != null && User.Local.ddzPlayBack.eventList[c].hand.cards != null)
                {
                    puckCard1 = puckCard1.Except(User.Local.ddzPlayBack.eventList[c].hand.cards, new PuckCardListEquality()).ToList();

                }
                if (User.Local.ddzPlayBack.eventList[c].i == 2 && User.Local.ddzPlayBack.eventList[c].hand != null && User.Local.ddzPlayBack.eventList[c].hand.cards != null)
                {
                    puckCard2 = puckCard2.Except(User.Local.ddzPlayBack.eventList[c].hand.cards, new PuckCardListEquality()).ToList();

                }
                RolehandPuckCard0.Add(puckCard0);
                RolehandPuckCard1.Add(puckCard1);
                RolehandPuckCard2.Add(puckCard2);

                // Assigned on each pass; e.g. 10 events give MAXNum = 12, matching the 12
                // snapshots per seat at indexes 0..11.
                MAXNum = User.Local.ddzPlayBack.eventList.Count + 2;

            }
            return;
        }


        //更新手牌
        public void UpdatRolesHandCard(int lun)
        {
            // Hands are drawn straight from snapshot lun, so any step from 0 to MAXNum - 1 can be
            // shown without replaying earlier ones.
            updateCard.UpdateAreo0Card(User.Local.ddzPlayBack.roles[0], RolehandPuckCard0[lun], false);
            updateCard.UpdateAreo1Card(User.Local.ddzPlayBack.roles[1], RolehandPuckCard1[lun], false);
            updateCard.UpdateAreo2Card(User.Local.ddzPlayBack.roles[2], RolehandPuckCard2[lun], false);
        }

        //更新出去的牌
        public void UpdatRolesOutCard(int lun)
        {
            // Shows the cards of eventList[lun - 2] in the acting seat's area and clears the other
            // two areas; it is only called for lun of 2 or more.
            Role role0 = User.Local.ddzPlayBack.roles[0];
            Role role1 = User.Local.ddzPlayBack.roles[1];
            Role role2 = User.Local.ddzPlayBack.roles[2];
            int tableIndex = 0;
            // The event's i is compared with each role's tableIndex, while RoleshandPuckCard
            // compares it with 0, 1 and 2.
            if (User.Local.ddzPlayBack.eventList[lun - 2].i == role0.tableIndex)
            {
                updateCard.UpdateAreo0OutHand(role0, User.Local.ddzPlayBack.eventList[lun - 2].hand.cards);

                updateCard.UpdateAreo1OutHand(role1, null);
                updateCard.UpdateAreo2OutHand(role2, null);
                tableIndex = role0.tableIndex;

            }
            else if (User.Local.ddzPlayBack.eventList[lun - 2].i == role1.tableIndex)
            {
                updateCard.UpdateAreo0OutHand(role0, null);
                updateCard.UpdateAreo1OutHand(role1, User.Local.ddzPlayBack.eventList[lun - 2].hand.cards);
                updateCard.UpdateAreo2OutHand(role2, null);
                tableIndex = role1.tableIndex;
            }
            else if (User.Local.ddzPlayBack.eventList[lun - 2].i == role2.tableIndex)
            {
                updateCard.UpdateAreo0OutHand(role0, null);
                updateCard.UpdateAreo1OutHand(role1, null);
                updateCard.UpdateAreo2OutHand(role2, User.Local.ddzPlayBack.eventList[lun - 2].hand.cards);
                tableIndex = role2.tableIndex;

            }

            // If no seat matched, no area was updated and tableIndex stays 0, yet ShowTeXiao still
            // runs for the event with seat 0's sex.
            ShowTeXiao(tableIndex, User.Local.ddzPlayBack.eventList[lun - 2].hand.value, lun - 2);
        }



        public void InitTopData()
        {
            // Writes the room number and round number from the recording into the top labels.
            LabelRoomID.text = "房间号:" + User.Local.ddzPlayBack.roomId;
            LabelJuNum.text = "第" + User.Local.ddzPlayBack.juNum + "局";
        }
        /// <summary>
        /// RoleshandPuckCard has to run before playback starts, because it fills the snapshots and
        /// sets MAXNum, which the progress label and clamping depend on. mLun and the pause are
        /// reset so that each opening plays from the deal.
        /// </summary>
        public void InitData()
        {
            // The card display is reset first, before player data and snapshots are loaded.
            updateCard.InitData(); 
            InitTopData();
            LoadPlayerData();
            RoleshandPuckCard(); 
            mLun = 0;
            isZanTing = false;
            // Clears played cards left from an earlier playback so step 0 starts with empty
            // played-card areas.
            ClearDDZRoomData();
            // Stopping first keeps a reopen from running two playback loops at once.
            StopCoroutine("UpdateDDZBack");
            StartCoroutine("UpdateDDZBack");
          
        }

        public override void HideWindow(Action action = null)
        {
            // Leaves everything to the base class; the playback loop is stopped in
            // ClickSpriteFanHui, not here.
            base.HideWindow(action);


        }
    }
}
