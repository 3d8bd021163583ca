/*
 * Draws every seat's cards for a four-seat table: the local player's hand along the bottom,
 * concealed hands for the right, top and left seats, each seat's discard pool, and each seat's
 * claimed groups and HuaPai cards. Awake finds the seat containers under this object by child path
 * and builds fixed pools of helper widgets. The Update*, DoAni* and Update*DuiGang methods then
 * grow, shrink and re-place pooled card objects so their count matches the lists they are given,
 * with all positions relative to the seat containers. SetCardPool is the main entry: it copies one
 * player's lists into shared fields, sets the shared offset counters from their sizes, and routes
 * each list to the seat picked by the local wind and the player's wind. Shared fields such as
 * LastOutCardLeft, WhichIDSendCard and the group counters are read by later calls, so they must be
 * set before drawing, and ClaearAll destroys the pooled cards between rounds.
 */
using UnityEngine;
using System;
using System.Collections;
using Common;
using System.Collections.Generic;
using Tools;
using TinyFrameWork;
using BRIDEMEX;

namespace BRIDEMEX
{
    public class UpdateCard : MonoBehaviour
    {
        /// <summary>
        /// Highlight object of the card last passed to ShowCardItemAni. It is kept so that the next
        /// call can hide it first, which leaves at most one card highlighted through these methods
        /// at any time.
        /// </summary>
        private Transform CardAniSelect; //选中时显示的东西

        /// <summary>
        /// Assigned in Awake, so if more than one UpdateCard wakes in a scene, the one that woke
        /// last is the one held here.
        /// </summary>
        public static UpdateCard instance;
        /// <summary>
        /// Discard-pool sizes last drawn for each seat. UpdateLeftOut and its siblings compare the
        /// incoming list size with these: an equal size does nothing, a smaller one redraws at
        /// once, and a larger one redraws with the delayed copy animation. ClaearAll puts all four
        /// back to zero.
        /// </summary>
        public int LeftOutCount = 0;
        public int RightOutCount = 0;
        public int TopOutCount = 0;
        public int BottomOutCount = 0;

        /// <summary>
        /// Card of type 2 and index 1, rebuilt by InitData. sortCard appends this same instance as
        /// padding when a group is short, so every padding slot in every group refers to one shared
        /// object.
        /// </summary>
        private Card YaojiCard;

        private GameObject g;
        Vector3 TopStartVec = new Vector3(-251f, 132f, 0.0f);
        /// <summary>
        /// Local position where AniUplateTopOut shows the enlarged copy of the top seat's newest
        /// discard; LeftTwoVec, BottomTwoVec and RightTwoVec serve the same purpose for the other
        /// seats' copies.
        /// </summary>
        Vector3 TopTwoVec = new Vector3(-10f, 181f, 0.0f);

        Vector3 LeftStartVec = new Vector3(-258f, -220f, 0.0f);
        Vector3 LeftTwoVec = new Vector3(-42f, -32f, 0.0f);

        Vector3 BottomTwoVec = new Vector3(-5f, -41f, 0.0f);

        Vector3 RightStartVec = new Vector3(161f, 127f, 0.0f);
        Vector3 RightTwoVec = new Vector3(82f, 19f, 0.0f);

        /// <summary>
        /// Last discarded card, shared by all four seats whatever the name says. SetCardPool fills
        /// it from player.lastOutCard; while it is non-null, a growing discard list takes the
        /// delayed coroutine path, and each coroutine sets it back to null once the pool has been
        /// redrawn.
        /// </summary>
        public Card LastOutCardLeft;
        /// <summary>
        /// Seat id of the player whose discard was seen last. The DoAni* methods compare it with
        /// the DIR_LTBR seat values to decide which pool highlights its newest card; the initial -1
        /// matches no seat until SetCardPool sets it.
        /// </summary>
        public int WhichIDSendCard = -1;
        /// <summary>
        /// 飘到牌池的飘牌
        /// </summary>
        private Vector3 TopTargetVec;
        private Vector3 LeftTargetVec;
        public Vector3 BottomStartVec;
        private Vector3 BottomTargetVec;
        private Vector3 RightTargetVec;

        /// <summary>
        /// One widget per seat that shows an enlarged copy of the newest discard for a short time
        /// before the pool is redrawn; each is found in Awake by its path under the seat's Out
        /// container.
        /// </summary>
        public Transform TweenMyOut;
        public Transform TweenRightOut;
        public Transform TweenTopOut;
        public Transform TweenLeftOut;
        /// <summary>
        /// Widget under Bottom/Out that ShowHandOutOne shows for one second; InitData hides it and
        /// gives its panel depth 7.
        /// </summary>
        public Transform MyIn_Out;

        /// <summary>
        /// Per-player group counts that the Update*DuiGang methods add to their x or y offsets, so
        /// each later kind of group is placed after the kinds drawn before it. They are shared by
        /// all four seats: SetCardPool overwrites DuiCount, MingGangCount, AngangCount and
        /// AlreadyChiCount for the player it is drawing just before routing that player's lists.
        /// </summary>
        public int DuiCount;
        public int MingGangCount;
        public int AngangCount;
        public int AlreadyChiCount;
        public int AlreadyJianCount;
        public int AlreadyFengCount;
        public int AlreadyYaoCount;
        public int AlreadyJiuCount;
        /// <summary>
        /// Result of the latest sortCard call made by a Jian, Yao, Jiu or Feng case; it holds
        /// references to the caller's Card objects plus any YaojiCard padding.
        /// </summary>
        private List<Card> tempSort;

        /// <summary>
        /// Seat containers found in Awake by child path such as 'Left/Out'. The DoAni*, Update*Hand
        /// and Update*DuiGang methods reparent pooled objects under these before setting local
        /// positions, so every coordinate in those methods is relative to one of these transforms.
        /// </summary>
        public Transform LeftOut;
        public Transform RightOut;
        public Transform TopOut;
        public Transform BottomOut;
        public Transform LeftHand;
        public Transform RightHand;
        public Transform TopHand;
        public Transform BottomGang;
        public Transform LeftGang;
        public Transform RightGang;
        public Transform TopGang;
        public Transform BottomHuaAreo;
        public Transform TopHuaAreo;
        public Transform RightHuaAreo;
        public Transform LeftHuaAreo;

        /// <summary>
        /// Three frames per seat, instantiated hidden by InitCanChiDate and parented to each seat's
        /// hand container; the bottom copies use scale 1.7, the top copies 0.7 and the side copies
        /// 1.
        /// </summary>
        public List<GameObject> BottomaniPrefab;
        public List<GameObject> LeftaniPrefab;
        public List<GameObject> TopaniPrefab;
        public List<GameObject> RightaniPrefab;
        /// <summary>
        /// Per-seat pools for HuaPai cards, resized by the HuaPai case of each Update*DuiGang
        /// method; shrinking destroys objects from the front of the list.
        /// </summary>
        public List<GameObject> BottomHua_Prefab;
        public List<GameObject> TopHua_Prefab;
        public List<GameObject> RightHua_Prefab;
        public List<GameObject> LeftHua_Prefab;
        /// <summary>
        /// Four arrow sprites per seat, built by InitCanChiDate and placed by ShowPengJiantou. Peng
        /// sets use arrow slot i and Gang sets use slot DuiCount + i, so the Peng and Gang sets of
        /// one seat share these four slots.
        /// </summary>
        public List<GameObject> BottomPengJiantouList;
        public List<GameObject> RightPengJiantouList;
        public List<GameObject> TopPengJiantouList;
        public List<GameObject> LeftPengJiantouList;
        /// <summary>
        /// Nine option cards, three under each ChiAreo slot, filled by DoThingsChi through index i
        /// * 3 + j.
        /// </summary>
        public List<GameObject> MyCanChiList;
        /// <summary>
        /// Fifteen small cards filled by ShowHuDanDeT; MyCanDanDiList holds the single background
        /// behind them.
        /// </summary>
        public List<GameObject> MyCanDanList;
        public List<GameObject> MyCanDanDiList;
        /// <summary>
        /// Sixteen cards for ShowGangDanDeT, four per option, while MyManyGangDiList holds four
        /// option backgrounds, so at most four options can be shown.
        /// </summary>
        public List<GameObject> MyManyGangCardList;
        public List<GameObject> MyManyGangDiList;
        /// <summary>
        /// Local hand objects in left-to-right slot order. SetMyHandCard sizes this pool and
        /// SetMyHandAni moves its entries by index; the Left, Right and Top lists below hold the
        /// other seats' concealed hand objects.
        /// </summary>
        public List<GameObject> MyInCar_Prefab;
        public List<GameObject> LeftInCar_Prefab;
        public List<GameObject> RightInCar_Prefab;
        public List<GameObject> TopInCar_Prefab;
        /// <summary>
        /// Face-up hand objects shown by the Show*OverHandCard methods in place of the concealed
        /// ones.
        /// </summary>
        public List<GameObject> LeftIn_OverPrefab;
        public List<GameObject> RightIn_OverPrefab;
        public List<GameObject> TopIn_OverPrefab;
        /// <summary>
        /// Discard objects per seat, kept index-aligned with the card list last passed to the
        /// matching DoAni* method.
        /// </summary>
        public List<GameObject> BottomOut_Prefab;
        public List<GameObject> TopOut_Prefab;
        public List<GameObject> LeftOut_Prefab;
        public List<GameObject> RightOut_Prefab;
        /// <summary>
        /// Per-seat pools for each kind of claimed group. The Peng and Hua pools are trimmed by
        /// destroying from the front; the Gang, AnGang, Chi, Jian, Yao, Jiu and Feng pools only
        /// grow in these methods and are emptied by ClaearAll.
        /// </summary>
        public List<GameObject> BottomPeng_Prefab;
        public List<GameObject> BottomGang_Prefab;
        public List<GameObject> BottomAnGang_Prefab;
        public List<GameObject> BottomChi_Prefab;
        public List<GameObject> BottomJian_Prefab;
        public List<GameObject> BottomYao_Prefab;
        public List<GameObject> BottomJiu_Prefab;
        public List<GameObject> BottomFeng_Prefab;
        public List<GameObject> LeftPeng_Prefab;
        public List<GameObject> LeftGang_Prefab;
        public List<GameObject> LeftAnGang_Prefab;
        public List<GameObject> LeftChi_Prefab;
        public List<GameObject> LeftJian_Prefab;
        public List<GameObject> LeftYao_Prefab;
        public List<GameObject> LeftJiu_Prefab;
        public List<GameObject> LeftFeng_Prefab;
        public List<GameObject> RightPeng_Prefab;
        public List<GameObject> RightGang_Prefab;
        public List<GameObject> RightAnGang_Prefab;
        public List<GameObject> RightChi_Prefab;
        public List<GameObject> RightJian_Prefab;
        public List<GameObject> RightYao_Prefab;
        public List<GameObject> RightJiu_Prefab;
        public List<GameObject> RightFeng_Prefab;
        public List<GameObject> TopPeng_Prefab;
        public List<GameObject> TopGang_Prefab;
        public List<GameObject> TopAnGang_Prefab;
        public List<GameObject> TopChi_Prefab;
        public List<GameObject> TopJian_Prefab;
        public List<GameObject> TopYao_Prefab;
        public List<GameObject> TopJiu_Prefab;
        public List<GameObject> TopFeng_Prefab;
        /// <summary>
        /// Bottom hand container. Besides the local hand it parents the option pools and frames
        /// built by InitCanChiDate, so their positions are relative to it.
        /// </summary>
        public Transform BottomHand;

        private int IndexCard;
        /// <summary>
        /// Alias to the hand list an Update*Hand call is working on; adds and removes through it
        /// change that seat's InCar list directly.
        /// </summary>
        private List<GameObject> PrefabList;
        private CardItem w;
        /// <summary>
        /// Target position that SetMyHandAni computes for the last hand object.
        /// </summary>
        private Vector3 vecAni;

        /// <summary>
        /// Number of hand objects SetMyHandCard last sized the pool to, the list count plus one
        /// when a drawn card is passed; InitData resets it to 1.
        /// </summary>
        public int MyCardNum = 1;
        /// <summary>
        /// CardItems appended by SetMyHandCard for the local hand; the Out and Peng lists below
        /// collect the CardItems placed by the DoAni* methods and the Peng cases. ClaearAll empties
        /// all of them.
        /// </summary>
        public List<CardItem> MyInCardList = new List<CardItem>();
        public List<CardItem> BottomOutCardList = new List<CardItem>();
        public List<CardItem> TopOutCardList = new List<CardItem>();
        public List<CardItem> LeftOutCardList = new List<CardItem>();
        public List<CardItem> RightOutCardList = new List<CardItem>();
        public List<CardItem> BottomPengCardList = new List<CardItem>();
        public List<CardItem> LeftPengCardList = new List<CardItem>();
        public List<CardItem> RightPengCardList = new List<CardItem>();
        public List<CardItem> TopPengCardList = new List<CardItem>();
        public List<CardItem> BottomGangCardList = new List<CardItem>();
        public List<CardItem> LeftGangCardList = new List<CardItem>();
        public List<CardItem> RightGangCardList = new List<CardItem>();
        public List<CardItem> TopGangCardList = new List<CardItem>();
        public List<CardItem> BottomAnGangCardList = new List<CardItem>();
        public List<CardItem> LeftAnGangCardList = new List<CardItem>();
        public List<CardItem> RightAnGangCardList = new List<CardItem>();
        public List<CardItem> TopAnGangCardList = new List<CardItem>();
        /// <summary>
        /// Starts true; SetMyHandAni sets it to false when it begins moving cards.
        /// </summary>
        public bool IsALreadyDoAni = true;

        public void InitData()
        {
            // Resets the round counters and rebuilds YaojiCard; Start calls this once.
            // AlreadyChiCount, the four discard counters and the object pools are not touched
            // here.
            MyCardNum = 1;
            DuiCount = 0;
            // Type 2, index 1 is the same pair that ContainsYaoji tests for.
            YaojiCard = new Card(2, 1);
            MingGangCount = 0;
            AngangCount = 0;
            AlreadyJianCount = 0;
            AlreadyFengCount = 0;
            AlreadyYaoCount = 0;
            AlreadyJiuCount = 0;

            // Guarded in case the Awake lookup found no MyIn_Out child.
            if (MyIn_Out != null)
            {
                UIPanel panle =  MyIn_Out.GetComponent<UIPanel>();
                if (panle != null)
                {
                    panle.depth = 7;
                }
                MyIn_Out.gameObject.SetActive(false);
            }
        }

        public void ShowHandOut(Card card)
        {
            // Runs ShowHandOutOne as a coroutine on this component, so it stops if this GameObject
            // is deactivated during the wait.
            StartCoroutine(ShowHandOutOne(card));
        }
        public IEnumerator ShowHandOutOne(Card card)
        {
            // Shows the card face up on MyIn_Out, waits one second of scaled time and hides it
            // again. Overlapping calls share the one widget, so a second call within the second
            // replaces the card, and the first call's timer still hides it when it ends.
            MyIn_Out.gameObject.SetActive(true);
            CardItem w = MyIn_Out.GetComponent<CardItem>();
            w.InitItem(card, 0, -1, "NoBack");
            yield return new WaitForSeconds(1f);
            
            MyIn_Out.gameObject.SetActive(false);
        }
        private void Start()
        {
            // Unity runs Awake before Start, so the lookups and pools made in Awake already exist
            // when InitData runs.
            InitData();
        }
        public void Awake()
        {
            // Registers the static instance, resolves every seat container by child path, wires
            // the three Chi option areas to send their own index to the server, and finally builds
            // the helper pools. The ChiAreo lookups must come before InitCanChiDate, which parents
            // option cards under them.
            instance = this;
            BottomHand = GameUtility.FindDeepChild(gameObject, "Bottom/Hand");
            LeftHand = GameUtility.FindDeepChild(gameObject, "Left/Hand");
            RightHand = GameUtility.FindDeepChild(gameObject, "Right/Hand");
            TopHand = GameUtility.FindDeepChild(gameObject, "Top/Hand");

            MyIn_Out = GameUtility.FindDeepChild(gameObject, "Bottom/Out/MyIn_Out");
            TweenMyOut = GameUtility.FindDeepChild(gameObject, "Bottom/Out/TweenMyOut");
            TweenRightOut = GameUtility.FindDeepChild(gameObject, "Right/Out/TweenRightOut");
            TweenTopOut = GameUtility.FindDeepChild(gameObject, "Top/Out/TweenTopOut");
            TweenLeftOut = GameUtility.FindDeepChild(gameObject, "Left/Out/TweenLeftOut");
            
            BottomOut = GameUtility.FindDeepChild(gameObject, "Bottom/Out");
            LeftOut = GameUtility.FindDeepChild(gameObject, "Left/Out");
            RightOut = GameUtility.FindDeepChild(gameObject, "Right/Out");
            TopOut = GameUtility.FindDeepChild(gameObject, "Top/Out");


            BottomGang = GameUtility.FindDeepChild(gameObject, "Bottom/Gang");
            LeftGang = GameUtility.FindDeepChild(gameObject, "Left/Gang");
            RightGang = GameUtility.FindDeepChild(gameObject, "Right/Gang");
            TopGang = GameUtility.FindDeepChild(gameObject, "Top/Gang");

            BottomHuaAreo = GameUtility.FindDeepChild(gameObject, "Bottom/HuaQiang");
            TopHuaAreo = GameUtility.FindDeepChild(gameObject, "Top/HuaQiang");
            RightHuaAreo = GameUtility.FindDeepChild(gameObject, "Right/HuaQiang");
            LeftHuaAreo = GameUtility.FindDeepChild(gameObject, "Left/HuaQiang");

            // Each of the three slots corresponds to position 0, 1 or 2 in the option list that
            // DoThingsChi shows, so a click reports the position of the option it displays.
            ChiAreo[0] = GameUtility.FindDeepChild(gameObject, "Bottom/Hand/chiareo0");
            ChiAreo[1] = GameUtility.FindDeepChild(gameObject, "Bottom/Hand/chiareo1");
            ChiAreo[2] = GameUtility.FindDeepChild(gameObject, "Bottom/Hand/chiareo2");


            // Each handler captures a literal index rather than a loop variable, so clicks always
            // report exactly 0, 1 or 2.
            UIEventListener.Get(ChiAreo[0].gameObject).onClick = (GameObject a) =>
            {
                GameMain.instance.SendStateToSer(DoSkillType.Chi, 0);
            };
            UIEventListener.Get(ChiAreo[1].gameObject).onClick = (GameObject a) =>
            {
                GameMain.instance.SendStateToSer(DoSkillType.Chi, 1);
            };
            UIEventListener.Get(ChiAreo[2].gameObject).onClick = (GameObject a) =>
            {
                GameMain.instance.SendStateToSer(DoSkillType.Chi, 2);
            };
            InitCanChiDate();

        }

        public void DoThingsManyGang(List<Card> cardHeapList)
        {
            // Shows one group of four identical cards for each entry of cardHeapList with a
            // background behind each group; an empty list hides all cards and backgrounds instead.
            // Group i's background sits at x = -250 + 500i, so two groups are placed at -250 and
            // 250. The pools allow four groups.
            if (cardHeapList.Count == 0)
            {
                ClearManyGangAreo();
                return;
            }
            // Cards are filled first; ShowGangDanDeT hides every pooled card before showing the
            // needed ones.
            ShowGangDanDeT(cardHeapList);

          for(int i = 0; i< cardHeapList.Count; i++)
            {
                MyManyGangDiList[i].SetActive(true);
                MyManyGangDiList[i].transform.localPosition = new Vector3(-250 + i * 500, 160, 0);
            }
           
        }

        /// <summary>
        /// Children of the single MyCanDanDiList background, looked up lazily with transform.Find
        /// and then cached; an empty list in DoThingsHu_Dan drops the Sprite cache but keeps the
        /// Label one.
        /// </summary>
        private Transform TingFont_Tings = null;
        private Transform UILabelRenyiPai = null;
        public void DoThingsHu_Dan(List<Card> cardHeapList)
        {
            // Shows the option strip on the bottom hand: it hides everything, then either uses the
            // label mode for fifteen or more cards or shows one small card per entry, resizing and
            // moving the one background to fit. Example with three cards: background width 130 + 3
            // * 45 = 265, background x = -853 + 90 = -763, Sprite child x = -32 - 90 = -122, and
            // cards at x -825, -778 and -731.
            if (cardHeapList.Count == 0)
            {
                TingFont_Tings = null;
                ClearDanAreo();
                return;
            }
            ClearDanAreo();
            //倒听 单牌人一牌
            if (UILabelRenyiPai == null)
            {
                UILabelRenyiPai = MyCanDanDiList[0].transform.Find("Label");
            }
            
            // Fifteen is also the size of the MyCanDanList pool, so lists of that size never reach
            // ShowHuDanDeT; in label mode the background gets a fixed width of 200 at x = -853
            // with the label shown.
            if (cardHeapList.Count >= 15)
            {
                MyCanDanDiList[0].SetActive(true);
                UISprite uiSpirite = MyCanDanDiList[0].GetComponent<UISprite>();

                UILabelRenyiPai.gameObject.SetActive(true);
                if (TingFont_Tings == null)
                {
                    TingFont_Tings = MyCanDanDiList[0].transform.Find("Sprite");
                }
               
                UILabelRenyiPai.gameObject.SetActive(true);
    
                TingFont_Tings.localPosition = new Vector3(-62, 0, 0);
                uiSpirite.width = 200;
                MyCanDanDiList[0].transform.localPosition = new Vector3(-853f, -60f, 0f);
                return;
            }

            // ShowHuDanDeT hides the background as well, which is why it is shown again right
            // after.
            ShowHuDanDeT(cardHeapList);
            MyCanDanDiList[0].SetActive(true);
            UILabelRenyiPai.gameObject.SetActive(false);
            UISprite uiSp = MyCanDanDiList[0].GetComponent<UISprite>();
            if (TingFont_Tings == null)
            {
                TingFont_Tings = MyCanDanDiList[0].transform.Find("Sprite");
            }
            // The Sprite moves 30 left and the background 30 right for each card, while the width
            // grows by 45, so both stay in step with the card row.
            TingFont_Tings.localPosition = new Vector3(-32 - cardHeapList.Count * 30, 0, 0);
            uiSp.width = 130 + cardHeapList.Count * 45;
            MyCanDanDiList[0].transform.localPosition = new Vector3(-853 + cardHeapList.Count * 30, -60f, 0f);
            

        }

        /// <summary>
        /// 显示胡单
        /// </summary>
        public void ShowHuDanDeT(List<Card> cardHeapList)
        {
            // Hides every pooled card and background, then fills card i from cardHeapList[i] at x
            // = -825 + 47i, y = -55. The list may hold at most fifteen entries, the size of
            // MyCanDanList.
            Card card = null;

            for (int j = 0; j < MyCanDanDiList.Count; j++)
            {
                MyCanDanDiList[j].gameObject.SetActive(false);
            }
            for (int j = 0; j < MyCanDanList.Count; j++)
            {
                MyCanDanList[j].gameObject.SetActive(false);
            }
            
            for (int i = 0; i < cardHeapList.Count; i++)
			{
                card = cardHeapList[i];
                CardItem_Dan w = MyCanDanList[i].GetComponent<CardItem_Dan>();
                w.InitItem(card, 0, -1);
                MyCanDanList[i].SetActive(true);
                MyCanDanList[i].transform.localPosition = new Vector3( -825f + i * 47f, -55f, 0f);
			}
        }

        /// <summary>
        /// 显示双杠
        /// </summary>
        public void ShowGangDanDeT(List<Card> cardHeapList)
        {
            // For entry i, fills pool slots 4i to 4i + 3 with the same card and places them at x =
            // -250 + 500i + 80j - 120; for i = 1 that gives 130, 210, 290 and 370. InitShouPai
            // receives the group number i.
            Card card = null;
            for (int i = 0; i < MyManyGangCardList.Count; i++)
            {
                MyManyGangCardList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < cardHeapList.Count; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    card = cardHeapList[i];
                    CardItem_Dan w = MyManyGangCardList[i * 4 + j].GetComponent<CardItem_Dan>();
                    MyManyGangCardList[i * 4 + j].SetActive(true);
                    w.InitItem(card, 0, -1);
                    w.InitShouPai(i, false);
                    MyManyGangCardList[i * 4 + j].transform.localPosition = new Vector3(-250f + i * 500 + j * 80f - 120, 155,0);
                }               
            }
        }

        /// <summary>
        /// 显示可以吃法
        /// </summary>
        public void DoThingsChi(List<CardHeap> cardHeapList)
        {
            // Fills option i's three cards from cardHeapList[i].cards in order and shows
            // ChiAreo[i]. Slots beyond the list keep whatever state they had, so ClearChiAreo is
            // what hides them; at most three options fit.
            Card card = null;
            for (int i = 0; i < cardHeapList.Count; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    card = cardHeapList[i].cards[j];
                    CardItem w = MyCanChiList[i * 3 + j].GetComponent<CardItem>();
                    w.InitItem(card, 0, -1, "NoBack");
                    
                }
                ChiAreo[i].gameObject.SetActive(true);

            }

        }

        /// <summary>
        /// Three clickable option containers found in Awake under Bottom/Hand; each owns three
        /// MyCanChiList cards.
        /// </summary>
        public Transform[] ChiAreo = new Transform[3];
        public void ClearChiAreo()
        {
            // Hides the three option areas; their child cards are left as they are and get
            // refilled by the next DoThingsChi.
            for (int i = 0; i < ChiAreo.Length; i++)
            {
                ChiAreo[i].gameObject.SetActive(false);
            }
        }
        public void ClearDanAreo()
        {
            // Hides every listed card and the background; the cached Label and Sprite references
            // remain valid.
            for (int i = 0; i < MyCanDanList.Count; i++)
            {
                MyCanDanList[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < MyCanDanDiList.Count; i++)
            {
                MyCanDanDiList[i].gameObject.SetActive(false);
            }
        }
        public void ClearManyGangAreo()
        {
            // Only MyManyGangCardList is checked for null; MyManyGangDiList is expected to exist
            // whenever that list does.
            if (MyManyGangCardList != null)
            {
                for (int i = 0; i < MyManyGangCardList.Count; i++)
                {
                    MyManyGangCardList[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < MyManyGangDiList.Count; i++)
                {
                    MyManyGangDiList[i].gameObject.SetActive(false);
                }
            }

        }

        /// <summary>
        /// 初始化吃牌数据
        /// </summary>
        private void InitCanChiDate()
        {
            // Builds every fixed helper pool once, loading each prefab by name from 'UI/prefab':
            // four arrows per seat, three frames per seat, nine option cards under the ChiAreo
            // slots, sixteen gang-option cards, fifteen listed cards, four option backgrounds and
            // one listed-card background. Panel depths are chosen so backgrounds (9 and 10) sit
            // under or level with their cards (10 and 11). Awake calls it once; a second call
            // would append another full set to the same lists.
            GameObject g = null;
            UIPanel uipannel = null;

            for (int i = 0; i < 4; i++)
            {
                // The same arrow prefab is loaded four times per pass; each seat's copy is
                // parented to that seat's Gang container, where ShowPengJiantou positions it.
                g = Instantiate(BundleManager.LoadPrefab("PengJiantouSprite", "UI/prefab")) as GameObject;
                BottomPengJiantouList.Add(g);
                g.transform.parent = BottomGang;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("PengJiantouSprite", "UI/prefab")) as GameObject;
                RightPengJiantouList.Add(g);
                g.transform.parent = RightGang;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("PengJiantouSprite", "UI/prefab")) as GameObject;
                TopPengJiantouList.Add(g);
                g.transform.parent = TopGang;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("PengJiantouSprite", "UI/prefab")) as GameObject;
                LeftPengJiantouList.Add(g);
                g.transform.parent = LeftGang;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);
            }
            //二人麻将，杠的时候出现这个框框
            for (int i = 0; i < 3; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("btcardAni", "UI/prefab")) as GameObject;
                BottomaniPrefab.Add(g);
                g.transform.parent = BottomHand;
                g.transform.localScale = Vector3.one * 1.7f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("lfcardAni", "UI/prefab")) as GameObject;
                RightaniPrefab.Add(g);
                g.transform.parent = RightHand;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("btcardAni", "UI/prefab")) as GameObject;
                TopaniPrefab.Add(g);
                g.transform.parent = TopHand;
                g.transform.localScale = Vector3.one * 0.7f;
                g.SetActive(false);

                g = Instantiate(BundleManager.LoadPrefab("lfcardAni", "UI/prefab")) as GameObject;
                LeftaniPrefab.Add(g);
                g.transform.parent = LeftHand;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);
            }

            for (int i = 0; i < 9; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("MyIn_Chi", "UI/prefab")) as GameObject;
                MyCanChiList.Add(g);

                // Option cards 0-2 go under ChiAreo[0], 3-5 under ChiAreo[1] and 6-8 under
                // ChiAreo[2], matching the i * 3 + j indexing in DoThingsChi.
                if (i < 3)
                {
                    g.transform.parent = ChiAreo[0];
                }
                else if (i < 6 && i > 2)
                {
                    g.transform.parent = ChiAreo[1];
                }
                else
                {
                    g.transform.parent = ChiAreo[2];
                }
                uipannel = g.GetComponent<UIPanel>();
                if (uipannel != null)
                {
                    uipannel.depth = 10;
                }
                g.transform.localScale = Vector3.one * 0.8f;
                // Inside each slot the three cards sit at x = -80, 0 and 80.
                g.transform.localPosition = new Vector3(-80 + (i % 3) * 80, 0, 0);
            }

            //显示双杠  2018/11/15
            for (int i = 0; i < 16; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("MyIn_Dan", "UI/prefab")) as GameObject;
                MyManyGangCardList.Add(g);
                uipannel = g.GetComponent<UIPanel>();
                if (uipannel != null)
                {
                    uipannel.depth = 10;
                }
                g.transform.parent = BottomHand;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);
            }

            //显示听牌牌型  2018/11/15
            for (int i = 0; i < 15; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("MyIn_Dan", "UI/prefab")) as GameObject;
                MyCanDanList.Add(g);
                uipannel = g.GetComponent<UIPanel>();
                if (uipannel != null)
                {
                    uipannel.depth = 11;
                }
                g.transform.parent = BottomHand;
                g.transform.localScale = Vector3.one * 0.6f;
                g.SetActive(false);
            }


            for (int i = 0; i < 4; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("GangDiSprite", "UI/prefab")) as GameObject;
                MyManyGangDiList.Add(g);
                uipannel = g.GetComponent<UIPanel>();
                if (uipannel != null)
                {
                    uipannel.depth = 10;
                }
                g.transform.parent = BottomHand;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);
            }
            //胡单背景初始化 2018/11/15
            for (int i = 0; i < 1; i++)
            {
                g = Instantiate(BundleManager.LoadPrefab("DiSprite", "UI/prefab")) as GameObject;
                MyCanDanDiList.Add(g);
                uipannel = g.GetComponent<UIPanel>();
                if (uipannel != null)
                {
                    uipannel.depth = 9;
                }
                g.transform.parent = BottomHand;
                g.transform.localScale = Vector3.one * 1f;
                g.SetActive(false);
            }
            // The option areas start hidden; DoThingsChi shows them one at a time.
            ChiAreo[0].gameObject.SetActive(false);
            ChiAreo[1].gameObject.SetActive(false);
            ChiAreo[2].gameObject.SetActive(false);
        }

        private void ShowPengJiantou(int p, int i, Vector3 vec, int TableHurtId)
        {
            // Shows arrow i of seat p (0 bottom, 1 right, 2 top, 3 left) at vec and rotates it
            // about z by (TableHurtId - 1) * 90 degrees from identity: seat number 0 gives -90, 1
            // gives 0, 2 gives 90 and 3 gives 180. Resetting rotation first keeps repeated calls
            // from adding up. Any other p does nothing, and i must be below 4.
            switch (p)
            {
                case 0:
                    BottomPengJiantouList[i].SetActive(true);
                    BottomPengJiantouList[i].transform.localPosition = vec;
                    BottomPengJiantouList[i].transform.localRotation = Quaternion.identity;
                    BottomPengJiantouList[i].transform.Rotate(new Vector3(0f, 0f, 1f), (TableHurtId - 1) * 90f);
                    break;
                case 1:
                    RightPengJiantouList[i].SetActive(true);
                    RightPengJiantouList[i].transform.localPosition = vec;
                    RightPengJiantouList[i].transform.localRotation = Quaternion.identity;
                    RightPengJiantouList[i].transform.Rotate(new Vector3(0f, 0f, 1f), (TableHurtId - 1) * 90f);
                    break;
                case 2:
                    TopPengJiantouList[i].SetActive(true);
                    TopPengJiantouList[i].transform.localPosition = vec;
                    TopPengJiantouList[i].transform.localRotation = Quaternion.identity;
                    TopPengJiantouList[i].transform.Rotate(new Vector3(0f, 0f, 1f), (TableHurtId - 1) * 90f);
                    break;
                case 3:
                    LeftPengJiantouList[i].SetActive(true);
                    LeftPengJiantouList[i].transform.localPosition = vec;
                    LeftPengJiantouList[i].transform.localRotation = Quaternion.identity;
                    LeftPengJiantouList[i].transform.Rotate(new Vector3(0f, 0f, 1f), (TableHurtId - 1) * 90f);
                    break;
            }

        }
        /// <summary>
        /// 房间内ok
        /// </summary>
        public int GetTableHurtId(string UserID)
        {
            // Maps a player id string to a seat number: bottom 0, right 1, top 2, left 3, tested
            // in the order right, top, left, bottom. An id that matches none keeps the default 1,
            // the same as the right seat. UserID must not be null because Equals is called on it;
            // the callers check hurtId before calling.
            int TableHurtId = 1;
            if (UserID.Equals(GameMain.instance.RightPlayerId))
            {
                TableHurtId = 1;
            }
            else if (UserID.Equals(GameMain.instance.TopPlayerId))
            {
                TableHurtId = 2;

            }
            else if (UserID.Equals(GameMain.instance.LeftPlayerId))
            {
                TableHurtId = 3;

            }
            else if (UserID.Equals(GameMain.instance.BottomPlayerId))
            {
                TableHurtId = 0;
            }

            return TableHurtId;
        }

        /// <summary>
        /// 胡牌的时候做一个闪动
        /// </summary>
        /// <param name="carditem"></param>
        public void ShowCardItemAni(CardItem carditem)
        {        
                // Hides the previous highlight before showing the new one, so each call moves the
                // single highlight onto carditem.
                if (CardAniSelect != null)
                {
                    CardAniSelect.gameObject.SetActive(false);
                }
                IEShowCardItemAni(carditem);        
           
        }
        public void IEShowCardItemAni(CardItem carditem)
        {
            // Records the new card's highlight so that the next ShowCardItemAni call can hide it.
            CardAniSelect = carditem.SelectAni.transform;
            if (CardAniSelect != null)
            {
                CardAniSelect.gameObject.SetActive(true);
            }


        }

        #region 左边ok
        public void UpdateLeftHand(int ListCardSize)
        {

            // Resizes the left seat's concealed hand to ListCardSize objects and stacks them
            // downward from y = 240 in steps of 31.2, with depth 7 + i so lower cards draw over
            // upper ones. A size of 0 returns before anything changes, so existing objects stay
            // visible. When the size leaves remainder 2 mod 3, the last object is raised 10 units:
            // with 14 cards, card 13 sits at 230 - 405.6 = -175.6 instead of -165.6.
            PrefabList = LeftInCar_Prefab;

            if (ListCardSize == 0)
            {
                return;
            }

            int index = ListCardSize;
            int prefabCount = PrefabList.Count;

            // Shrinking deactivates and removes objects through PrefabList, the same list as
            // LeftInCar_Prefab, so they are hidden rather than destroyed.
            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    PrefabList[i].SetActive(false);
                    LeftInCar_Prefab.Remove(PrefabList[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                // New objects are created active and unparented; the layout loop below parents
                // them to LeftHand.
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("LeftIn", "UI/prefab")) as GameObject;
                    g.SetActive(true);
                    PrefabList.Add(g);
                }
            }


            if (ListCardSize != 0)
            {
                //如果是两张牌让背后的牌压着前面的牌
                if ((ListCardSize) % 3 == 2)
                {
                    for (int i = 0; i < PrefabList.Count; i++)
                    {
                        g = PrefabList[i];
                        g.transform.parent = LeftHand;
                        g.transform.localScale = Vector3.one * 1.2f;
                        if (i == PrefabList.Count - 1)
                        {
                            g.transform.localPosition = new Vector3(0f, 230 - i * 31.2f, 0.0f);

                        }
                        else
                        {
                            g.transform.localPosition = new Vector3(0f, 240 - i * 31.2f, 0.0f);
                        }
                        g.GetComponent<UISprite>().depth = 7 + i;
                    }
                }
                else
                {
                    for (int i = 0; i < PrefabList.Count; i++)
                    {
                        g = PrefabList[i];
                        g.transform.parent = LeftHand;
                        g.transform.localScale = Vector3.one * 1.2f;
                        g.transform.localPosition = new Vector3(0f, 240 - i * 31.2f, 0.0f);
                        g.GetComponent<UISprite>().depth = 7 + i;
                    }
                }
            }
        }
        #endregion

        #region 右边Ok
        public void UpdateRightHand(int ListCardSize)
        {


            // Follows the same sizing rules as UpdateLeftHand for the right seat, but the stack
            // rises from y = -280 and depth is 20 - i, so earlier cards draw on top. With
            // remainder 2 mod 3 the last card is placed 20 units higher: with 14 cards, card 13 is
            // at -260 + 405.6 = 145.6 instead of 125.6.
            PrefabList = RightInCar_Prefab;

            if (ListCardSize == 0)
            {
                return;
            }


            int index = ListCardSize;
            int prefabCount = PrefabList.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    PrefabList[i].SetActive(false);
                    PrefabList.Remove(PrefabList[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("RightIn", "UI/prefab")) as GameObject;
                    g.SetActive(true);
                    PrefabList.Add(g);
                }
            }
            if (ListCardSize != 0)
            {
                //如果是两张牌让背后的牌压着前面的牌
                if ((ListCardSize) % 3 == 2)
                {
                    for (int i = 0; i < PrefabList.Count; i++)
                    {
                        g = PrefabList[i];
                        g.transform.parent = RightHand;
                        g.transform.localScale = Vector3.one * 1.2f;
                        if (i == PrefabList.Count - 1)
                        {
                            g.transform.localPosition = new Vector3(0f, -260f + i * 31.2f, 0.0f);
                            g.GetComponent<UISprite>().depth = 20 - i;
                        }
                        else
                        {
                            g.transform.localPosition = new Vector3(0f, -280f + i * 31.2f, 0.0f);
                            g.GetComponent<UISprite>().depth = 20 - i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < PrefabList.Count; i++)
                    {
                        g = PrefabList[i];
                        g.transform.parent = RightHand;
                        g.transform.localScale = Vector3.one * 1.2f;
                        g.transform.localPosition = new Vector3(0f, -280f + i * 31.2f, 0.0f);
                        g.GetComponent<UISprite>().depth = 20 - i;
                    }
                }
            }
        }
        #endregion
        #region 上边OK
        public void UpdateTopHand(int ListCardSize)
        {

            // Top seat version: cards run left to right from x = -340 in steps of 69, all at depth
            // 7 and scale 1.0. With remainder 2 mod 3 the last card moves 20 units right: with 14
            // cards, card 13 is at -320 + 897 = 577 instead of 557. The layout loops read
            // TopInCar_Prefab directly, which is the same list as PrefabList.
            PrefabList = TopInCar_Prefab;
            if (ListCardSize == 0)
            {
                return;
            }

            int index = ListCardSize;
            int prefabCount = PrefabList.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    PrefabList[i].SetActive(false);
                    PrefabList.Remove(PrefabList[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("TopIn", "UI/prefab")) as GameObject;
                    g.SetActive(true);
                    PrefabList.Add(g);

                }
            }

            #region 稍微Up
            if (ListCardSize != 0)
            {
                //如果是两张牌让背后的牌压着前面的牌
                if ((ListCardSize) % 3 == 2)
                {
                    for (int i = 0; i < TopInCar_Prefab.Count; i++)
                    {
                        g = TopInCar_Prefab[i];
                        g.transform.parent = TopHand;
                        g.transform.localScale = Vector3.one * 1.0f;

                        if (i == TopInCar_Prefab.Count - 1)
                        {
                            g.transform.localPosition = new Vector3(-320f + i * 69f, 0, 0.0f);
                        }
                        else
                        {
                            g.transform.localPosition = new Vector3(-340f + i * 69f, 0, 0.0f);
                        }
                        g.GetComponent<UISprite>().depth = 7;
                    }
                }
                else
                {
                    for (int i = 0; i < TopInCar_Prefab.Count; i++)
                    {
                        g = TopInCar_Prefab[i];
                        g.transform.parent = TopHand;
                        g.transform.localScale = Vector3.one * 1.0f;
                        g.transform.localPosition = new Vector3(-340f + i * 69f, 0, 0.0f);
                        g.GetComponent<UISprite>().depth = 7;
                    }
                }
            }
            #endregion
        }
        #endregion

        #region 下边牌堆处理OK


        public void UpdateBottomOut(List<Card> ListCard, int WhichID)
        {
            // Redraws the bottom discard pool only when the list size differs from BottomOutCount.
            // A smaller list redraws at once; a larger one waits in AniUplateBottomOut when a last
            // discard is pending and redraws directly otherwise. A null list returns without
            // touching the counter.
            if (ListCard == null)
                return;
            // An equal size means nothing new was discarded, so repeated SetCardPool calls with
            // the same player state leave the pool alone.
            if (BottomOutCount >= ListCard.Count)
            {
                //解决离开非播放时候。
                if (BottomOutCount > ListCard.Count)
                {
                    BottomOutCount = ListCard.Count;
                    DoAniBottom(ListCard);

                }
                return;
            }


            // The counter is updated before any redraw starts, so a repeat call during the
            // coroutine's wait sees the same size and returns.
            BottomOutCount = ListCard.Count;
            if (LastOutCardLeft != null)
            {
                StartCoroutine(AniUplateBottomOut(ListCard, WhichID));
            }
            else
            {
                DoAniBottom(ListCard);
            }


        }

        #endregion

        #region 显示重播中的手牌
        public void ShowLeftOverHandCard(List<Card> ListCard)
        {

            // Hides every concealed left-seat object and shows ListCard face up in their place,
            // one object per card, stacked down from y = 200 in steps of 30 under LeftHand, with 7
            // + i and 4 passed to InitItem. The objects come from the 'LeftOut' prefab and are
            // kept in LeftIn_OverPrefab. ListCard must not be null.
            for (int i = 0; i < LeftInCar_Prefab.Count; i++)
            {
                LeftInCar_Prefab[i].gameObject.SetActive(false);
            }

            int index = ListCard.Count;
            int prefabCount = LeftIn_OverPrefab.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    LeftIn_OverPrefab[i].SetActive(false);
                    LeftIn_OverPrefab.Remove(LeftIn_OverPrefab[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                    LeftIn_OverPrefab.Add(g);
                }
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < LeftIn_OverPrefab.Count; i++)
                {
                    card = ListCard[i];
                    g = LeftIn_OverPrefab[i];
                    g.transform.parent = LeftHand;
                    g.transform.localScale = Vector3.one * 1f;
                    g.transform.localPosition = new Vector3(0, 200 - i * 30, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 7 + i, 4, "NoBack");
                }
            }
        }
        #endregion
        #region 左边飞出牌处理OK（只有手杀和IOS使用）

        public void DoAniLeft(List<Card> ListCard)
        {
            // Resizes the left discard pool to ListCard and lays it out in columns of ten: card i
            // is at y = 241 - (i % 10) * 55 and x = -84 * (1 - i / 10) with integer division, so
            // cards 0-9 are at x -84, 10-19 at 0 and 20-29 at 84. The 'give' clip plays once for
            // each new object. The newest card is highlighted only when WhichIDSendCard is the
            // left seat.
            int index = ListCard.Count;
            int prefabCount = LeftOut_Prefab.Count;
            int cardItemCount = LeftOutCardList.Count;

            // Shrinking removes the same positions from LeftOut_Prefab and LeftOutCardList, hiding
            // the objects without destroying them.
            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    LeftOut_Prefab[i].SetActive(false);
                    LeftOut_Prefab.Remove(LeftOut_Prefab[i].gameObject);
                    LeftOutCardList.Remove(LeftOutCardList[i]);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                    LeftOut_Prefab.Add(g);
                    AudioClip audioLF = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(audioLF);
                }
            }

            // Positions are zeroed before reparenting, and each object is then placed from scratch
            // in the loop below.
            for (int i = 0; i < LeftOut_Prefab.Count; i++)
            {
                LeftOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < LeftOut_Prefab.Count; i++)
                {
                    card = ListCard[i];
                    g = LeftOut_Prefab[i];
                    g.transform.parent = LeftOut;
                    g.transform.localScale = Vector3.one * 1.65f;
                    g.transform.localPosition = new Vector3(-84f * (1 - i / 10), 241 - i % 10 * 55, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, i % 10, 4, "NoBack");
                    LeftOutCardList.Add(w);
                    // Only the last object can be highlighted, and only for the seat that
                    // discarded last.
                    if (i == LeftOut_Prefab.Count - 1 && WhichIDSendCard == DIR_LTBR.Left1)
                    {
                        ShowCardItemAni(w);
                    }
                }
            }

        }

        #endregion

        #region 右边飞出牌处理OK（只有手杀版和Ios版本会调用）
        public void ShowRightOverHandCard(List<Card> ListCard)
        {
            // Right-seat counterpart of ShowLeftOverHandCard: face-up 'RightOut' objects rise from
            // y = -330 in steps of 31 under RightHand, and 15 - i goes to InitItem so earlier
            // cards get larger values. ListCard must not be null.
            for (int i = 0; i < RightInCar_Prefab.Count; i++)
            {
                RightInCar_Prefab[i].gameObject.SetActive(false);
            }

            int index = ListCard.Count;
            int prefabCount = RightIn_OverPrefab.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    RightIn_OverPrefab[i].SetActive(false);
                    RightIn_OverPrefab.Remove(RightIn_OverPrefab[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                    RightIn_OverPrefab.Add(g);
                }
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < RightIn_OverPrefab.Count; i++)
                {
                    card = ListCard[i];
                    g = RightIn_OverPrefab[i];
                    g.transform.parent = RightHand;
                    g.transform.localScale = Vector3.one * 1f;
                    g.transform.localPosition = new Vector3(0f, -330 + i * 31f, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 15 - i, 2, "NoBack");
                }
            }

        }


        public void DoAniRight(List<Card> ListCard)
        {
            // Right discard pool in columns of ten: card i is at x = 80 - 80 * (i / 10) and y =
            // 250 - (i % 10) * 55, so card 12 lands at (0, 140). InitItem receives 1 + i % 10. The
            // 'give' clip plays once per call that grows the pool, not once per new card.
            int index = ListCard.Count;
            int prefabCount = RightOut_Prefab.Count;
            int cardItemCount = RightOutCardList.Count;
            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    RightOut_Prefab[i].SetActive(false);
                    RightOut_Prefab.Remove(RightOut_Prefab[i].gameObject);
                    RightOutCardList.Remove(RightOutCardList[i]);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                    RightOut_Prefab.Add(g);
                }
                AudioClip audioRight = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(audioRight);
            }

            for (int i = 0; i < RightOut_Prefab.Count; i++)
            {
                RightOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < RightOut_Prefab.Count; i++)
                {
                    card = ListCard[i];
                    g = RightOut_Prefab[i];
                    g.transform.parent = RightOut;
                    g.transform.localScale = Vector3.one * 1.65f;
                    g.transform.localPosition = new Vector3(80 - 80 * (i / 10), 250 - i % 10 * 55, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 1 + i % 10, 2, "NoBack");
                    RightOutCardList.Add(w);
                    if (i == RightOut_Prefab.Count - 1 && WhichIDSendCard == DIR_LTBR.Right1)
                    {
                        ShowCardItemAni(w);
                    }
                }
            }

        }
        #endregion     
        #region 下边飞出牌处理正式服专用（必用）
        public void DoAniBottom(List<Card> ListCard)
        {

            // Bottom discard pool in rows of ten from x = -315 in steps of 74. y = -(1 - i / 10) *
            // 88 puts cards 0-9 at -88, 10-19 at 0 and 20-29 at 88, and 1 - i / 10 goes to
            // InitItem as 1, 0 and -1 for those rows; for example card 12 is at (-167, 0). Unlike
            // the other seats, positions are not zeroed first.
            int index = ListCard.Count;
            int prefabCount = BottomOut_Prefab.Count;
            int cardItemCount = BottomOutCardList.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    BottomOut_Prefab[i].SetActive(false);
                    BottomOut_Prefab.Remove(BottomOut_Prefab[i].gameObject);
                    BottomOutCardList.Remove(BottomOutCardList[i]);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                    BottomOut_Prefab.Add(g);
                }

                // Plays once per call that adds objects, after all of them are created.
                AudioClip audioMy = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(audioMy);
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < BottomOut_Prefab.Count; i++)
                {
                    card = ListCard[i];
                    g = BottomOut_Prefab[i];
                    g.transform.parent = BottomOut;
                    g.transform.localScale = Vector3.one * 1.1f;
                    g.transform.localPosition = new Vector3(-315 + i % 10 * 74, -(1 - i / 10) * 88, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 1 - i / 10, 1, "NoBack");
                    BottomOutCardList.Add(w);
                    if (i == BottomOut_Prefab.Count - 1 && WhichIDSendCard == DIR_LTBR.Bottom1)
                    {
                        ShowCardItemAni(w);
                    }
                }
            }
        }
        #endregion
        #region 上边飞出牌处理(使用正式服)
        public void ShowTopOverHandCard(List<Card> ListCard)
        {
            // Top seat face-up hand: 'TopOut' objects run from x = -310 in steps of 39 under
            // TopHand, all with 5 as InitItem's second argument. ListCard must not be null.
            for (int i = 0; i < TopInCar_Prefab.Count; i++)
            {
                TopInCar_Prefab[i].gameObject.SetActive(false);
            }
            int index = ListCard.Count;
            int prefabCount = TopIn_OverPrefab.Count;

            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    TopIn_OverPrefab[i].SetActive(false);
                    TopIn_OverPrefab.Remove(TopIn_OverPrefab[i].gameObject);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                    TopIn_OverPrefab.Add(g);
                }
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < TopIn_OverPrefab.Count; i++)
                {
                    card = ListCard[i];
                    g = TopIn_OverPrefab[i];
                    g.transform.parent = TopHand;
                    g.transform.localScale = Vector3.one * 1f;
                    g.transform.localPosition = new Vector3(-310f + i * 39f, 0, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 5, 3, "NoBack");
                }
            }
        }


        public void DoAniTop(List<Card> ListCard)
        {
            // Top discard pool, mirrored from the bottom: x = 340 - (i % 10) * 74 runs right to
            // left and y = (1 - i / 10) * 88 puts the first row at 88 and the second at 0.
            // InitItem receives 5 + i / 10, so the rows get 5, 6 and 7; for example card 3 sits at
            // (118, 88).
            int index = ListCard.Count;
            int prefabCount = TopOut_Prefab.Count;
            int cardItemCount = TopOutCardList.Count;
            if (index < prefabCount)
            {
                for (int i = 0; i < prefabCount - index; i++)
                {
                    TopOut_Prefab[i].SetActive(false);
                    TopOut_Prefab.Remove(TopOut_Prefab[i].gameObject);
                    TopOutCardList.Remove(TopOutCardList[i]);
                }
            }
            else if (index > prefabCount)
            {
                for (int i = 0; i < index - prefabCount; i++)
                {
                    g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                    TopOut_Prefab.Add(g);
                }
                AudioClip audioTop = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(audioTop);
            }

            for (int i = 0; i < TopOut_Prefab.Count; i++)
            {
                TopOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);
            }

            Card card = null;
            if (ListCard != null && ListCard.Count != 0)
            {

                for (int i = 0; i < TopOut_Prefab.Count; i++)
                {
                    card = ListCard[i];
                    g = TopOut_Prefab[i];
                    g.transform.parent = TopOut;
                    g.transform.localScale = Vector3.one * 1.1f;
                    g.transform.localPosition = new Vector3(340 - i % 10 * 74f, (1 - i / 10) * 88, 0);
                    w = g.GetComponent<CardItem>();
                    w.InitItem(card, 5 + i / 10, 3, "NoBack");
                    TopOutCardList.Add(w);
                    if (i == TopOut_Prefab.Count - 1 && WhichIDSendCard == DIR_LTBR.Top1)
                    {
                        ShowCardItemAni(w);
                    }
                }
            }
        }
        public IEnumerator AniUplateTopOut(List<Card> ListCard, int WhichID)
        {
            // Shows LastOutCardLeft at double size at TopTwoVec on a panel of depth 160, waits 0.6
            // s, hides it and redraws the pool. LastOutCardLeft is cleared only after the redraw,
            // so it has to stay set during the wait.
            TweenTopOut.gameObject.SetActive(true);
            TweenTopOut.GetComponent<CardItem>().InitItem(LastOutCardLeft, 4, -1, "NoBack");
            TweenTopOut.localScale = Vector3.one * 2f;
            TweenTopOut.localPosition = TopTwoVec;
            UIPanel uipannel = TweenTopOut.GetComponent<UIPanel>();
            if (uipannel != null)
            {
                uipannel.depth = 160;
            }
            yield return new WaitForSeconds(.6f);
            TweenTopOut.gameObject.SetActive(false);
            DoAniTop(ListCard);
            LastOutCardLeft = null;
        }
        /// <summary>
        /// 出牌的时候做个延时处理客户端
        /// </summary>
        public bool IsBottomClientOutShow = false;
        public IEnumerator ShowBottomClientOutCard(Card LastOutCardLeft)
        {
            // Shows the given card on TweenMyOut at double scale for 0.03 s; IsBottomClientOutShow
            // is true only during that window. The parameter shadows the LastOutCardLeft field, so
            // the field is not changed here.
            IsBottomClientOutShow = true;
            TweenMyOut.GetComponent<CardItem>().InitItem(LastOutCardLeft, 4, -1, "NoBack");
            TweenMyOut.gameObject.SetActive(true);
            TweenMyOut.localScale = Vector3.one * 2f;
            TweenMyOut.localPosition = BottomTwoVec;
            yield return new WaitForSeconds(0.03f);
            IsBottomClientOutShow = false;
            TweenMyOut.gameObject.SetActive(false);
        }

        public IEnumerator AniUplateBottomOut(List<Card> ListCard, int WhichID)
        {
            // Bottom seat delay: no enlarged copy is shown here, only a 0.1 s wait before the
            // redraw, after which the shared last discard is cleared.
            yield return new WaitForSeconds(.1f);
            DoAniBottom(ListCard);
            LastOutCardLeft = null;
        }

        public IEnumerator AniUplateLeftOut(List<Card> ListCard, int WhichID)
        {
            // Left seat copy at LeftTwoVec for 0.6 s; here the pool is redrawn before the copy is
            // hidden, the opposite order to the top seat, and then the shared last discard is
            // cleared.
            TweenLeftOut.gameObject.SetActive(true);
            TweenLeftOut.GetComponent<CardItem>().InitItem(LastOutCardLeft, 4, -1, "NoBack");
            TweenLeftOut.localScale = Vector3.one * 2f;
            TweenLeftOut.localPosition = LeftTwoVec;
            yield return new WaitForSeconds(.6f);
            DoAniLeft(ListCard);
            TweenLeftOut.gameObject.SetActive(false);
            LastOutCardLeft = null;
        }
        #endregion

        public void UpdateOutCard(int WhitchID, List<Card> ListCard)
        {
            // Redraws one seat's discard pool immediately, chosen by comparing WhitchID with the
            // DIR_LTBR seat values, with no counter check and no delay. An id that matches no seat
            // does nothing.
            if (WhitchID == DIR_LTBR.Bottom1)
            {
                DoAniBottom(ListCard);
            }
            else if (WhitchID == DIR_LTBR.Right1)
            {
                DoAniRight(ListCard);
            }
            else if (WhitchID == DIR_LTBR.Top1)
            {
                DoAniTop(ListCard);
            }
            else if (WhitchID == DIR_LTBR.Left1)
            {
                DoAniLeft(ListCard);
            }
        }
        #region 左边出牌处理OK
        public void UpdateLeftOut(List<Card> ListCard, int WhichID)
        {
            // Applies the same gate as UpdateBottomOut using LeftOutCount. Example: with the
            // counter at 5 and a six-card list while a last discard is set, the counter becomes 6
            // and AniUplateLeftOut shows the copy for 0.6 s before redrawing.
            if (ListCard == null)
                return;
            if (LeftOutCount >= ListCard.Count)
            {
                //解决离开非播放时候。
                if (LeftOutCount > ListCard.Count)
                {
                    // A smaller list is redrawn right away without the copy animation.
                    LeftOutCount = ListCard.Count;
                    DoAniLeft(ListCard);
                }
                return;
            }


            LeftOutCount = ListCard.Count;
            if (LastOutCardLeft != null)
            {
                StartCoroutine(AniUplateLeftOut(ListCard, WhichID));
            }
            else
            {
                DoAniLeft(ListCard);
            }
        }
        #endregion

        #region 右边出牌飞到牌池处理(使用正式服)
        public IEnumerator AniUplateRightOut(List<Card> ListCard, int WhichID)
        {
            // Right seat copy at RightTwoVec on a panel of depth 20, shown for 0.6 s before
            // DoAniRight; the shared last discard is cleared at the end.
            TweenRightOut.gameObject.SetActive(true);
            TweenRightOut.GetComponent<CardItem>().InitItem(LastOutCardLeft, 4, -1, "NoBack");
            UIPanel uipannel = TweenRightOut.GetComponent<UIPanel>();
            if (uipannel != null)
            {
                uipannel.depth = 20;
            }
            TweenRightOut.localScale = Vector3.one * 2f;
            TweenRightOut.localPosition = RightTwoVec;
            yield return new WaitForSeconds(.6f);
            DoAniRight(ListCard);
            TweenRightOut.gameObject.SetActive(false);
            LastOutCardLeft = null;
        }
        public void UpdateRightOut(List<Card> ListCard, int WhichID)
        {
            // RightOutCount version of the same size gate; growth with a pending last discard runs
            // AniUplateRightOut.
            if (ListCard == null)
                return;
            if (RightOutCount >= ListCard.Count)
            {
                //解决离开非播放时候。
                if (RightOutCount > ListCard.Count)
                {
                    RightOutCount = ListCard.Count;
                    DoAniRight(ListCard);
                }
                return;
            }

            RightOutCount = ListCard.Count;
            if (LastOutCardLeft != null)
            {
                StartCoroutine(AniUplateRightOut(ListCard, WhichID));
            }
            else
            {
                DoAniRight(ListCard);
            }


        }
        #endregion     

        #region 上边牌堆处理正式服1（必用）
        public void UpdateTopOut(List<Card> ListCard, int WhichID)
        {
            // TopOutCount version of the same size gate; growth with a pending last discard runs
            // AniUplateTopOut.
            if (ListCard == null)
                return;
            if (TopOutCount >= ListCard.Count)
            {
                //解决离开非播放时候。

                if (TopOutCount > ListCard.Count)
                {
                    TopOutCount = ListCard.Count;
                    DoAniTop(ListCard);
                }
                return;
            }

            TopOutCount = ListCard.Count;

            if (LastOutCardLeft != null)
            {
                StartCoroutine(AniUplateTopOut(ListCard, WhichID));
            }
            else
            {
                DoAniTop(ListCard);
            }

        }
        #endregion



        /// <summary>
        /// 戳杠吃初始化左右上下的吃牌组优化于12/30
        /// </summary>
        /// <param name="ListCard"></param>
        public void UpdateBottomDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
        {
            #region 吃牌判断
            // Draws one kind of bottom-seat group chosen by Type, laying kinds left to right by
            // adding the shared counters to each x offset. For Gang, AnGang and Peng a null or
            // empty list returns early, and when Type is 0 the bottom Peng pool is destroyed as
            // well. Chi reads ChiList instead of ListCard; with a null or empty ChiList, index
            // stays 0 and nothing is placed. The Jian, Yao, Jiu, Feng and HuaPai kinds need a
            // non-null ListCard.
            if (Type == (int)DoSkillType.Gang || Type == (int)DoSkillType.AnGang || Type == (int)DoSkillType.Peng)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    if (
                    Type == 0 &&
                    BottomPeng_Prefab != null &&
                    BottomPeng_Prefab.Count > 0
                    )
                    {
                        for (int i = 0; i < BottomPeng_Prefab.Count; i++)
                        {
                            Destroy(BottomPeng_Prefab[i].gameObject);
                        }
                        BottomPeng_Prefab.Clear();
                    }
                    return;
                }
                if (Type != (int)DoSkillType.Chi)
                {
                    if (ListCard == null || ListCard.Count == 0)
                    {
                        return;
                    }
                }

            }
            #endregion

            int index = 0;
            int prefabCount = 0;
            int cardItemCount = 0;


            Card card = null;
            Vector3 arrowVec;
            UIPanel uipannel = null;
            switch (Type)
            {
                #region 碰牌
                case (int)DoSkillType.Peng:
                    // Three identical cards per entry at x = i * 297 + j * 84.7 and scale 1.3, so
                    // set 1 fills x 297, 381.7 and 466.4. The pool is resized to exactly three per
                    // set, destroying the surplus from the front.
                    index = ListCard.Count * 3;
                    prefabCount = BottomPeng_Prefab.Count;
                    cardItemCount = BottomPengCardList.Count;
                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                            BottomPeng_Prefab.Add(g);
                        }
                    }
                    if (index < prefabCount)
                    {
                        for (int i = 0; i < prefabCount - index; i++)
                        {
                            Destroy(BottomPeng_Prefab[0].gameObject);
                            BottomPeng_Prefab.Remove(BottomPeng_Prefab[0].gameObject);
                        }
                    }
                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                card = ListCard[i];
                                g = BottomPeng_Prefab[j + i * 3];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.3f;
                                g.transform.localPosition = new Vector3(i * 297 + j * 84.7f, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                            }
                            try
                            {
                                // hurtId is the id string GetTableHurtId maps to a seat; cards
                                // without one get no arrow. The arrow sits at (i * 297, 18) in
                                // bottom arrow slot i.
                                if (ListCard[i].hurtId != null)
                                {
                                    int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                    arrowVec = new Vector3(i * 297, 18, 0);
                                    ShowPengJiantou(0, i, arrowVec, TableHurtId);
                                }
                            }
                            catch (Exception)
                            {
                                // The catch rethrows the exception unchanged, so a failure here
                                // still reaches the caller.
                                throw;
                            }


                        }
                    }
                    break;
                #endregion

                #region 杠牌       
                case (int)DoSkillType.Gang:
                    // Four cards per entry placed after the Peng sets: x = DuiCount * 297 + i *
                    // 396 + j * 84.7, so with one Peng set, gang 0 spans 297 to 551.1. The first
                    // card of each set is drawn as 'IsBack' and the rest face up. The pool grows
                    // but is not trimmed here.
                    index = ListCard.Count * 4;
                    prefabCount = BottomGang_Prefab.Count;
                    cardItemCount = BottomGangCardList.Count;
                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                            BottomGang_Prefab.Add(g);
                        }
                    }

                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                card = ListCard[i];
                                g = BottomGang_Prefab[j + i * 4];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.3f;
                                g.transform.localPosition = new Vector3(DuiCount * 297 + i * 396 + j * 84.7f, 0, 0);
                                w = g.GetComponent<CardItem>();

                                if (j < 1)
                                {
                                    w.InitItem(card, 10, 1, "IsBack");
                                }
                                else
                                {
                                    w.InitItem(card, 10, -1, "NoBack");
                                }
                                BottomGangCardList.Add(w);
                            }
                            try
                            {
                                if (ListCard[i].hurtId != null)
                                {
                                    int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                    arrowVec = new Vector3(DuiCount * 297 + i * 396, 18, 0);
                                    // Arrow slot DuiCount + i puts gang arrows after the Peng
                                    // arrows in the same four slots.
                                    ShowPengJiantou(0, DuiCount + i, arrowVec, TableHurtId);
                                }
                            }
                            catch (Exception)
                            {
                                throw;
                            }



                        }
                    }

                    break;
                #endregion

                #region 暗杠
                case (int)DoSkillType.AnGang:
                    // Placed after the Peng and open Gang sets: x = DuiCount * 297 + MingGangCount
                    // * 396 + i * 396 + j * 77 at scale 1.2. Cards 0-2 are 'IsBack' and only the
                    // fourth is face up; no arrow is drawn.
                    index = ListCard.Count * 4;
                    prefabCount = BottomAnGang_Prefab.Count;

                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                            BottomAnGang_Prefab.Add(g);
                        }
                    }

                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {

                                card = ListCard[i];
                                g = BottomAnGang_Prefab[i * 4 + j];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(DuiCount * 297 + MingGangCount * 396 + i * 396 + j * 77, 0
                                    , 0);
                                w = g.GetComponent<CardItem>();

                                if (j < 3)
                                {
                                    w.InitItem(card, 10, 1, "IsBack");
                                }
                                else
                                {
                                    w.InitItem(card, 10, -1, "NoBack");
                                }
                            }
                        }
                    }
                    break;
                #endregion

                #region 吃牌
                case (int)DoSkillType.Chi:
                    {
                        // Three cards per ChiList entry, taken from cards[0..2] in order and
                        // placed after every Peng and Gang set: x = (DuiCount + i) * 297 +
                        // (MingGangCount + AngangCount) * 396 + j * 77.
                        if (ChiList != null && ChiList.Count != 0)
                        {
                            index = ChiList.Count * 3;
                        }
                        prefabCount = BottomChi_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomChi_Prefab.Add(g);
                            }
                        }

                        if (ChiList != null && ChiList.Count != 0)
                        {
                            for (int i = 0; i < ChiList.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ChiList[i].cards[j];
                                    g = BottomChi_Prefab[j + i * 3];
                                    g.transform.parent = BottomGang;
                                    g.transform.localScale = Vector3.one * 1.2f;
                                    g.transform.localPosition = new Vector3(DuiCount * 297 + i * 297 + (MingGangCount + AngangCount) * 396 + j * 77, 0, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10, -1, "NoBack");
                                }
                            }
                        }
                        break;
                    }

                #endregion

                #region 显示剑 2018/11/08
                case (int)DoSkillType.JianPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // One card is drawn per distinct entry that sortCard returns, and its
                        // SameNum is passed to InitShouPai. x = (DuiCount + AlreadyChiCount) * 280
                        // + (MingGangCount + AngangCount) * 370 + i * 87; with one Peng, no Chi
                        // and one Gang, entry 0 sits at 280 + 370 = 650.
                        index = tempSort.Count;
                        prefabCount = BottomJian_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomJian_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = BottomJian_Prefab[i];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3((DuiCount + AlreadyChiCount) * 280 + (MingGangCount + AngangCount) * 370 + i * 87, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }                
                    }
                    break;
                #endregion
                case (int)DoSkillType.YaoPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Same as the Jian case, shifted by AlreadyJianCount more 370-wide slots.
                        index = tempSort.Count;
                        prefabCount = BottomYao_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomYao_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = BottomYao_Prefab[i];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3((DuiCount + AlreadyChiCount) * 280 + (MingGangCount + AngangCount + AlreadyJianCount) * 370 + i * 87, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #region 显示14歪牌 2018/11/13
                case (int)DoSkillType.Jiu_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Shifted past the Jian and Yao groups through AlreadyJianCount +
                        // AlreadyYaoCount.
                        index = tempSort.Count;
                        prefabCount = BottomJiu_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomJiu_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = BottomJiu_Prefab[i];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3((DuiCount + AlreadyChiCount) * 280 + (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount) * 370 + i * 87, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #endregion

                #region 显示风牌 2018/11/13
                case (int)DoSkillType.Feng_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard, GameMain.instance.FengDanNum);
                        // Groups with CcLength set to GameMain.instance.FengDanNum, so YaojiCard
                        // padding is measured against that size, and shifts past the Jian, Yao and
                        // Jiu groups.
                        index = tempSort.Count;
                        prefabCount = BottomFeng_Prefab.Count;
                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomFeng_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = BottomFeng_Prefab[i];
                                g.transform.parent = BottomGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3((DuiCount + AlreadyChiCount) * 280 + (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount + AlreadyJiuCount) * 370 + i * 87, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #endregion

                #region 显示花牌
                case (int)DoSkillType.HuaPai:
                    {
                        // HuaPai cards go to their own container BottomHuaAreo, not BottomGang,
                        // one per entry at x = i * 53 and scale 0.8. The pool is trimmed from the
                        // front to the exact size, and no counters shift it.
                        index = ListCard.Count;
                        prefabCount = BottomHua_Prefab.Count;
                        cardItemCount = BottomHua_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")) as GameObject;
                                BottomHua_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(BottomHua_Prefab[0].gameObject);
                                BottomHua_Prefab.Remove(BottomHua_Prefab[0].gameObject);
                            }
                        }
                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                card = ListCard[i];
                                g = BottomHua_Prefab[i];
                                g.transform.parent = BottomHuaAreo;
                                g.transform.localScale = Vector3.one * 0.8f;
                                g.transform.localPosition = new Vector3(i * 53, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                            }
                        }
                    }
                    break;
                    #endregion

            }
        }
        /// <summary>
        /// 检查其中是否有相同的
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="card"></param>
        /// <returns></returns>
        public bool Contains(List<Card> temp, Card card)
        {
            // Linear search by index and type, not by reference. RemoveId is set to the position
            // of the last match, or stays -1; sortCard reads it right after the call. Example:
            // searching a list holding (type 1, index 3) and (type 2, index 5) for a type 2, index
            // 5 card returns true with RemoveId 1.
            bool Temp = false;
            RemoveId = -1;
            for (int i = 0; i < temp.Count; i++)
            {

                if (temp[i].index == card.index && temp[i].type == card.type)
                {
                    Temp = true;
                    RemoveId = i;
                }

            }
            return Temp;
        }
        /// <summary>
        /// 检查卡是否包含妖鸡
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public bool ContainsYaoji(Card card)
        {
            // True only for index 1 and type 2, the pair YaojiCard is built with; it also resets
            // RemoveId to -1 as a side effect.
            bool temp = false;

            RemoveId = -1;

            if (card.index == 1 && card.type == 2)
            {
                temp = true;
            }
            return temp;
        }
        /// <summary>
        /// Slot written by Contains and ContainsYaoji; only meaningful right after a Contains call.
        /// </summary>
        public int RemoveId = 0;
        /// <summary>
        /// 对胡杠的牌排序
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public List<Card> sortCard(List<Card> cc, int CcLength = 3)
        {
            // Collapses cc into distinct cards in first-seen order and counts copies in SameNum on
            // the kept Card, so the caller's Card objects are changed. If fewer than CcLength
            // distinct cards remain and one is the type 2, index 1 card, that card gives up one
            // count per missing slot and YaojiCard is appended once for each. Example with
            // CcLength 3 and input Y, A, Y, Y where Y is that card: first [Y(3), A(1)], then ss =
            // 1, so Y drops to 2 and the result is [Y(2), A(1), YaojiCard].
            Card my = null;

            List<Card> mysorted = new List<Card>();

            for (int i = 0; i < cc.Count; i++)
            {
                my = cc[i];
                if (Contains(mysorted, my) == false)
                {
                    mysorted.Add(my);
                    // SameNum is reset to 1 when a card is first kept, so a count left over from
                    // an earlier call does not carry into this one for that object.
                    my.SameNum = 1;
                }
                else
                {
                    if (RemoveId >= 0)
                    {
                        int C = mysorted[RemoveId].SameNum;
                        mysorted[RemoveId].SameNum++;
                    }
                }
            }

            if (mysorted.Count < CcLength)
            {
                int ss = CcLength - mysorted.Count;
                for (int i = 0; i < mysorted.Count; i++)
                {
                    my = mysorted[i];
                    if (ContainsYaoji(my))//是否是妖鸡
                    {
                        for (int j = 0; j < ss; j++)
                        {
                            my.SameNum -= 1; //牌减一张原来的
                            mysorted.Add(YaojiCard);
                        }
                        break;
                    }
                }
            }

            return mysorted;
        }

        /// <summary>
        /// 戳杠吃初始化直接发牌ok直接发牌
        /// </summary>
        public void UpdateTopDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
        {
            // Top seat groups, mirrored: every x is negative and grows leftward from TopGang at
            // scale 0.7 (0.66 for the grouped kinds), using 160 per three-card set and 200 per
            // four-card set. The early exit and the Type 0 Peng cleanup follow the same rules as
            // on the bottom seat.
            if (Type == (int)DoSkillType.Gang || Type == (int)DoSkillType.AnGang || Type == (int)DoSkillType.Peng)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    if (
                    Type == 0 &&
                    TopPeng_Prefab != null &&
                    TopPeng_Prefab.Count > 0
                    )
                    {
                        for (int i = 0; i < TopPeng_Prefab.Count; i++)
                        {
                            Destroy(TopPeng_Prefab[i].gameObject);
                        }
                        TopPeng_Prefab.Clear();
                    }
                    return;
                }
                if (Type != (int)DoSkillType.Chi)
                {
                    if (ListCard == null || ListCard.Count == 0)
                    {
                        return;
                    }
                }

            }

            UIPanel uipannel = null;
            int index = 0;
            int prefabCount = 0;
            int cardItemCount = 0;
            Card card = null;
            switch (Type)
            {
                #region 显示花牌
                case (int)DoSkillType.HuaPai:
                    {
                        // Top HuaPai cards run leftward from TopHuaAreo at x = -49i and scale 0.7;
                        // the pool is trimmed from the front to the exact size.
                        index = ListCard.Count;
                        prefabCount = TopHua_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopHua_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(TopHua_Prefab[0].gameObject);
                                TopHua_Prefab.Remove(TopHua_Prefab[0].gameObject);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                card = ListCard[i];
                                g = TopHua_Prefab[i];
                                g.transform.parent = TopHuaAreo;
                                g.transform.localScale = Vector3.one * 0.7f;
                                g.transform.localPosition = new Vector3(-49f * i, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                            }
                        }
                    }
                    break;
                #endregion
                case (int)DoSkillType.Peng:

                    {
                        // x = -i * 160 - j * 49, so set 1 covers -160, -209 and -258. Each placed
                        // CardItem is appended to TopPengCardList, and the arrow goes to (-i *
                        // 160, 18) in top arrow slot i.
                        index = ListCard.Count * 3;
                        prefabCount = TopPeng_Prefab.Count;
                        cardItemCount = TopPengCardList.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopPeng_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(TopPeng_Prefab[0].gameObject);
                                TopPeng_Prefab.Remove(TopPeng_Prefab[0].gameObject);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ListCard[i];
                                    g = TopPeng_Prefab[j + i * 3];
                                    g.transform.parent = TopGang;
                                    g.transform.localScale = Vector3.one * 0.7f;

                                    g.transform.localPosition = new Vector3(-i * 160 - j * 49, 0, 0);

                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10, -1, "NoBack");
                                    TopPengCardList.Add(w);
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(-i * 160, 18, 0);
                                        ShowPengJiantou(2, i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;


                case (int)DoSkillType.Gang:
                    {
                        // After the Peng sets: x = -DuiCount * 160 - i * 200 - j * 49. The first
                        // card of each set is re-initialised as 'IsBack' with 3 as its next
                        // InitItem argument, and the arrow uses slot DuiCount + i.
                        index = ListCard.Count * 4;
                        prefabCount = TopGang_Prefab.Count;
                        cardItemCount = TopGangCardList.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopGang_Prefab.Add(g);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    card = ListCard[i];
                                    g = TopGang_Prefab[j + i * 4];
                                    g.transform.parent = TopGang;
                                    g.transform.localScale = Vector3.one * 0.7f;
                                    g.transform.localPosition = new Vector3(-DuiCount * 160 - i * 200 - j * 49, 0, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10, -1, "NoBack");
                                    TopGangCardList.Add(w);

                                    if (j < 1)
                                    {
                                        w.InitItem(card, 10, 3, "IsBack");
                                    }
                                    else
                                    {
                                        w.InitItem(card, 10, -1, "NoBack");
                                    }
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(0, -DuiCount * 160 - i * 200, 0);
                                        ShowPengJiantou(2, DuiCount + i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;
                case (int)DoSkillType.AnGang:
                    // Also skips MingGangCount open sets of width 200; cards 0-2 are 'IsBack' and
                    // card 3 is face up.
                    index = ListCard.Count * 4;
                    prefabCount = TopAnGang_Prefab.Count;

                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                            TopAnGang_Prefab.Add(g);
                        }
                    }

                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {

                                card = ListCard[i];
                                g = TopAnGang_Prefab[i * 4 + j];
                                g.transform.parent = TopGang;
                                g.transform.localScale = Vector3.one * 0.7f;

                                g.transform.localPosition = new Vector3(-DuiCount * 160 - MingGangCount * 200 - i * 200 - j * 49, 0, 0);
                                w = g.GetComponent<CardItem>();

                                if (j < 3)
                                {
                                    w.InitItem(card, 10, 3, "IsBack");
                                }
                                else
                                {
                                    w.InitItem(card, 10, -1, "NoBack");
                                }
                            }
                        }
                    }
                    break;
                case (int)DoSkillType.Chi:
                    {
                        // After every Peng and Gang set; cards step 47 leftward within a set and
                        // sets step 160.
                        if (ChiList != null && ChiList.Count != 0)
                        {
                            index = ChiList.Count * 3;
                        }
                        prefabCount = TopChi_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopChi_Prefab.Add(g);
                            }
                        }

                        if (ChiList != null && ChiList.Count != 0)
                        {
                            for (int i = 0; i < ChiList.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ChiList[i].cards[j];
                                    g = TopChi_Prefab[j + i * 3];
                                    g.transform.parent = TopGang;
                                    g.transform.localScale = Vector3.one * 0.7f;
                                    g.transform.localPosition = new Vector3(-DuiCount * 160 - (MingGangCount + AngangCount) * 200 - j * 47 - i * 160, 0, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10, -1, "NoBack");
                                }
                            }
                        }
                        break;
                    }

                #region 显示剑 2018/11/08
                case (int)DoSkillType.JianPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // The offset counts 160 per Peng or Chi set and 200 per Gang set, then 47
                        // per grouped card.
                        index = tempSort.Count;
                        prefabCount = TopJian_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopJian_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = TopJian_Prefab[i];
                                g.transform.parent = TopGang;
                                g.transform.localScale = Vector3.one * 0.66f;
                                g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount) * 160 - (MingGangCount + AngangCount) * 200 - i * 47, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }

                    }
                    break;
                #endregion
                case (int)DoSkillType.YaoPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // As the Jian case, with AlreadyJianCount more 200-wide slots.
                        index = tempSort.Count;
                        prefabCount = TopYao_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopYao_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = TopYao_Prefab[i];
                                g.transform.parent = TopGang;
                                g.transform.localScale = Vector3.one * 0.66f;
                                g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount) * 160 - (MingGangCount + AngangCount + AlreadyJianCount) * 200 - i * 47, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #region 显示14歪牌 2018/11/14
                case (int)DoSkillType.Jiu_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // As the Yao case, adding AlreadyYaoCount to the 200-wide slots.
                        index = tempSort.Count;
                        prefabCount = TopJiu_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopJiu_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = TopJiu_Prefab[i];
                                g.transform.parent = TopGang;
                                g.transform.localScale = Vector3.one * 0.66f;
                                g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount) * 160 - (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount) * 200 - i * 47, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #endregion

                #region 显示风牌 2018/11/14
                case (int)DoSkillType.Feng_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard, GameMain.instance.FengDanNum);
                        // Padding is measured against GameMain.instance.FengDanNum, and the offset
                        // counts Jian, Yao and Jiu groups.
                        index = tempSort.Count;
                        prefabCount = TopFeng_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")) as GameObject;
                                TopFeng_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = TopFeng_Prefab[i];
                                g.transform.parent = TopGang;
                                g.transform.localScale = Vector3.one * 0.66f;
                                g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount) * 160 - (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount + AlreadyJiuCount) * 200 - i * 47, 0, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 10, -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                    #endregion

            }
        }

        #region 左边戳杠吃发牌ok
        public void UpdateLeftDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
        {
            // Left seat groups stacked vertically under LeftGang. The Peng, Gang, AnGang, Chi and
            // HuaPai kinds grow upward with InitItem values falling along a set (10 - j or 20 -
            // 3i), while the grouped kinds run downward with i + 2. The early exit and the Type 0
            // Peng cleanup match the other seats.
            if (Type == (int)DoSkillType.Gang || Type == (int)DoSkillType.AnGang || Type == (int)DoSkillType.Peng)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    if (
                    Type == 0 &&
                    LeftPeng_Prefab != null &&
                    LeftPeng_Prefab.Count > 0
                    )
                    {
                        for (int i = 0; i < LeftPeng_Prefab.Count; i++)
                        {
                            Destroy(LeftPeng_Prefab[i].gameObject);
                        }
                        LeftPeng_Prefab.Clear();
                    }
                    return;
                }
                if (Type != (int)DoSkillType.Chi)
                {
                    if (ListCard == null || ListCard.Count == 0)
                    {
                        return;
                    }
                }

            }

            int index = 0;
            int prefabCount = 0;
            int cardItemCount = 0;
            Card card = null;
            switch (Type)
            {
                #region 显示花牌
                case (int)DoSkillType.HuaPai:
                    {
                        // One HuaPai card per entry upward from y = 0 in steps of 40 under
                        // LeftHuaAreo, with 20 - 3i passed to InitItem.
                        index = ListCard.Count;
                        prefabCount = LeftHua_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftHua_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(LeftHua_Prefab[0].gameObject);
                                LeftHua_Prefab.Remove(LeftHua_Prefab[0].gameObject);
                            }
                        }
                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                card = ListCard[i];
                                g = LeftHua_Prefab[i];
                                g.transform.parent = LeftHuaAreo;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 20 - i * 3, -1, "NoBack");
                            }
                        }
                    }
                    break;
                #endregion
                case (int)DoSkillType.Chi:
                    {
                        // y = (DuiCount + i) * 152 + (MingGangCount + AngangCount) * 195 + j * 43
                        // at scale 1.3.
                        if (ChiList != null && ChiList.Count != 0)
                        {
                            index = ChiList.Count * 3;
                        }
                        prefabCount = LeftChi_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftChi_Prefab.Add(g);
                            }
                        }

                        if (ChiList != null && ChiList.Count != 0)
                        {
                            for (int i = 0; i < ChiList.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ChiList[i].cards[j];
                                    g = LeftChi_Prefab[j + i * 3];
                                    g.transform.parent = LeftGang;
                                    g.transform.localScale = Vector3.one * 1.3f;
                                    g.transform.localPosition = new Vector3(0, DuiCount * 152 + i * 152 + (MingGangCount + AngangCount) * 195 + j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10 - j, -1, "NoBack");
                                }
                            }
                        }
                        break;
                    }

                case (int)DoSkillType.Peng:
                    {
                        // y = i * 152 + j * 43; the arrow goes to (0, i * 140) in left arrow slot
                        // i.
                        index = ListCard.Count * 3;
                        prefabCount = LeftPeng_Prefab.Count;
                        cardItemCount = LeftPengCardList.Count;

                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftPeng_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(LeftPeng_Prefab[0].gameObject);
                                LeftPeng_Prefab.Remove(LeftPeng_Prefab[0].gameObject);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ListCard[i];
                                    g = LeftPeng_Prefab[j + i * 3];
                                    g.transform.parent = LeftGang;
                                    g.transform.localScale = Vector3.one * 1.3f;
                                    g.transform.localPosition = new Vector3(0, i * 152 + j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10 - j, -1, "NoBack");
                                    LeftPengCardList.Add(w);
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(0, i * 140, 0);
                                        ShowPengJiantou(3, i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;


                case (int)DoSkillType.Gang:
                    {
                        // y = DuiCount * 152 + i * 192 + j * 43; the first card is re-initialised
                        // as 'IsBack' with 4, and the arrow goes to y = DuiCount * 140 + i * 180
                        // in slot DuiCount + i.
                        index = ListCard.Count * 4;
                        prefabCount = LeftGang_Prefab.Count;
                        cardItemCount = LeftGangCardList.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftGang_Prefab.Add(g);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    card = ListCard[i];
                                    g = LeftGang_Prefab[j + i * 4];
                                    g.transform.parent = LeftGang;
                                    g.transform.localScale = Vector3.one * 1.3f;
                                    g.transform.localPosition = new Vector3(0, DuiCount * 152 + i * 192 + j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, 10 - j, -1, "NoBack");
                                    LeftGangCardList.Add(w);
                                    if (j < 1)
                                    {
                                        w.InitItem(card, 10 - j, 4, "IsBack");
                                    }
                                    else
                                    {
                                        w.InitItem(card, 10 - j, -1, "NoBack");
                                    }
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(0, DuiCount * 140 + i * 180, 0);
                                        ShowPengJiantou(3, DuiCount + i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;
                case (int)DoSkillType.AnGang:
                    // y = DuiCount * 140 + MingGangCount * 180 + i * 180 + j * 40 at scale 1.2;
                    // three backs and then one face-up card.
                    index = ListCard.Count * 4;
                    prefabCount = LeftAnGang_Prefab.Count;
                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                            LeftAnGang_Prefab.Add(g);
                        }
                    }

                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                card = ListCard[i];
                                g = LeftAnGang_Prefab[i * 4 + j];
                                g.transform.parent = LeftGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, DuiCount * 140 + MingGangCount * 180 + i * 180 + j * 40, 0);
                                w = g.GetComponent<CardItem>();

                                if (j < 3)
                                {
                                    w.InitItem(card, 10 - j, 4, "IsBack");
                                }
                                else
                                {
                                    w.InitItem(card, 10 - j, -1, "NoBack");
                                }
                            }
                        }
                    }
                    break;
                #region 显示剑 2018/11/08
                case (int)DoSkillType.JianPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Grouped cards run downward: y = -(DuiCount + AlreadyChiCount) * 140 -
                        // (MingGangCount + AngangCount) * 180 - 40i, with i + 2 passed to
                        // InitItem.
                        index = tempSort.Count;
                        prefabCount = LeftJian_Prefab.Count;
                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftJian_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = LeftJian_Prefab[i];
                                g.transform.parent = LeftGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount) * 140 - (MingGangCount + AngangCount) * 180 - i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (i + 2), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                        break;
                    }
                #endregion
                case (int)DoSkillType.YaoPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // As the Jian case, adding AlreadyJianCount to the 180-wide slots.
                        index = tempSort.Count;
                        prefabCount = LeftYao_Prefab.Count;
                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftYao_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = LeftYao_Prefab[i];
                                g.transform.parent = LeftGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount) * 140 - (MingGangCount + AngangCount + AlreadyJianCount) * 180 - i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (i + 2), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #region 显示14歪牌 2018/11/13
                case (int)DoSkillType.Jiu_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Adds AlreadyJianCount and AlreadyYaoCount to the 180-wide slots.
                        index = tempSort.Count;
                        prefabCount = LeftJiu_Prefab.Count;
                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftJiu_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = LeftJiu_Prefab[i];
                                g.transform.parent = LeftGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount) * 140 - (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount) * 180 - i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (i + 2), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #endregion

                #region 显示风牌 2018/11/13
                case (int)DoSkillType.Feng_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard, GameMain.instance.FengDanNum);
                        // Padding is measured against GameMain.instance.FengDanNum; the 180-wide
                        // offset counts MingGang, AnGang, Jian and Jiu groups.
                        index = tempSort.Count;
                        prefabCount = LeftFeng_Prefab.Count;
                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")) as GameObject;
                                LeftFeng_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = LeftFeng_Prefab[i];
                                g.transform.parent = LeftGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount) * 140 - (MingGangCount + AngangCount + AlreadyJianCount + AlreadyJiuCount) * 180 - i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (i + 2), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                    #endregion

            }
        }
        #endregion

        #region 右边戳杠吃发牌


        public void UpdateRightDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
        {
            // Right seat groups under RightGang: the Peng, Gang, AnGang, Chi and HuaPai kinds run
            // downward with negative y, while the grouped kinds run upward. The early exit and the
            // Type 0 Peng cleanup match the other seats.
            if (Type == (int)DoSkillType.Gang || Type == (int)DoSkillType.AnGang || Type == (int)DoSkillType.Peng)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    if (
                    Type == 0 &&
                    RightPeng_Prefab != null &&
                    RightPeng_Prefab.Count > 0
                    )
                    {
                        for (int i = 0; i < RightPeng_Prefab.Count; i++)
                        {
                            Destroy(RightPeng_Prefab[i].gameObject);
                        }
                        RightPeng_Prefab.Clear();
                    }
                    return;
                }
                if (Type != (int)DoSkillType.Chi)
                {
                    if (ListCard == null || ListCard.Count == 0)
                    {
                        return;
                    }
                }

            }

            int index = 0;
            int prefabCount = 0;
            int cardItemCount = 0;

            UIPanel uipannel = null;
            Card card = null;
            switch (Type)
            {
                case (int)DoSkillType.Chi:
                    {
                        // y = -(DuiCount + i) * 157 - (MingGangCount + AngangCount) * 200 - j *
                        // 43, with j + 3 passed to InitItem.
                        if (ChiList != null && ChiList.Count != 0)
                        {
                            index = ChiList.Count * 3;
                        }
                        prefabCount = RightChi_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightChi_Prefab.Add(g);
                            }
                        }

                        if (ChiList != null && ChiList.Count != 0)
                        {
                            for (int i = 0; i < ChiList.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ChiList[i].cards[j];
                                    g = RightChi_Prefab[j + i * 3];
                                    g.transform.parent = RightGang;
                                    g.transform.localScale = Vector3.one * 1.3f;
                                    g.transform.localPosition = new Vector3(0, -DuiCount * 157 - i * 157 - (MingGangCount + AngangCount) * 200 - j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, j + 3, -1, "NoBack");
                                }
                            }
                        }
                        break;
                    }

                    #region 显示花牌
                case (int)DoSkillType.HuaPai:
                    {
                        // One HuaPai card per entry at y = -40i under RightHuaAreo, with 3 + i
                        // passed to InitItem.
                        index = ListCard.Count;
                        prefabCount = RightHua_Prefab.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightHua_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(RightHua_Prefab[0].gameObject);
                                RightHua_Prefab.Remove(RightHua_Prefab[0].gameObject);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                card = ListCard[i];
                                g = RightHua_Prefab[i];
                                g.transform.parent = RightHuaAreo;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, -i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, 3 + i, -1, "NoBack");
                            }
                        }
                    }
                    break;
                   


                #endregion

                case (int)DoSkillType.Peng:

                    {
                        // y = -i * 159 - j * 43; the arrow goes to (0, -i * 159) in right arrow
                        // slot i.
                        index = ListCard.Count * 3;
                        prefabCount = RightPeng_Prefab.Count;
                        cardItemCount = RightPengCardList.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightPeng_Prefab.Add(g);
                            }
                        }
                        if (index < prefabCount)
                        {
                            for (int i = 0; i < prefabCount - index; i++)
                            {
                                Destroy(RightPeng_Prefab[0].gameObject);
                                RightPeng_Prefab.Remove(RightPeng_Prefab[0].gameObject);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    card = ListCard[i];
                                    g = RightPeng_Prefab[j + i * 3];
                                    g.transform.parent = RightGang;
                                    g.transform.localScale = Vector3.one * 1.3f;

                                    g.transform.localPosition = new Vector3(0, -i * 159 - j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, j + 3, -1, "NoBack");
                                    RightPengCardList.Add(w);
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(0, -i * 159, 0);
                                        ShowPengJiantou(1, i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;


                case (int)DoSkillType.Gang:
                    {
                        // y = -DuiCount * 159 - i * 200 - j * 43; the first card is re-initialised
                        // as 'IsBack' with 2, and the arrow goes to y = -DuiCount * 145 - i * 185
                        // in slot DuiCount + i.
                        index = ListCard.Count * 4;
                        prefabCount = RightGang_Prefab.Count;
                        cardItemCount = RightGangCardList.Count;
                        if (index > prefabCount)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightGang_Prefab.Add(g);
                            }
                        }

                        if (ListCard != null && ListCard.Count != 0)
                        {
                            for (int i = 0; i < ListCard.Count; i++)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    card = ListCard[i];
                                    g = RightGang_Prefab[j + i * 4];
                                    g.transform.parent = RightGang;
                                    g.transform.localScale = Vector3.one * 1.3f;
                                    g.transform.localPosition = new Vector3(0, -DuiCount * 159 - i * 200 - j * 43, 0);
                                    w = g.GetComponent<CardItem>();
                                    w.InitItem(card, j + 2, -1, "NoBack");
                                    RightGangCardList.Add(w);
                                    if (j < 1)
                                    {
                                        w.InitItem(card, 10, 2, "IsBack");
                                    }
                                    else
                                    {
                                        w.InitItem(card, 10, -1, "NoBack");
                                    }
                                }
                                try
                                {
                                    if (ListCard[i].hurtId != null)
                                    {
                                        int TableHurtId = GetTableHurtId(ListCard[i].hurtId);
                                        vec = new Vector3(0, -DuiCount * 145 - i * 185, 0);
                                        ShowPengJiantou(1, DuiCount + i, vec, TableHurtId);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }


                            }
                        }

                    }
                    break;
                case (int)DoSkillType.AnGang:
                    // y = -DuiCount * 157 - MingGangCount * 200 - i * 200 - j * 43; cards 0-2 are
                    // backs passed j + 5, and the fourth is face up.
                    index = ListCard.Count * 4;
                    prefabCount = RightAnGang_Prefab.Count;

                    if (index > prefabCount)
                    {
                        for (int i = 0; i < index - prefabCount; i++)
                        {
                            g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                            RightAnGang_Prefab.Add(g);
                        }
                    }

                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < ListCard.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                card = ListCard[i];
                                g = RightAnGang_Prefab[i * 4 + j];
                                g.transform.parent = RightGang;
                                g.transform.localScale = Vector3.one * 1.3f;
                                g.transform.localPosition = new Vector3(0, -DuiCount * 157 - MingGangCount * 200 - i * 200 - j * 43, 0);
                                w = g.GetComponent<CardItem>();

                                if (j < 3)
                                {
                                    w.InitItem(card, j + 5, 2, "IsBack");
                                }
                                else
                                {
                                    w.InitItem(card, j + 5, -1, "NoBack");
                                }
                            }
                        }
                    }
                    break;
                #region 显示剑 2018/11/08
                case (int)DoSkillType.JianPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Grouped cards run upward: y = (DuiCount + AlreadyChiCount) * 140 +
                        // (MingGangCount + AngangCount) * 180 + 40i, with 10 - i passed to
                        // InitItem.
                        index = tempSort.Count;
                        prefabCount = RightJian_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightJian_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = RightJian_Prefab[i];
                                g.transform.parent = RightGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount) * 140 + (MingGangCount + AngangCount) * 180 + i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (10 - i), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }

                    }
                    break;
                #endregion
                case (int)DoSkillType.YaoPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // As the Jian case, adding AlreadyJianCount to the 180-wide slots.
                        index = tempSort.Count;
                        prefabCount = RightYao_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightYao_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = RightYao_Prefab[i];
                                g.transform.parent = RightGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount) * 140 + (MingGangCount + AngangCount + AlreadyJianCount) * 180 + i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (10 - i), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #region 显示14歪牌 2018/11/13
                case (int)DoSkillType.Jiu_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard);
                        // Adds AlreadyJianCount and AlreadyYaoCount to the 180-wide slots.
                        index = tempSort.Count;
                        prefabCount = RightJiu_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightJiu_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = RightJiu_Prefab[i];
                                g.transform.parent = RightGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount) * 140 + (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount) * 180 + i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (10 - i), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                #endregion

                #region 显示风牌 2018/11/13
                case (int)DoSkillType.Feng_WPai:
                    {
                        //必须先处理一下返回来的牌,将其按顺序来排 比如  3 1 2  则应该按  1 2 3的顺序来排
                        tempSort = sortCard(ListCard, GameMain.instance.FengDanNum);
                        // Padding is measured against GameMain.instance.FengDanNum; the offset
                        // counts Jian, Yao and Jiu groups.
                        index = tempSort.Count;
                        prefabCount = RightFeng_Prefab.Count;

                        if (prefabCount < index)
                        {
                            for (int i = 0; i < index - prefabCount; i++)
                            {
                                g = Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")) as GameObject;
                                RightFeng_Prefab.Add(g);
                            }
                        }

                        if (tempSort != null && tempSort.Count != 0)
                        {
                            for (int i = 0; i < tempSort.Count; i++)
                            {
                                card = tempSort[i];
                                g = RightFeng_Prefab[i];
                                g.transform.parent = RightGang;
                                g.transform.localScale = Vector3.one * 1.2f;
                                g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount) * 140 + (MingGangCount + AngangCount + AlreadyJianCount + AlreadyYaoCount + AlreadyJiuCount) * 180 + i * 40, 0);
                                w = g.GetComponent<CardItem>();
                                w.InitItem(card, (10 - i), -1, "NoBack");
                                w.InitShouPai(2, false, card.SameNum, null);
                            }
                        }
                    }
                    break;
                    #endregion
            }
        }
        #endregion
        #region 显示亮手牌

        /// <summary>
        /// 亮手牌
        /// </summary>
        /// <param name="directionID"></param>
        /// <param name="MyID"></param>
        public void SetCardPool(Player player, DireCtionID directionID, DireCtionID MyID)
        {

            // Copies one player's lists into shared fields, sets the offset counters from their
            // sizes, then picks the screen seat from the local wind MyID and the player's wind
            // directionID. The winds follow the cycle Dong, Bei, Xi, Nan going bottom, right, top,
            // left: with MyID Bei, a Xi player is drawn on the right and a Dong player on the
            // left. The counters are set before any Update*DuiGang call because those methods read
            // them as offsets.
            ListCard = player.outCards;
            ListCardDui = player.duiList;
            ListCardGang = player.gangList;
            AnListCardGang = player.anGangList;
            ChiAleadyList = player.YiJingchiList;
            HuaAlreadyList = player.huaPaiList;
            LastOutCardLeft = player.lastOutCard;
            // Seat id taken from the player's wind; it is passed to the Out methods even when
            // there is no last discard, while WhichIDSendCard changes only when there is one.
            int WhichIDSendCard11 = (int)directionID;

            // A null list leaves the matching counter unchanged.
            if (ListCardDui != null)
            {
                DuiCount = ListCardDui.Count;
            }


            LastOutCardLeft = player.lastOutCard;
            if (LastOutCardLeft != null)
            {
                WhichIDSendCard = (int)directionID;
            }
            if (ListCardGang != null)
            {
                MingGangCount = ListCardGang.Count;
            }

            if (AnListCardGang != null)
            {
                AngangCount = AnListCardGang.Count;
            }
            if (ChiAleadyList != null)
            {
                AlreadyChiCount = ChiAleadyList.Count;
            }

            switch (MyID)
            {
                case DireCtionID.Dong:
                    switch (directionID)
                    {
                        case DireCtionID.Dong:
                            // No hand update is made for the bottom seat here; SetMyHandCard lays
                            // out that hand.
                            UpdateBottomOut(ListCard, WhichIDSendCard11);
                            // The literal type codes 0, 1, 2, 8 and 3 are compared with
                            // DoSkillType values inside the DuiGang methods; the Chi call is the
                            // only one that passes ChiAleadyList instead of a card list.
                            UpdateBottomDuiGang(ListCardDui, 0, null);
                            UpdateBottomDuiGang(ListCardGang, 1, null);
                            UpdateBottomDuiGang(AnListCardGang, 2, null);
                            UpdateBottomDuiGang(HuaAlreadyList, 8, null);

                            UpdateBottomDuiGang(null, 3, ChiAleadyList);
                            break;

                        case DireCtionID.Bei:
                            UpdateRightOut(ListCard, WhichIDSendCard11);
                            // The right, top and left seats also refresh their concealed hand from
                            // player.handSize; a size of 0 leaves the old objects as they are.
                            UpdateRightHand(player.handSize);
                            UpdateRightDuiGang(ListCardDui, 0, null);
                            UpdateRightDuiGang(ListCardGang, 1, null);
                            UpdateRightDuiGang(AnListCardGang, 2, null);
                            UpdateRightDuiGang(null, 3, ChiAleadyList);
                            UpdateRightDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Xi:
                            UpdateTopOut(ListCard, WhichIDSendCard11);
                            UpdateTopHand(player.handSize);
                            UpdateTopDuiGang(ListCardDui, 0, null);
                            UpdateTopDuiGang(ListCardGang, 1, null);
                            UpdateTopDuiGang(AnListCardGang, 2, null);
                            UpdateTopDuiGang(null, 3, ChiAleadyList);
                            UpdateTopDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Nan:
                            UpdateLeftHand(player.handSize);
                            UpdateLeftOut(ListCard, WhichIDSendCard11);
                            UpdateLeftDuiGang(ListCardDui, 0, null);
                            UpdateLeftDuiGang(ListCardGang, 1, null);
                            UpdateLeftDuiGang(AnListCardGang, 2, null);
                            UpdateLeftDuiGang(null, 3, ChiAleadyList);
                            UpdateLeftDuiGang(HuaAlreadyList, 8, null);
                            break;
                    }
                    break;

                case DireCtionID.Bei:
                    switch (directionID)
                    {
                        case DireCtionID.Dong:
                            UpdateLeftHand(player.handSize);
                            UpdateLeftOut(ListCard, WhichIDSendCard11);

                            UpdateLeftDuiGang(ListCardDui, 0, null);
                            UpdateLeftDuiGang(ListCardGang, 1, null);
                            UpdateLeftDuiGang(AnListCardGang, 2, null);
                            UpdateLeftDuiGang(null, 3, ChiAleadyList);
                            UpdateLeftDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Bei:
                            UpdateBottomOut(ListCard, WhichIDSendCard11);

                            UpdateBottomDuiGang(ListCardDui, 0, null);
                            UpdateBottomDuiGang(ListCardGang, 1, null);
                            UpdateBottomDuiGang(AnListCardGang, 2, null);
                            UpdateBottomDuiGang(null, 3, ChiAleadyList);
                            UpdateBottomDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Xi:
                            UpdateRightOut(ListCard, WhichIDSendCard11);

                            UpdateRightDuiGang(ListCardDui, 0, null);
                            UpdateRightDuiGang(ListCardGang, 1, null);
                            UpdateRightDuiGang(AnListCardGang, 2, null);
                            UpdateRightDuiGang(null, 3, ChiAleadyList);
                            UpdateRightDuiGang(HuaAlreadyList, 8, null);

                            UpdateRightHand(player.handSize);

                            break;

                        case DireCtionID.Nan:
                            UpdateTopOut(ListCard, WhichIDSendCard11);
                            UpdateTopHand(player.handSize);

                            UpdateTopDuiGang(ListCardDui, 0, null);
                            UpdateTopDuiGang(ListCardGang, 1, null);
                            UpdateTopDuiGang(AnListCardGang, 2, null);
                            UpdateTopDuiGang(null, 3, ChiAleadyList);
                            UpdateTopDuiGang(HuaAlreadyList, 8, null);
                            break;
                    }
                    break;

                case DireCtionID.Xi:
                    switch (directionID)
                    {
                        case DireCtionID.Dong:
                            UpdateTopOut(ListCard, WhichIDSendCard11);
                            UpdateTopHand(player.handSize);

                            UpdateTopDuiGang(ListCardDui, 0, null);
                            UpdateTopDuiGang(ListCardGang, 1, null);
                            UpdateTopDuiGang(AnListCardGang, 2, null);
                            UpdateTopDuiGang(null, 3, ChiAleadyList);
                            UpdateTopDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Bei:
                            UpdateLeftOut(ListCard, WhichIDSendCard11);
                            UpdateLeftDuiGang(ListCardDui, 0, null);
                            UpdateLeftDuiGang(ListCardGang, 1, null);
                            UpdateLeftDuiGang(AnListCardGang, 2, null);
                            UpdateLeftHand(player.handSize);
                            UpdateLeftDuiGang(null, 3, ChiAleadyList);
                            UpdateLeftDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Xi:
                            UpdateBottomOut(ListCard, WhichIDSendCard11);

                            UpdateBottomDuiGang(ListCardDui, 0, null);
                            UpdateBottomDuiGang(ListCardGang, 1, null);
                            UpdateBottomDuiGang(AnListCardGang, 2, null);
                            UpdateBottomDuiGang(null, 3, ChiAleadyList);
                            UpdateBottomDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Nan:
                            UpdateRightOut(ListCard, WhichIDSendCard11);

                            UpdateRightDuiGang(ListCardDui, 0, null);
                            UpdateRightDuiGang(ListCardGang, 1, null);
                            UpdateRightDuiGang(AnListCardGang, 2, null);
                            UpdateRightDuiGang(null, 3, ChiAleadyList);
                            UpdateRightDuiGang(HuaAlreadyList, 8, null);
                            UpdateRightHand(player.handSize);

                            break;


                    }
                    break;

                case DireCtionID.Nan:
                    switch (directionID)
                    {
                        case DireCtionID.Dong:
                            UpdateRightOut(ListCard, WhichIDSendCard11);

                            UpdateRightDuiGang(ListCardDui, 0, null);
                            UpdateRightDuiGang(ListCardGang, 1, null);
                            UpdateRightDuiGang(AnListCardGang, 2, null);
                            UpdateRightHand(player.handSize);
                            UpdateRightDuiGang(HuaAlreadyList, 8, null);
                            UpdateRightDuiGang(null, 3, ChiAleadyList);

                            break;

                        case DireCtionID.Bei:
                            UpdateTopHand(player.handSize);
                            UpdateTopOut(ListCard, WhichIDSendCard11);


                            UpdateTopDuiGang(ListCardDui, 0, null);
                            UpdateTopDuiGang(ListCardGang, 1, null);
                            UpdateTopDuiGang(AnListCardGang, 2, null);
                            UpdateTopDuiGang(null, 3, ChiAleadyList);
                            UpdateTopDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Xi:
                            UpdateLeftHand(player.handSize);
                            UpdateLeftOut(ListCard, WhichIDSendCard11);

                            UpdateLeftDuiGang(ListCardDui, 0, null);
                            UpdateLeftDuiGang(ListCardGang, 1, null);
                            UpdateLeftDuiGang(AnListCardGang, 2, null);
                            UpdateLeftDuiGang(null, 3, ChiAleadyList);
                            UpdateLeftDuiGang(HuaAlreadyList, 8, null);
                            break;

                        case DireCtionID.Nan:
                            UpdateBottomOut(ListCard, WhichIDSendCard11);

                            UpdateBottomDuiGang(ListCardDui, 0, null);
                            UpdateBottomDuiGang(ListCardGang, 1, null);
                            UpdateBottomDuiGang(AnListCardGang, 2, null);
                            UpdateBottomDuiGang(null, 3, ChiAleadyList);
                            UpdateBottomDuiGang(HuaAlreadyList, 8, null);
                            break;
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Arrow position scratch used by the top, left and right DuiGang methods.
        /// </summary>
        private Vector3 vec;
        /// <summary>
        /// Lists set by SetCardPool from the player it is drawing; they refer to that player's own
        /// lists, and only the last player's lists stay here between calls.
        /// </summary>
        private List<Card> ListCard;
        private List<Card> ListCardDui;
        private List<Card> ListCardGang;
        private List<Card> AnListCardGang;
        private List<CardHeap> ChiAleadyList;
        private List<Card> JianAleadyList;//单牌为剑牌
        private List<Card> YaoAleadyList;//呆牌
        private List<Card> JiuAleadyList;//十四腔
        private List<Card> FengAleadyList;//风牌
        private List<Card> HuaAlreadyList;
        public void ClaearAll()
        {
            // Resets the four discard counters, empties the CardItem tracking lists, hides all
            // arrows and option strips, then destroys every pooled hand, discard, face-up and
            // group object and clears each list, ending with a forced garbage collection and an
            // unused-asset unload. The helper pools built by InitCanChiDate survive, only hidden,
            // so they can be reused next round. The group counters and MyCardNum are not reset
            // here.
            LeftOutCount = 0;
            RightOutCount = 0;
            TopOutCount = 0;
            BottomOutCount = 0;

            MyInCardList.Clear();
            BottomOutCardList.Clear();
            TopOutCardList.Clear();
            LeftOutCardList.Clear();
            RightOutCardList.Clear();
            BottomPengCardList.Clear();
            LeftPengCardList.Clear();
            RightPengCardList.Clear();
            TopPengCardList.Clear();

            // These hide the option pools, which are kept rather than destroyed.
            ClearManyGangAreo();
            ClearDanAreo();
            for (int i = 0; i < BottomPengJiantouList.Count; i++)
            {
                BottomPengJiantouList[i].SetActive(false);
            }
            for (int i = 0; i < RightPengJiantouList.Count; i++)
            {
                RightPengJiantouList[i].SetActive(false);
            }
            for (int i = 0; i < TopPengJiantouList.Count; i++)
            {
                TopPengJiantouList[i].SetActive(false);
            }
            for (int i = 0; i < LeftPengJiantouList.Count; i++)
            {
                LeftPengJiantouList[i].SetActive(false);
            }


            for (int i = 0; i < MyInCar_Prefab.Count; i++)
            {
                // Unity defers Destroy to the end of the frame, but Clear drops the references at
                // once, so pool counts read zero immediately and the next update instantiates
                // fresh objects.
                Destroy(MyInCar_Prefab[i].gameObject);
            }
            MyInCar_Prefab.Clear();

            for (int i = 0; i < LeftInCar_Prefab.Count; i++)
            {
                Destroy(LeftInCar_Prefab[i].gameObject);
            }
            LeftInCar_Prefab.Clear();

            for (int i = 0; i < RightInCar_Prefab.Count; i++)
            {
                Destroy(RightInCar_Prefab[i].gameObject);
            }
            RightInCar_Prefab.Clear();

            for (int i = 0; i < TopInCar_Prefab.Count; i++)
            {
                Destroy(TopInCar_Prefab[i].gameObject);
            }
            TopInCar_Prefab.Clear();

            for (int i = 0; i < BottomOut_Prefab.Count; i++)
            {
                Destroy(BottomOut_Prefab[i].gameObject);
            }
            BottomOut_Prefab.Clear();

            for (int i = 0; i < TopOut_Prefab.Count; i++)
            {
                Destroy(TopOut_Prefab[i].gameObject);
            }
            TopOut_Prefab.Clear();

            for (int i = 0; i < LeftOut_Prefab.Count; i++)
            {
                Destroy(LeftOut_Prefab[i].gameObject);
            }
            LeftOut_Prefab.Clear();

            for (int i = 0; i < RightOut_Prefab.Count; i++)
            {
                Destroy(RightOut_Prefab[i].gameObject);
            }
            RightOut_Prefab.Clear();

            for (int i = 0; i < BottomPeng_Prefab.Count; i++)
            {
                Destroy(BottomPeng_Prefab[i].gameObject);
            }
            BottomPeng_Prefab.Clear();

            for (int i = 0; i < BottomGang_Prefab.Count; i++)
            {
                Destroy(BottomGang_Prefab[i].gameObject);
            }
            BottomGang_Prefab.Clear();

            for (int i = 0; i < LeftPeng_Prefab.Count; i++)
            {
                Destroy(LeftPeng_Prefab[i].gameObject);
            }
            LeftPeng_Prefab.Clear();

            for (int i = 0; i < LeftGang_Prefab.Count; i++)
            {
                Destroy(LeftGang_Prefab[i].gameObject);
            }
            LeftGang_Prefab.Clear();

            for (int i = 0; i < RightPeng_Prefab.Count; i++)
            {
                Destroy(RightPeng_Prefab[i].gameObject);
            }
            RightPeng_Prefab.Clear();

            for (int i = 0; i < RightGang_Prefab.Count; i++)
            {
                Destroy(RightGang_Prefab[i].gameObject);
            }
            RightGang_Prefab.Clear();

            for (int i = 0; i < TopPeng_Prefab.Count; i++)
            {
                Destroy(TopPeng_Prefab[i].gameObject);
            }
            TopPeng_Prefab.Clear();

            for (int i = 0; i < TopGang_Prefab.Count; i++)
            {
                Destroy(TopGang_Prefab[i].gameObject);
            }
            TopGang_Prefab.Clear();

            for (int i = 0; i < BottomAnGang_Prefab.Count; i++)
            {
                Destroy(BottomAnGang_Prefab[i].gameObject);
            }
            BottomAnGang_Prefab.Clear();

            for (int i = 0; i < LeftAnGang_Prefab.Count; i++)
            {
                Destroy(LeftAnGang_Prefab[i].gameObject);
            }
            LeftAnGang_Prefab.Clear();

            for (int i = 0; i < RightAnGang_Prefab.Count; i++)
            {
                Destroy(RightAnGang_Prefab[i].gameObject);
            }
            RightAnGang_Prefab.Clear();

            for (int i = 0; i < TopAnGang_Prefab.Count; i++)
            {
                Destroy(TopAnGang_Prefab[i].gameObject);
            }
            TopAnGang_Prefab.Clear();

            for (int i = 0; i < BottomChi_Prefab.Count; i++)
            {
                Destroy(BottomChi_Prefab[i].gameObject);
            }
            BottomChi_Prefab.Clear();

            for (int i = 0; i < RightChi_Prefab.Count; i++)
            {
                Destroy(RightChi_Prefab[i].gameObject);
            }
            RightChi_Prefab.Clear();

            for (int i = 0; i < TopChi_Prefab.Count; i++)
            {
                Destroy(TopChi_Prefab[i].gameObject);
            }
            TopChi_Prefab.Clear();

            for (int i = 0; i < LeftChi_Prefab.Count; i++)
            {
                Destroy(LeftChi_Prefab[i].gameObject);
            }
            LeftChi_Prefab.Clear();


            for (int i = 0; i < BottomHua_Prefab.Count; i++)
            {
                Destroy(BottomHua_Prefab[i].gameObject);
            }
            BottomHua_Prefab.Clear();

            for (int i = 0; i < RightHua_Prefab.Count; i++)
            {
                Destroy(RightHua_Prefab[i].gameObject);
            }
            RightHua_Prefab.Clear();

            for (int i = 0; i < TopHua_Prefab.Count; i++)
            {
                Destroy(TopHua_Prefab[i].gameObject);
            }
            TopHua_Prefab.Clear();

            for (int i = 0; i < LeftHua_Prefab.Count; i++)
            {
                Destroy(LeftHua_Prefab[i].gameObject);
            }
            LeftHua_Prefab.Clear();


            for (int i = 0; i < BottomJian_Prefab.Count; i++)
            {
                Destroy(BottomJian_Prefab[i].gameObject);
            }           
            BottomJian_Prefab.Clear();

            for (int i = 0; i < BottomYao_Prefab.Count; i++)
            {
                Destroy(BottomYao_Prefab[i].gameObject);
            }
            BottomYao_Prefab.Clear();

            for (int i = 0; i < BottomJiu_Prefab.Count; i++)
            {
                Destroy(BottomJiu_Prefab[i].gameObject);
            }
            BottomJiu_Prefab.Clear();

            for (int i = 0; i < BottomFeng_Prefab.Count; i++)
            {
                Destroy(BottomFeng_Prefab[i].gameObject);
            }
            BottomFeng_Prefab.Clear();




            for (int i = 0; i < RightJian_Prefab.Count; i++)
            {
                Destroy(RightJian_Prefab[i].gameObject);
            }
            RightJian_Prefab.Clear();

            for (int i = 0; i < RightYao_Prefab.Count; i++)
            {
                Destroy(RightYao_Prefab[i].gameObject);
            }
            RightYao_Prefab.Clear();

            for (int i = 0; i < RightJiu_Prefab.Count; i++)
            {
                Destroy(RightJiu_Prefab[i].gameObject);
            }
            RightJiu_Prefab.Clear();

            for (int i = 0; i < RightFeng_Prefab.Count; i++)
            {
                Destroy(RightFeng_Prefab[i].gameObject);
            }
            RightFeng_Prefab.Clear();




            for (int i = 0; i < TopJian_Prefab.Count; i++)
            {
                Destroy(TopJian_Prefab[i].gameObject);
            }
            TopJian_Prefab.Clear();

            for (int i = 0; i < TopYao_Prefab.Count; i++)
            {
                Destroy(TopYao_Prefab[i].gameObject);
            }
            TopYao_Prefab.Clear();

            for (int i = 0; i < TopJiu_Prefab.Count; i++)
            {
                Destroy(TopJiu_Prefab[i].gameObject);
            }
            TopJiu_Prefab.Clear();

            for (int i = 0; i < TopFeng_Prefab.Count; i++)
            {
                Destroy(TopFeng_Prefab[i].gameObject);
            }
            TopFeng_Prefab.Clear();


            for (int i = 0; i < LeftJian_Prefab.Count; i++)
            {
                Destroy(LeftJian_Prefab[i].gameObject);
            }
            LeftJian_Prefab.Clear();

            for (int i = 0; i < LeftYao_Prefab.Count; i++)
            {
                Destroy(LeftYao_Prefab[i].gameObject);
            }
            LeftYao_Prefab.Clear();

            for (int i = 0; i < LeftJiu_Prefab.Count; i++)
            {
                Destroy(LeftJiu_Prefab[i].gameObject);
            }
            LeftJiu_Prefab.Clear();

            for (int i = 0; i < LeftFeng_Prefab.Count; i++)
            {
                Destroy(LeftFeng_Prefab[i].gameObject);
            }
            LeftFeng_Prefab.Clear();

            for (int i = 0; i < TopIn_OverPrefab.Count; i++)
            {
                Destroy(TopIn_OverPrefab[i].gameObject);
            }
            TopIn_OverPrefab.Clear();

            for (int i = 0; i < RightIn_OverPrefab.Count; i++)
            {
                Destroy(RightIn_OverPrefab[i].gameObject);
            }
            RightIn_OverPrefab.Clear();

            for (int i = 0; i < LeftIn_OverPrefab.Count; i++)
            {
                Destroy(LeftIn_OverPrefab[i].gameObject);
            }
            LeftIn_OverPrefab.Clear();

            // Forces a collection after the references are dropped; UnloadUnusedAssets runs
            // asynchronously and the operation it returns is not waited on.
            System.GC.Collect();
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Hand slot where the newest drawn card belongs, set by SetMyHandCard; SetMyHandAni
        /// compares a requested slot against it.
        /// </summary>
        int AniIndex = 0;
        public void SetMyHandAni(int CardAniIndex)
        {

            // Moves the last hand object toward x = 760 - (index - AniIndex) * 112 and shifts the
            // cards in between by one step, where index is the last object's slot. A later
            // requested slot shifts cards from AniIndex up to CardAniIndex - 1 with direction 1;
            // an earlier one shifts cards between the two with direction -1; an equal one moves
            // only the last card. Example: with 14 objects and AniIndex 5, x = 760 - 8 * 112 =
            // -136. A request for the last slot itself returns with nothing changed.
            int index = MyInCar_Prefab.Count - 1;

            if (CardAniIndex == index)
            {
                return;
            }
            IsALreadyDoAni = false;

            GameObject g = null;


            if (CardAniIndex > AniIndex)
            {
                g = MyInCar_Prefab[index];
                w = g.GetComponent<CardItem>();
                vecAni = new Vector3(760 - (index - AniIndex) * 112, 0, 0);
                StartCoroutine(w.StartTweenPositionAni(0, vecAni));

                for (int i = 0; i < index - 1; i++)
                {
                    if (i >= AniIndex && i < CardAniIndex)
                    {
                        g = MyInCar_Prefab[i];
                        w = g.GetComponent<CardItem>();
                        StartCoroutine(w.StartTweenPositionAni(1, Vector3.zero));
                    }


                }
            }
            else if (CardAniIndex < AniIndex)
            {
                g = MyInCar_Prefab[index];
                w = g.GetComponent<CardItem>();
                // Moving toward an earlier slot targets one slot further left than the other two
                // branches, 760 - (index - AniIndex + 1) * 112.
                vecAni = new Vector3(760 - (index - AniIndex + 1) * 112, 0, 0);
                StartCoroutine(w.StartTweenPositionAni(0, vecAni));

                for (int i = 0; i < index; i++)
                {
                    if (i > CardAniIndex && i < AniIndex)
                    {
                        g = MyInCar_Prefab[i];
                        w = g.GetComponent<CardItem>();
                        StartCoroutine(w.StartTweenPositionAni(-1, Vector3.zero));
                    }


                }
            }
            else
            {
                g = MyInCar_Prefab[index];
                w = g.GetComponent<CardItem>();
                vecAni = new Vector3(760 - (index - AniIndex) * 112, 0, 0);
                StartCoroutine(w.StartTweenPositionAni(0, vecAni));
            }




        }

    

        /// <summary>
        /// 有用的
        /// </summary>
        /// <param name="ListCard"></param>
        /// <param name="LastInCard"></param>
        /// <param name="IsTing"></param>
        /// <returns></returns>
        public IEnumerator SetMyHandCard(List<Card> ListCard,Card LastInCard,bool IsTing = false)
        {
            // Lays out the local hand after a 0.05 s delay and the 'get' clip. It sizes
            // MyInCar_Prefab to ListCard plus one when LastInCard is given, then places cards
            // right-aligned at 760 minus 123.2 per slot from the right, with one card set apart at
            // x = 840. When ListCard.Count leaves remainder 2 mod 3, the list's last element goes
            // to the set-apart slot; otherwise LastInCard does. It must be started with
            // StartCoroutine.
            yield return new WaitForSeconds(.05f);
            AudioClip audioMyGet = BundleManager.LoadAudioClip("get", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(audioMyGet);
            if (LastInCard != null)
            {
                // Computed from the hand and the new card before any objects change, so
                // SetMyHandAni has the target slot.
                AniIndex = getAniIndex(ListCard, LastInCard);

            }


            Card card = null;
            Card lastIncard = null;

            int ListCardCount = ListCard.Count;
            int PrefabCount = MyInCar_Prefab.Count;

            int MyCarItemcount = MyInCardList.Count;


            if (LastInCard != null)
            {
                ListCardCount++;
            }

            MyCardNum = ListCardCount;


            // Surplus objects are hidden and removed from both lists without being destroyed;
            // missing ones are instantiated unparented and parented in the layout loops.
            if (ListCardCount < PrefabCount)
            {
                for (int i = 0; i < PrefabCount - ListCardCount; i++)
                {
                    MyInCar_Prefab[i].SetActive(false);
                    MyInCar_Prefab.Remove(MyInCar_Prefab[i].gameObject);

                    MyInCardList.Remove(MyInCardList[i]);
                }


            }
            else if (ListCardCount > PrefabCount)
            {
                for (int i = 0; i < ListCardCount - PrefabCount; i++)
                {

                    g = Instantiate(BundleManager.LoadPrefab("MyIn", "UI/prefab")) as GameObject;
                    MyInCar_Prefab.Add(g);
                }
            }
            if (ListCard.Count % 3 == 2)
            {
                // Fourteen-card hand: all fourteen are laid in the row first, so the last card is
                // drawn at x = 760 and then its object is moved to the set-apart slot below. Card
                // 0 lands at 760 - 13 * 123.2 = -841.6.
                if (ListCard.Count == 14)
                {

                    lastIncard = ListCard[ListCard.Count - 1];
                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < MyInCar_Prefab.Count; i++)
                        {
                            if (i < ListCard.Count)
                            {
                                card = ListCard[i];
                                g = MyInCar_Prefab[i];
                                g.transform.parent = BottomHand;
                                // Toggling the active state makes Unity call the object's
                                // OnDisable and OnEnable, so any setup done there runs again for
                                // the new card.
                                g.SetActive(false);
                                g.SetActive(true);
                                g.transform.localScale = Vector3.one * 1.1f;

                                g.transform.localPosition = new Vector3(760f - ((MyInCar_Prefab.Count - 1) - i) * 123.2f, 0f, 0.0f);
                                w = g.GetComponent<CardItem>();

                                w.InitShouPai(1, IsTing, 0, card);
                                // The row uses 150 as InitItem's second argument, and the
                                // set-apart card uses 160.
                                w.InitItem(card, 150, -1, "NoBack");
                                w.initCardAniIndex(i);

                                MyInCardList.Add(w);
                            }
                        }
                    }
                }
                else
                {

                    lastIncard = ListCard[ListCard.Count - 1];
                    if (ListCard != null && ListCard.Count != 0)
                    {
                        // The loop stops at whichever of the pool and the list is shorter.
                        for (int i = 0; i < MyInCar_Prefab.Count && i < ListCard.Count; i++)
                        {

                            card = ListCard[i];
                            g = MyInCar_Prefab[i];
                            g.transform.parent = BottomHand;
                            g.SetActive(false);
                            g.SetActive(true);
                            g.transform.localScale = Vector3.one * 1.1f;

                            g.transform.localPosition = new Vector3(760f - ((MyInCar_Prefab.Count - 1) - i) * 123.2f, 0f, 0.0f);
                            w = g.GetComponent<CardItem>();

                            w.InitShouPai(1, IsTing, 0, card);
                            w.InitItem(card, 150, -1, "NoBack");
                            w.initCardAniIndex(i);

                            MyInCardList.Add(w);
                        }
                    }
                }
                

                // lastIncard was taken from the list's last element in both branches above, so
                // this always runs here and moves the last object to x = 840, 80 right of the
                // row's end at 760.
                if (lastIncard != null)
                {

                    g = MyInCar_Prefab[MyInCar_Prefab.Count - 1];
                    g.transform.parent = BottomHand;

                    g.SetActive(false);
                    g.SetActive(true);
                    g.transform.localScale = Vector3.one * 1.1f;
                    g.transform.localPosition = new Vector3(760 + 80, 0f, 0.0f);
                    w = g.GetComponent<CardItem>();
                    w.InitShouPai(1, IsTing, 0,card);
                    w.InitItem(lastIncard, 160, -1, "NoBack");
                    w.initCardAniIndex(MyInCar_Prefab.Count - 1);

                    MyInCardList.Add(w);



                }
                // After this layout the newest card sits in the last slot, so later SetMyHandAni
                // calls measure from there.
                AniIndex = MyInCar_Prefab.Count - 1;



            }
            else
            {

                // Remainder 0 or 1 mod 3. Without LastInCard every object goes into the row ending
                // at 760 - 123.2 = 636.8, leaving the 760 slot empty; with 13 cards, card 0 is at
                // 760 - 13 * 123.2 = -841.6.
                lastIncard = LastInCard;
                if (lastIncard == null)
                {
                    int MyInCar_PrefabCount_T = 0;
                    MyInCar_PrefabCount_T = MyInCar_Prefab.Count;
                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < MyInCar_PrefabCount_T; i++)
                        {

                            card = ListCard[i];
                            g = MyInCar_Prefab[i];
                            g.transform.parent = BottomHand;
                            g.SetActive(false);
                            g.SetActive(true);
                            g.transform.localScale = Vector3.one * 1.1f;

                            g.transform.localPosition = new Vector3(760f - ((MyInCar_PrefabCount_T) - i) * 123.2f, 0f, 0.0f);
                            w = g.GetComponent<CardItem>();
                            w.InitShouPai(1, IsTing, 0, card);
                            w.InitItem(card, 150, -1, "NoBack");
                            w.initCardAniIndex(i);

                            MyInCardList.Add(w);
                        }
                    }
                }
                else
                {
                    int MyInCar_PrefabCount_T = 0;
                    // With LastInCard the row holds Count - 1 objects ending at 636.8, and the
                    // last object shows LastInCard at 840.
                    MyInCar_PrefabCount_T = MyInCar_Prefab.Count - 1;
                    if (ListCard != null && ListCard.Count != 0)
                    {
                        for (int i = 0; i < MyInCar_PrefabCount_T; i++)
                        {

                            card = ListCard[i];
                            g = MyInCar_Prefab[i];
                            g.transform.parent = BottomHand;
                            g.SetActive(false);
                            g.SetActive(true);
                            g.transform.localScale = Vector3.one * 1.1f;

                            g.transform.localPosition = new Vector3(760f - ((MyInCar_PrefabCount_T) - i) * 123.2f, 0f, 0.0f);
                            w = g.GetComponent<CardItem>();

                            w.InitShouPai(1, IsTing, 0, card);
                            w.InitItem(card, 150, -1, "NoBack");
                            w.initCardAniIndex(i);

                            MyInCardList.Add(w);
                        }
                    }
                    if (lastIncard != null)
                    {

                        g = MyInCar_Prefab[MyInCar_Prefab.Count - 1];
                        g.transform.parent = BottomHand;
                        g.SetActive(false);
                        g.SetActive(true);
                        g.transform.localScale = Vector3.one * 1.1f;
                        g.transform.localPosition = new Vector3(760 + 80, 0f, 0.0f);
                        w = g.GetComponent<CardItem>();
                        w.InitShouPai(1, IsTing, 0,lastIncard);
                        w.InitItem(lastIncard, 160, -1, "NoBack");
                        w.initCardAniIndex(MyInCar_Prefab.Count - 1);

                        MyInCardList.Add(w);


                    }
                }
            }
        }

        /// <summary>
        /// 比赛的时候用这个else
        /// </summary>
        /// <param name="ListCard"></param>
        /// <param name="LastInCard"></param>
        /// <returns></returns>
        public int getAniIndex_match(List<Card> ListCard, Card LastInCard)
        {
            // Used for match rooms: returns the slot where LastInCard would go in the sorted hand.
            // A draw for which CardItem.IsHongZhong is true goes to slot 0, and such cards in the
            // hand are skipped; the scan stops at the first card not smaller than the draw by
            // compareTo. Example with hand (type 1, index 2), (1, 5), (1, 8): drawing (1, 6)
            // returns 2 and drawing (1, 9) returns 3.
            int temp = 0;

            if (CardItem.IsHongZhong(LastInCard)) //第二张红中
            {
                temp = 0;
                return temp;
            }

            if (ListCard != null && ListCard.Count != 0)
            {
                for (int i = 0; i < ListCard.Count; i++)
                {
                    temp = i;

                    if (CardItem.IsHongZhong(ListCard[i]))
                    {
                        continue; //本家如果是红中的话
                    }

                    int m = compareTo(ListCard[i], LastInCard);
                    if (m < 0)
                    {
                        // Only a draw larger than the last card returns the hand size; a null or
                        // empty list returns 0.
                        if (i == (ListCard.Count - 1))
                        {
                            return temp + 1; //最后一张牌
                        }
                    } //if m<0

                    else
                    {
                        break;
                    }

                } // for ends


            } //  if ends

            return temp;
        }


        /// <summary>
        /// 排序获取新抓的第几张牌加注牌的位置
        /// </summary>
        /// <param name="ListCard"></param>
        /// <param name="LastInCard"></param>
        /// <returns></returns>
        public int getAniIndex(List<Card> ListCard, Card LastInCard)
        {
            // General version: match rooms go to getAniIndex_match. Otherwise cards for which
            // CardItem.IsHua is true are treated as a block: a draw that is not IsHua stops at the
            // first such card, while an IsHua draw is ordered among them with compareTo. Example
            // with hand (1, 3), (1, 7), H1, H2, where the H cards are IsHua: drawing (1, 9) passes
            // both numbered cards and stops at index 2, just before the block.
            int temp = 0;
            if (GameMain.instance.Room.isMatchRoom)
            {
                temp = getAniIndex_match(ListCard, LastInCard);
                return temp;
            }
            // A drawn jin tile goes first (slot 0); any other tile is placed by the scan below,
            // which skips the jin tiles.
            if (GameMain.instance.JinPaicard != null)
            {
                if (CardItem.CheckSameAs(LastInCard, GameMain.instance.JinPaicard))
                {
                    temp = 0;
                    return temp;
                }
            }
            if (ListCard != null && ListCard.Count != 0)
            {

                for (int i = 0; i < ListCard.Count; i++)
                {
                    temp = i;

                    if (GameMain.instance.JinPaicard != null)
                    {
                        //跳过所有和税牌一样的牌
                        if (CardItem.CheckSameAs(ListCard[i], GameMain.instance.JinPaicard))
                        {
                            continue;
                        }
                    }
                    //风牌永远都放在赖子牌的后边，所以做下处理;
                    if (CardItem.IsHua(ListCard[i]))
                    {
                        if (CardItem.IsHua(LastInCard))
                        {
                            int huaCompare = compareTo(ListCard[i], LastInCard);
                            if (huaCompare < 0)
                            {
                                if (i == (ListCard.Count - 1))
                                {
                                    return temp + 1;
                                }
                                continue;
                            }
                            else
                            {
                                break;
                            }
                        }                      
                        else
                        {
                            break;
                        }
                    }
                    // m equal to 0 also stops the scan, so a draw equal to a held card is placed
                    // before it.
                    int m = compareTo(ListCard[i], LastInCard);
                    if (m < 0)
                    {
                        if (i == (ListCard.Count - 1))
                        {

                            return temp + 1;
                        }
                    } //if m<0

                    else
                    {
                        break;
                    }

                } // for ends


            } //  if ends

            return temp;
        }

        public int compareTo(Card my, Card o)
        {
            // Orders by type first and index second; callers use only the sign. Example: type 1,
            // index 9 against type 2, index 1 gives 1 - 2 = -1, so the first sorts earlier despite
            // its higher index.
            if (my.type == o.type)
            {
                return my.index - o.index;
            }
            return my.type - o.type;
        }

    }
}
