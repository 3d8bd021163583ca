/*
 * Keeps the on-screen card objects for four table sides (bottom, right, top, left) in step with
 * lists of Card data. Each side has pools of instantiated GameObjects per area: hand, out pile,
 * Peng/Gang/Chi groups and Hua, plus Jian/Yao/Jiu/Feng on the three other sides. Each Update
 * method grows or trims a pool, reparents and places every object by formula, then calls
 * CardItem.InitItem. SetCardPool is the main entry: it stores group counts used as layout offsets,
 * then routes the event's seat to a screen side. Per-area count fields remember previous sizes, so
 * sounds play only when something grows.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using TinyFrameWork;

/// <summary>
/// Attach this to the board root. Awake finds the area parents by child path, so this object needs
/// descendants named Bottom/Hand, Left/Out, Top/Gang, Right/Qiang and so on for each of the four
/// sides.
/// </summary>
public class PbUpdateCard : MonoBehaviour {
    /// <summary>
    /// ClaearAll clears this list, and none of the Update methods adds to it.
    /// </summary>
    public List<CardItem> MyInCardList = new List<CardItem>();

    /// <summary>
    /// Each Update*Out call appends one CardItem per placed object. The trim step of that method
    /// and ClaearAll are what remove entries.
    /// </summary>
    public List<CardItem> BottomOutCardList = new List<CardItem>();
    public List<CardItem> TopOutCardList = new List<CardItem>();
    public List<CardItem> LeftOutCardList = new List<CardItem>();
    public List<CardItem> RightOutCardList = new List<CardItem>();

    /// <summary>
    /// The type-0 cases of the Top, Left and Right DuiGang methods append here on every call. The
    /// bottom type-0 case does not add to BottomPengCardList.
    /// </summary>
    public List<CardItem> BottomPengCardList = new List<CardItem>();
    public List<CardItem> LeftPengCardList = new List<CardItem>();
    public List<CardItem> RightPengCardList = new List<CardItem>();
    public List<CardItem> TopPengCardList = new List<CardItem>();

    /// <summary>
    /// The type-1 cases append here on every call. ClaearAll does not clear these four lists.
    /// </summary>
    public List<CardItem> BottomGangCardList = new List<CardItem>();
    public List<CardItem> LeftGangCardList = new List<CardItem>();
    public List<CardItem> RightGangCardList = new List<CardItem>();
   
    public List<CardItem> TopGangCardList = new List<CardItem>();

    /// <summary>
    /// Scratch fields that the Hua case and the Jian/Yao/Jiu/Feng cases use in place of locals.
    /// After a call they hold the last object and CardItem touched. Other cases declare a local g
    /// that hides this field.
    /// </summary>
    private GameObject g;
    private CardItem w;


    

    /// <summary>
    /// Group counts that the DuiGang methods use to shift later groups past earlier ones.
    /// SetCardPool writes DuiCount, GangCount and AlreadyChiCount from the event lists, and leaves
    /// each one unchanged when its list is null.
    /// </summary>
    public int DuiCount;
    public int GangCount;
    public int AlreadyChiCount;
    /// <summary>
    /// Cases 4 to 7 of the DuiGang methods read these three counts, along with AlreadyJiuCount, as
    /// offsets. No method in this class assigns them, so their values come from whoever sets these
    /// public fields.
    /// </summary>
    public int AlreadyJianCount;
    public int AlreadyFengCount;
    public int AlreadyYaoCount;
    public int AlreadyJiuCount;
    /// <summary>
    /// Holds the result of the most recent sortCard call in cases 4 to 7. It is a field, so each
    /// such case overwrites what the previous one stored.
    /// </summary>
    List<Card> tempSort;
    

    /// <summary>
    /// Parents for the four out piles. Awake resolves them from Bottom/Out, Left/Out, Right/Out and
    /// Top/Out, replacing any value set in the inspector.
    /// </summary>
    public Transform LeftOut;
    public Transform RightOut;
    public Transform TopOut;
    public Transform BottomOut;

    public Transform LeftHand;
    public Transform   RightHand;
    public Transform  TopHand;
    public Transform  BottomHand;

    public Transform LeftWall;
    public Transform   RightWall;
    public Transform  TopWall;
    public Transform  BottomWall;
    /// <summary>
    /// Shared parent for all of a side's Peng, Gang, Chi and Jian/Yao/Jiu/Feng objects. Because
    /// every group type sits under the same Transform, each type is shifted past the groups before
    /// it using the count fields.
    /// </summary>
    public Transform BottomGang;
    public Transform LeftGang;
    public Transform RightGang;
    public Transform TopGang;


    /// <summary>
    /// Despite the _Prefab suffix, these lists hold live instantiated objects, one per card shown
    /// in a hand. The hand methods grow or trim them to the needed size and reuse the objects that
    /// remain.
    /// </summary>
    public List<GameObject> MyInCar_Prefab;
    public List<GameObject> LeftInCar_Prefab;
    public List<GameObject> RightInCar_Prefab;
    public List<GameObject> TopInCar_Prefab;


    /// <summary>
    /// Out-pile object pools, one object per card in the pile. A pile is grown by instantiating and
    /// trimmed by destroying, and the objects kept are reassigned cards by index on every call.
    /// </summary>
    public List<GameObject> BottomOut_Prefab;
    public List<GameObject> TopOut_Prefab;
    public List<GameObject> LeftOut_Prefab;
    public List<GameObject> RightOut_Prefab;



    /// <summary>
    /// Bottom group pools. UpdateBottomDuiGang has cases only for types 0, 1, 3 and 8, so only the
    /// Peng, Gang, Chi and Hua pools are filled for the bottom side.
    /// </summary>
    public List<GameObject> BottomPeng_Prefab;
    public List<GameObject> BottomGang_Prefab;
    public List<GameObject> BottomChi_Prefab;
    public List<GameObject> BottomJian_Prefab;
    public List<GameObject> BottomYao_Prefab;
    public List<GameObject> BottomJiu_Prefab;
    public List<GameObject> BottomFeng_Prefab;



    /// <summary>
    /// Left group pools, filled by UpdateLeftDuiGang type 0 (Peng), 1 (Gang), 3 (Chi) and 4 to 7
    /// (Jian, Yao, Jiu, Feng). ClaearAll destroys only the Peng, Gang and Chi pools of this set.
    /// </summary>
    public List<GameObject> LeftPeng_Prefab;
    public List<GameObject> LeftGang_Prefab;
    public List<GameObject> LeftChi_Prefab;
    public List<GameObject> LeftJian_Prefab;
    public List<GameObject> LeftYao_Prefab;
    public List<GameObject> LeftJiu_Prefab;
    public List<GameObject> LeftFeng_Prefab;

    /// <summary>
    /// Right group pools, filled by UpdateRightDuiGang with the same type numbers as the left side.
    /// </summary>
    public List<GameObject> RightPeng_Prefab;
    public List<GameObject> RightGang_Prefab;
    public List<GameObject> RightChi_Prefab;
    public List<GameObject> RightJian_Prefab;
    public List<GameObject> RightYao_Prefab;
    public List<GameObject> RightJiu_Prefab;
    public List<GameObject> RightFeng_Prefab;


    /// <summary>
    /// Top group pools, filled by UpdateTopDuiGang with the same type numbers as the left side.
    /// </summary>
    public List<GameObject> TopPeng_Prefab;
    public List<GameObject> TopGang_Prefab;
    public List<GameObject> TopChi_Prefab;
    public List<GameObject> TopJian_Prefab;
    public List<GameObject> TopYao_Prefab;
    public List<GameObject> TopJiu_Prefab;
    public List<GameObject> TopFeng_Prefab;



    /// <summary>
    /// Parents for Hua objects. Awake does not resolve these, so they keep whatever value was
    /// assigned to the public fields.
    /// </summary>
    public Transform BottomHuaAreo;
    public Transform TopHuaAreo;
    public Transform RightHuaAreo;
    public Transform LeftHuaAreo;



    /// <summary>
    /// One object per Hua card per side. ClaearAll destroys and empties all four lists.
    /// </summary>
    public List<GameObject> BottomHua_Prefab;
    public List<GameObject> TopHua_Prefab;
    public List<GameObject> RightHua_Prefab;
    public List<GameObject> LeftHua_Prefab;


    public List<GameObject> BottomPengJiantouList;
    public List<GameObject> RightPengJiantouList;
    public List<GameObject> TopPengJiantouList;
    public List<GameObject> LeftPengJiantouList;

    /// <summary>
    /// Side output of Contains: the index of the match in the searched list, or -1. sortCard reads
    /// it right after calling Contains, so no other Contains call may come in between.
    /// </summary>
    public int RemoveId;
	// Use this for initialization
	void Start () {
	
	}

    /// <summary>
    /// Resets the board by delegating to ClaearAll. The out-pile and group count fields used for
    /// sounds and offsets keep their values.
    /// </summary>
    public void Init() {
        ClaearAll();
    }

    /// <summary>
    /// Linear scan that matches on index and type, not on reference. The loop does not stop at the
    /// first hit, so RemoveId ends on the last matching position; sortCard searches only lists with
    /// no repeats, where that is the single match. An empty list returns false and leaves RemoveId
    /// at -1.
    /// </summary>
    public bool Contains(List<Card> temp, Card card) {
        bool tempNum = false;
        RemoveId = -1;
        for (int i = 0; i < temp.Count; i++) {
            if ((temp[i].index == card.index) && (temp[i].type == card.type)) {
                tempNum = true;
                RemoveId = i;
            }
        }
        return tempNum;
    }

    /// <summary>
    /// Collapses equal cards (same index and type) into one entry each, counting repeats in
    /// SameNum. A repeat replaces the earlier entry and moves to the end, so output order follows
    /// each card's last appearance. Example: [A, B, A] gives [A(1)], then [A(1), B(1)]; the second
    /// A is found at 0, removed, given SameNum 2 and appended, giving [B(1), A(2)]. SameNum is
    /// written on the caller's Card objects, while the returned list is new.
    /// </summary>
    public List<Card> sortCard(List<Card> cc) {
        List<Card> temp = new List<Card>();

        for (int i = 0; i < cc.Count; i++) {
            Card card = cc[i];
            // Contains also sets RemoveId, which the else branch depends on.
            if (!Contains(temp, card)) {
                temp.Add(card);
                card.SameNum = 1;
            }
            else {
                // Carries the running count over to the new object and drops the old entry, so
                // each card appears only once. With three equal cards the final entry has SameNum
                // 3.
                if (RemoveId >= 0) {
                    int n = temp[RemoveId].SameNum;
                    temp.RemoveAt(RemoveId);
                    card.SameNum = n + 1;
                    temp.Add(card);
                }
             
              
               
            }

        }
        return temp;

    }	

    /// <summary>
    /// Resolves the area parents once at startup from fixed child paths under this object. The
    /// Hand, Out and Gang parents must be found before any Update method runs, because those
    /// methods reparent every object to them.
    /// </summary>
    public void Awake() {
        BottomHand = GameUtility.FindDeepChild(this.gameObject, "Bottom/Hand");
        LeftHand = GameUtility.FindDeepChild(this.gameObject, "Left/Hand");
        RightHand = GameUtility.FindDeepChild(this.gameObject, "Right/Hand");
        TopHand = GameUtility.FindDeepChild(this.gameObject, "Top/Hand");

        BottomOut = GameUtility.FindDeepChild(this.gameObject, "Bottom/Out");
        LeftOut = GameUtility.FindDeepChild(this.gameObject, "Left/Out");
        RightOut = GameUtility.FindDeepChild(this.gameObject, "Right/Out");
        TopOut = GameUtility.FindDeepChild(this.gameObject, "Top/Out");

        BottomGang = GameUtility.FindDeepChild(this.gameObject, "Bottom/Gang");
        LeftGang = GameUtility.FindDeepChild(this.gameObject, "Left/Gang");
        RightGang = GameUtility.FindDeepChild(this.gameObject, "Right/Gang");
        TopGang = GameUtility.FindDeepChild(this.gameObject, "Top/Gang");

        LeftWall = GameUtility.FindDeepChild(this.gameObject, "Left/Qiang");
        RightWall = GameUtility.FindDeepChild(this.gameObject, "Right/Qiang");
        TopWall = GameUtility.FindDeepChild(this.gameObject, "Top/Qiang");
        BottomWall = GameUtility.FindDeepChild(this.gameObject, "Bottom/Qiang");
        Debuger.Log(LeftWall + "LeftWall");
        Debuger.Log(RightWall + "RightWall");
        Debuger.Log(TopWall + "TopWall");
        Debuger.Log(BottomWall + "BottomWall");


    } 
	
	// Update is called once per frame
	void Update () {
	
	}

    

    #region 初始化手牌信息
    ///<summary>
    ///更新手牌
    ///<param name="ListCard=>List<Card>" "玩家手牌"></param>
    ///<param name="LastCard==>Card", Card="" "最后一张牌"></param>
    /// </summary>
    public void UpdateLeftHand(List<Card> ListCard, Card LastCard = null) {
        // Left hand: one object per card, plus one when LastCard is given. A null or empty list
        // returns before the pool is touched, so the objects from the previous call stay on
        // screen, and a LastCard with no hand is not shown.
        if (ListCard == null || ListCard.Count == 0) {

            return;
        }
        // cout is the number of objects wanted. Example: 13 hand cards plus a LastCard needs 14
        // objects.
        int cout = ListCard.Count;
        
        int prefabNum =LeftInCar_Prefab.Count;
         UIPanel   pannel = null ;
        
        if (LastCard != null) {
            cout++;
        }
        // Trims from the front. With 16 pooled and 14 wanted, the loop runs twice, and each pass
        // destroys and removes whatever is at index 0. Unity defers Destroy to the end of the
        // frame, but Remove takes the object out of the list immediately.
        if (cout < prefabNum) {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(LeftInCar_Prefab[0].gameObject);
                LeftInCar_Prefab.Remove(LeftInCar_Prefab[0].gameObject);
            }
        }
        else if (cout > prefabNum) {
            // Creates the missing objects from the LeftOut prefab in the UI/prefab bundle. They
            // are parented and placed in the loops below, not here.
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                LeftInCar_Prefab.Add(g);
            }

        }
        Card card = null;
        // With a LastCard, the last pooled object is reserved for it and the others take the hand
        // cards in order.
        if (LastCard != null)
        {
            if (ListCard != null && ListCard.Count != 0)
            {
                // Runs Count - 1 times, which equals ListCard.Count because cout counted LastCard.
                // Cards step 35 units down from y 280, and the second InitItem argument rises with
                // the index: 410, 411, 412 and so on.
                for (int j = 0; j < LeftInCar_Prefab.Count - 1; j++)
                {
                    card = ListCard[j];
                    GameObject g = LeftInCar_Prefab[j];
                    g.transform.parent = LeftHand;
                    g.transform.localScale =Vector3.one ;
                    g.transform.localPosition = new Vector3(0, 280 - j * 35, 0);
                    CardItem items = g.GetComponent<CardItem>();

                    items.InitItem(card, 410+j, -1, "NoBack");
                }
                if (LastCard != null)
                {
                    card = LastCard;
                    // LastCard goes one slot past the next free position. With 14 objects, the
                    // last hand card (j = 12) is at 280 - 12*35 = -140 and LastCard at 280 - 14*35
                    // = -210, leaving y -175 empty so the drawn card stands apart.
                    GameObject g = LeftInCar_Prefab[LeftInCar_Prefab.Count - 1];
                    g.transform.parent = LeftHand;
                    g.transform.localScale =Vector3.one;
                    g.transform.localPosition = new Vector3(0, 280 - LeftInCar_Prefab.Count * 35, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    items.InitItem(card, 410, -1, "NoBack");
                   
                    
                }
            }
        }
        else
        {
            // Without LastCard the pool size equals ListCard.Count, so each object takes the card
            // at the same index.
            for (int j = 0; j < LeftInCar_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = LeftInCar_Prefab[j];
                g.transform.parent = LeftHand;
                g.transform.localScale =Vector3.one;
                g.transform.localPosition = new Vector3(0, 280 - j * 35, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, 410 + j,-1,  "NoBack");
              
            }
        }

    }

    public void UpdateRightHand(List<Card> ListCard, Card LastCard = null) {
        // Right hand, the mirror of UpdateLeftHand: it uses the RightOut prefab and a column that
        // starts at y 210. The first log tolerates a null list by printing 0.
        Debuger.Log("右边的牌数量为：" + (ListCard == null ? 0 : ListCard.Count));
        if (ListCard == null || ListCard.Count == 0)
        {
            
            return;
        }
        UIPanel pannel = null;
        int cout = ListCard.Count;
        int prefabNum =RightInCar_Prefab.Count;
        if (LastCard != null)
        {
            cout++;
        }
        Debuger.Log("右边的牌数量为加上LastCard：" + ListCard.Count);
        // Trims from the front, the same way as the left hand.
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++)
            {
                Destroy(RightInCar_Prefab[0].gameObject);
                RightInCar_Prefab.Remove(RightInCar_Prefab[0].gameObject);
            }
        }
        else if (cout > prefabNum)
        {
            for (int i = 0; i < cout - prefabNum; i++)
            {
                // New objects come from the RightOut prefab and are placed below.
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                RightInCar_Prefab.Add(g);
            }

        }
        Card card = null;
        if (LastCard != null)
        {
            if (ListCard != null && ListCard.Count != 0)
            {
                // Hand cards fill the first Count - 1 objects at y = 210 - j*35. For example, the
                // card at j = 3 sits at y 105.
                for (int j = 0; j < RightInCar_Prefab.Count - 1; j++)
                {
                    card = ListCard[j];
                    GameObject g = RightInCar_Prefab[j];
                    g.transform.parent = RightHand;
                    g.transform.localScale =Vector3.one;
                    g.transform.localPosition = new Vector3(0, 210 - j * 35, 0);
                    CardItem items = g.GetComponent<CardItem>();
                   
                    items.InitItem(card, 410 + j, -1, "NoBack");
                }
                if (LastCard != null)
                {
                    card = LastCard;
                    // With 14 objects, the last hand card (j = 12) is at 210 - 420 = -210 and
                    // LastCard at 210 - 14*35 = -280, leaving one empty slot at -245.
                    GameObject g = RightInCar_Prefab[RightInCar_Prefab.Count - 1];
                    g.transform.parent = RightHand;
                    g.transform.localScale = Vector3.one;
                    g.transform.localPosition = new Vector3(0, 210 - RightInCar_Prefab.Count * 35, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    items.InitItem(card, 410, -1, "NoBack");
                  
                }
            }
        }
        else
        {
            // Without LastCard every object maps to the card at the same index, with second
            // InitItem argument 410 + j.
            for (int j = 0; j < RightInCar_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = RightInCar_Prefab[j];
                g.transform.parent = RightHand;
                g.transform.localScale =Vector3.one;
                g.transform.localPosition = new Vector3(0, 210 - j * 35, 0);
                CardItem items = g.GetComponent<CardItem>();
              
                items.InitItem(card, 410 + j,-1,  "NoBack");
               
            }
        }

    }

    public void UpdateTopHand(List<Card> ListCard, Card LastCard = null) {
        // Top hand: only a null list returns early. An empty list with no LastCard gives cout 0,
        // so the trim loop destroys every top hand object.
        if (ListCard == null) return;
        int cout = ListCard.Count;
        int prefabNum = TopInCar_Prefab.Count;
        if (LastCard != null) {
            cout++;
        }
        // Trims from the front until the pool matches cout.
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(TopInCar_Prefab[0].gameObject);
                TopInCar_Prefab.Remove(TopInCar_Prefab[0].gameObject);
            }
        }
        else if (cout > prefabNum) {
            // Creates the missing objects from the TopOut prefab.
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                TopInCar_Prefab.Add(g);
            }
        
        }
        UIPanel  panel= null;
        Card card = null;
        if (LastCard != null)
        {
            if (ListCard != null && ListCard.Count != 0)
            {
                // Hand cards run left to right from x -323 in 56-unit steps at 0.8 scale. Each one
                // gets 0 as its second InitItem argument and, if it has a UIPanel, depth 410. NGUI
                // draws panels with higher depth over those with lower depth.
                for (int j = 0; j < TopInCar_Prefab.Count - 1; j++)
                {
                    card = ListCard[j];
                    GameObject g = TopInCar_Prefab[j];
                    g.transform.parent = TopHand;
                    g.transform.localScale =Vector3.one*0.8f;
                    g.transform.localPosition = new Vector3(-323 + j * 56, 0, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    items.InitItem(card, 0, -1, "NoBack");
                    panel = g.GetComponent<UIPanel>();
                    if (panel != null)
                    {
                        panel.depth = 410;
                    }
                }
                if (LastCard != null)
                {
                    card = LastCard;
                    // With 14 objects, the last hand card is at -323 + 12*56 = 349 and LastCard at
                    // -323 + 14*56 = 461, one 56-unit slot past the next free position at 405.
                    GameObject g = TopInCar_Prefab[TopInCar_Prefab.Count - 1];
                    g.transform.parent = TopHand;
                    g.transform.localScale = Vector3.one*0.8f;
                    g.transform.localPosition = new Vector3(-323 + TopInCar_Prefab.Count * 56, 0, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    items.InitItem(card, 410, -1, "NoBack");
                 
                }
            }
        }
        else
        {
            // Without LastCard, every card gets 410 as its second InitItem argument and no panel
            // depth is set.
            if (ListCard != null && ListCard.Count != 0)
            {
                for (int j = 0; j < TopInCar_Prefab.Count; j++)
                {
                    card = ListCard[j];
                    GameObject g = TopInCar_Prefab[j];
                    g.transform.parent = TopHand;
                    g.transform.localScale = Vector3.one*0.8f;
                    g.transform.localPosition = new Vector3(-323 + j * 56, 0, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    items.InitItem(card, 410, -1, "NoBack");
                }
            }
        }


    }


    public void UpdateBottomInCard(List<Card> ListCard, Card LastCard = null) {
        // The viewer's own hand row, built from the MyOut prefab. As with the top hand, only null
        // returns early, so an empty list with no LastCard destroys every object in the row. The
        // logs report the hand size and whether LastCard is null.
        if (ListCard == null)
        {

            return;
        }
        UIPanel pannel = null;
        int cout = ListCard.Count;
        int prefabNum = MyInCar_Prefab.Count;
        Debuger.Log("底部牌的数量为：" +cout);
       if (LastCard != null) {
            cout++;
        }
        Debuger.Log("加上LastCard数量为："+cout+"LastCard："+(LastCard==null));
        // Trims from the front until the pool matches cout.
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(MyInCar_Prefab[0].gameObject);
                
                MyInCar_Prefab.Remove(MyInCar_Prefab[0].gameObject);
            }
        }
        else if (cout > prefabNum) {
            for (int i = 0; i < cout - prefabNum; i++) {
                // Creates the missing objects from MyOut and places them in the loops below.
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                MyInCar_Prefab.Add(g);
            }

        }
        Card card = null;

        if (LastCard != null)
        {
            if (ListCard != null && ListCard.Count != 0)
            {

                // Hand cards run right to left from x 500 in 56-unit steps at 0.8 scale: j = 0 at
                // 500 and j = 5 at 220.
                for (int j = 0; j < MyInCar_Prefab.Count-1; j++)
                {
                    card = ListCard[j];
                    GameObject g = MyInCar_Prefab[j];
                    g.transform.parent = BottomHand;
                    g.transform.localScale =Vector3.one*0.8f;
                    g.transform.localPosition = new Vector3(500 - j * 56, 0, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    pannel = g.GetComponent<UIPanel>();
                    items.InitItem(card, 410,-1, "NoBack");
                }
                if (LastCard != null)
                {
                    card = LastCard;

                    // LastCard sits two slots past the end of the row. With 14 objects, the last
                    // hand card (j = 12) is at 500 - 672 = -172 and LastCard at 500 - 15*56 =
                    // -340, leaving -228 and -284 empty.
                    GameObject g = MyInCar_Prefab[MyInCar_Prefab.Count - 1];
                    g.transform.parent = BottomHand;
                    g.transform.localScale = Vector3.one*0.8f;
                    g.transform.localPosition = new Vector3(500 - (MyInCar_Prefab.Count + 1) * 56, 0, 0);
                    CardItem items = g.GetComponent<CardItem>();
                    pannel=g.GetComponent<UIPanel>();
                    // Depth 410 on the drawn card's UIPanel, if it has one, draws it over NGUI
                    // panels with lower depth.
                    if (pannel != null)
                    {
                        pannel.depth = 410;
                    }
                    items.InitItem(card, 0, -1, "NoBack");
                   
                }
            }
        }
        else
        {
            // Only this branch calls SetActive(true), so objects are re-enabled only when no
            // LastCard is passed.
            for (int j = 0; j < MyInCar_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = MyInCar_Prefab[j];
                g.transform.parent = BottomHand;
                g.SetActive(true);
                g.transform.localScale =Vector3.one*0.8f;
                g.transform.localPosition = new Vector3(500 - j * 56, 0, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, 410, -1, "NoBack");
             
            }
        }
       

       


    }

    
    #endregion


    #region 出牌

    public void UpdateBottomOut(List<Card> ListCard) {
        // Bottom out pile: 11 cards per row, with rows stacked downward at 0.6 scale.
        // BottomCardCount holds the size from the last call; a larger size means a new card
        // arrived, and the voice for the newest card plays.
        if (ListCard == null) return;
        int cout = ListCard.Count;
        int prefabNum = BottomOut_Prefab.Count;
        int currentNum = BottomOutCardList.Count;
        bool IsSound = false;
        // Example: last size 5, now 6, so IsSound is true. A second call with the same 6 cards
        // gives false, so a plain refresh is silent.
        if (cout > BottomCardCount)
        {
            IsSound = true;
        }
        BottomCardCount = cout;
        // Trims the object pool and BottomOutCardList at the same index in each pass.
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(BottomOut_Prefab[i].gameObject);
                BottomOut_Prefab.Remove(BottomOut_Prefab[i].gameObject);
                BottomOutCardList.Remove(BottomOutCardList[i]);
                
            }
        }
        else if (cout > prefabNum) {
            // New objects come from MyOut. The give clip plays once in any call that had to create
            // objects, regardless of IsSound.
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                BottomOut_Prefab.Add(g);
          
            }
            AudioClip music = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(music);
        
        }
        Card card = null;
        if (ListCard != null && ListCard.Count != 0)
        {
            // Layout is column j % 11 and row j / 11. For j = 12: x = -173 + 1*40 = -133 and y =
            // -1*50 = -50, and InitItem receives the row number 1 as its second argument.
            for (int j = 0; j < BottomOut_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = BottomOut_Prefab[j];
                g.transform.parent = BottomOut;
                g.transform.localScale = Vector3.one*0.6f;
                g.transform.localPosition = new Vector3(-173 + j % 11 * 40, -(j / 11) * 50, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, 0 + j / 11, -1, "NoBack");
                // Appends on every call, one entry per placed object.
                BottomOutCardList.Add(items);
                if (IsSound)
                {

                    // Only the last object, which holds the newest card, calls PlayAudioCard,
                    // passing 1 and false as its other arguments.
                    if (j == BottomOut_Prefab.Count - 1)
                    {


                        MessageManager.Instance.PlayAudioCard(1, ListCard[j], false);
                        UnityEngine.Debug.Log("aaaaaaaaaaaaaButtom:" + j);
                    }
                }
                
            }
        }
       

    }

    public void UpdateLeftOut(List<Card> ListCard) {
        // Left out pile: columns of 7 running downward from y 130, with each new column added 55
        // units to the left, at 1.2 scale.
        if (ListCard == null) return;
      
        int cout = ListCard.Count;
        int prefabNum = LeftOut_Prefab.Count;
        int currentNum = LeftOutCardList.Count;
        bool IsSound = false;

        // Same growth test as the bottom pile, using LeftCardCount.
        if (cout > LeftCardCount)
        {
            IsSound = true;
        }
        LeftCardCount = cout;
       
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(LeftOut_Prefab[i].gameObject);
                LeftOut_Prefab.Remove(LeftOut_Prefab[i].gameObject);
                LeftOutCardList.Remove(LeftOutCardList[i]);
            }
        }
        else if (cout > prefabNum) {
            // Unlike the other three piles, the give clip is loaded and played inside the creation
            // loop, once per new object. Two new objects start it twice.
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                LeftOut_Prefab.Add(g);
                AudioClip music = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
                MusicManager.Instance.PlayAudioSource(music);
            }
        
        }
        // Zeroes each object's local position before the loop below reparents and places it.
        for (int i = 0; i < LeftOut_Prefab.Count; i++)
        {
            LeftOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);

        }
        Card card = null;
        if (ListCard != null && ListCard.Count != 0)
        {
            // For j = 9: column 1 and row 2, so x = -55 and y = 130 - 80 = 50, and InitItem
            // receives j % 7 = 2.
            for (int j = 0; j < LeftOut_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = LeftOut_Prefab[j];
                g.transform.parent = LeftOut;
                g.transform.localScale = Vector3.one*1.2f;
                g.transform.localPosition = new Vector3(-55 * (j / 7), 130 - j % 7 * 40, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, j % 7, -1, "NoBack");
                LeftOutCardList.Add(items);
                if (IsSound)
                {

                    // Plays the card voice only for the newest card, and only when the pile grew.
                    if (j == LeftOut_Prefab.Count - 1)
                    {


                        MessageManager.Instance.PlayAudioCard(1, ListCard[j], false);
                    }
                  
                }
            }
        }
       
       

    }

    /// <summary>
    /// Right out pile: columns of 7 rising from y -122, with each new column added 50 units to the
    /// right, at 1.2 scale. The give clip plays once in any call that creates objects.
    /// </summary>
    public void UpdateRightOut(List<Card> ListCard) {
        if (ListCard == null) return;
        int cout = ListCard.Count;
        int prefabNum = RightOut_Prefab.Count;
        int currentNum = RightOutCardList.Count;
        bool IsSound = false;
        if (cout > RightCardCount)
        {
            IsSound = true;
        }
        RightCardCount = cout;
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(RightOut_Prefab[i].gameObject);
                RightOut_Prefab.Remove(RightOut_Prefab[i].gameObject);
                RightOutCardList.Remove(RightOutCardList[i]);
            }
        }
        else if (cout > prefabNum) {
            // New objects come from the RightOut prefab.
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                RightOut_Prefab.Add(g);
               
            }
            AudioClip music = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(music);

        }
        // Zeroes each object's local position before it is placed below.
        for (int i = 0; i < RightOut_Prefab.Count; i++)
        {
            RightOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);

        }
        Card card = null;
        if (ListCard != null && ListCard.Count != 0)
        {
            // For j = 9: x = 50 and y = -122 + 2*40 = -42, and InitItem receives 7 - 2 = 5. The
            // value falls as a column rises.
            for (int j = 0; j < RightOut_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = RightOut_Prefab[j];
                g.transform.parent = RightOut;
                g.transform.localScale =Vector3.one*1.2f;
                g.transform.localPosition = new Vector3(50 * (j / 7), -122 + j % 7 * 40, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, 7 - j % 7, -1, "NoBack");
                RightOutCardList.Add(items);
                if (IsSound)
                {
                    if (j == RightOut_Prefab.Count - 1)
                    {


                        MessageManager.Instance.PlayAudioCard(1, ListCard[j], false);
                    }
                 
                }
              
            }
        }

    }

    /// <summary>
    /// Top out pile: 11 cards per row running leftward from x 203, with rows stacked upward at 0.6
    /// scale.
    /// </summary>
    public void UpdateTopOut(List<Card> ListCard)
    {
        if (ListCard == null) return;
        int cout = ListCard.Count;
        int prefabNum = TopOut_Prefab.Count;
        int currentNum = TopOutCardList.Count;
        bool IsSound = false;
        // Same growth test as the other piles, using topCardCount.
        if (cout > topCardCount)
        {
            IsSound = true;
        }
        topCardCount = cout;
        if (cout < prefabNum)
        {
            for (int i = 0; i < prefabNum - cout; i++) {
                Destroy(TopOut_Prefab[i].gameObject);
                TopOut_Prefab.Remove(TopOut_Prefab[i].gameObject);
                TopOutCardList.Remove(TopOutCardList[i]);
            }
        }
        else if (cout > prefabNum) {
            for (int i = 0; i < cout - prefabNum; i++) {
                GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                TopOut_Prefab.Add(g);
             
            }
            AudioClip music = BundleManager.LoadAudioClip("give", ".ogg", "sounds");
            MusicManager.Instance.PlayAudioSource(music);

        }
        for (int i = 0; i < TopOut_Prefab.Count; i++)
        {
            TopOut_Prefab[i].transform.localPosition = new Vector3(0, 0, 0);

        }
        Card card = null;
        if (ListCard != null && ListCard.Count != 0)
        {
            // For j = 12: x = 203 - 40 = 163 and y = 50, and InitItem receives 5 - 1 = 4. The
            // second argument drops by one for each row.
            for (int j = 0; j < TopOut_Prefab.Count; j++)
            {
                card = ListCard[j];
                GameObject g = TopOut_Prefab[j];
                g.transform.parent = TopOut;
                g.transform.localScale =Vector3.one*0.6f;
                g.transform.localPosition = new Vector3(203- j % 11 * 40,j / 11 * 50, 0);
                CardItem items = g.GetComponent<CardItem>();
                items.InitItem(card, 5 - j / 11, -1, "NoBack");
                TopOutCardList.Add(items);

                if (IsSound)
                {

                    if (j == TopOut_Prefab.Count - 1)
                    {


                        MessageManager.Instance.PlayAudioCard(1, ListCard[j], false);
                        UnityEngine.Debug.Log("aaaaaaaaaaaaaTop:" + j);
                    }
               
                }
            }
        }

        
       
    }


    #endregion

    #region 牌碰杠
    // ListCard 碰或者杠的牌
    //type碰【type0】 杠【type1】 还有就是吃【type3】，牌花[type8]
    //ChiList对应吃牌， 
    public void UpdateBottomDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
    {
        // Guards. Hua (type 8) with an empty list returns without trimming its pool. Types 0, 1
        // and 2 return on an empty list, and type 0 first destroys every bottom Peng object so
        // that removed groups disappear. Type 3 passes every guard because its data comes in
        // ChiList. Type 2 has no switch case, so nothing follows its guard.
        if (Type == 8)
        {
            if (ListCard == null || ListCard.Count == 0) {
                return;
            }
        }
        UIPanel pannel;
        if (Type == 1 || Type == 2 || Type == 0) {
            if (ListCard == null || ListCard.Count == 0) {
                if (Type == 0 && BottomPeng_Prefab != null && BottomPeng_Prefab.Count > 0)
                {
                    for (int i = 0; i < BottomPeng_Prefab.Count; i++) {
                        Destroy(BottomPeng_Prefab[i].gameObject);
                    }
                    BottomPeng_Prefab.Clear();
                }
                return;
            }
            if (Type != 3) {
                if (ListCard == null || ListCard.Count == 0)
                {
                    return;
                }
            }
        }
        int cout = 0;
        int prefabNum = 0;
        int currentNum = 0;
        Card card = null;
        switch (Type)
        {
            // Each ListCard entry is drawn as three copies of that card, so cout is three objects
            // per entry. Two entries need six objects.
            case 0:
                cout = ListCard.Count * 3;
                prefabNum = BottomPeng_Prefab.Count;
                currentNum = BottomPengCardList.Count;
                bool IsSoundPeng = false;
                // UpdateBottomPeng holds the previous object count, and peng1 plays only when the
                // count rose. Example: 3 before and 6 now plays it, while 6 again is silent. The
                // field starts at 0, so the first non-empty call plays it.
                if (cout > UpdateBottomPeng)
                {
                    IsSoundPeng = true;
                }
                UpdateBottomPeng = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                        BottomPeng_Prefab.Add(g);

                    }
                }
                // Trims from the front when groups were removed.
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(BottomPeng_Prefab[0].gameObject);
                        BottomPeng_Prefab.Remove(BottomPeng_Prefab[0].gameObject);
                    }
                }
                if (ListCard != null && ListCard.Count != 0)
                {
                    // Groups sit 156 units apart, with cards 47 apart inside a group. Group j = 1,
                    // card k = 2 gives x = 156 + 94 = 250. Any UIPanel on the object gets depth
                    // 10.
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            card = ListCard[j];
                            GameObject g = BottomPeng_Prefab[k + j * 3];
                            g.transform.parent = BottomGang;
                            g.transform.localScale =Vector3.one*0.7f;
                            g.transform.localPosition = new Vector3(j * 156 + k * 47, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                            items.InitItem(card, 0, -1, "NoBack");
                        }
                    }
                }
                if (IsSoundPeng)
                {
                    AudioClip music = BundleManager.LoadAudioClip("peng1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundPeng = false;
                }
               

                break;
            // Four objects per entry, all showing the same card.
            case 1:
                cout = ListCard.Count * 4;
                prefabNum = BottomGang_Prefab.Count;
                currentNum = BottomGangCardList.Count;
                bool IsSoundGang = false;
                if (cout > UpdateBottomGang)
                {
                    IsSoundGang = true;
                }
                UpdateBottomGang = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                        BottomGang_Prefab.Add(g);

                    }

                }
                // Gang groups start after the Peng groups at x = DuiCount*156 + j*190 + k*47. With
                // DuiCount 2, the first Gang card is at 312. DuiCount must already be current,
                // which SetCardPool ensures by setting it before any of these calls.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            card = ListCard[j];

                            GameObject g = BottomGang_Prefab[k + j * 4];
                            g.transform.parent = BottomGang;
                            g.transform.localScale =Vector3.one*0.7f;
                            g.transform.localPosition = new Vector3(DuiCount * 156 + j * 190 + k * 47, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 0, -1, "NoBack");
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                            // Appends every placed object on each call.
                            BottomGangCardList.Add(items);
                        }
                    }
                }
                if (IsSoundGang)
                {
                    AudioClip music = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundGang = false;
                }
                break;
            // This case reads ChiList[j].cards[0..2] and ignores ListCard. A null ChiList returns
            // without touching the pool.
            case 3:
                if (ChiList == null)
                {
                    return;
                }
                cout = ChiList.Count * 3;
                prefabNum = BottomChi_Prefab.Count;
              
                bool IsSoundChi = false;
                if (cout > UpdateBottomChi)
                {
                    IsSoundChi = true;
                }
                UpdateBottomChi = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                        BottomChi_Prefab.Add(g);

                    }

                }
                // Places the Chi groups past the Peng and Gang groups at DuiCount*156 +
                // GangCount*200 + j*156 + k*47. With one Peng and one Gang, the first Chi card is
                // at 356.
                if (ChiList != null && ChiList.Count != 0) {
                    for (int j = 0; j < ChiList.Count; j++) {
                        for (int k = 0; k < 3; k++) {
                            card = ChiList[j].cards[k];
                            GameObject g = BottomChi_Prefab[k + j * 3];
                            g.transform.parent = BottomGang;
                            g.transform.localScale =Vector3.one*0.7f;
                            g.transform.localPosition = new Vector3(DuiCount * 156 + j * 156 + GangCount * 200 + k * 47, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 0, -1, "NoBack");
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                            
                        }
                    }
                }
                if (IsSoundChi)
                {
                    AudioClip music = BundleManager.LoadAudioClip("chi", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundChi = false;
                }
                
                break;
            // One object per Hua card, laid in a row under BottomHuaAreo 47 units apart at 0.7
            // scale, using the shared fields g and w. The second InitItem argument is fixed at 10.
            case 8:
                cout = ListCard.Count;
                prefabNum = BottomHua_Prefab.Count;
                currentNum = BottomHua_Prefab.Count;
                if (cout > prefabNum) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("MyOut", "UI/prefab")));
                        BottomHua_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++) {
                        Destroy(BottomHua_Prefab[0].gameObject);
                        BottomHua_Prefab.Remove(BottomHua_Prefab[0].gameObject);
                    }
                }
                if (ListCard != null && ListCard.Count != 0) {
                    for (int j = 0; j < ListCard.Count; j++) {
                        card = ListCard[j];
                        g = BottomHua_Prefab[j];
                        g.transform.parent = BottomHuaAreo;
                        g.transform.localScale =Vector3.one*0.7f;
                        g.transform.localPosition = new Vector3(j * 47, 0, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10, -1, "NoBack");
                       
                    }
                }





                break;

        }


    }

    /// <summary>
    /// Same scheme as UpdateBottomDuiGang, mirrored so that groups grow leftward (negative x) under
    /// TopGang. It adds types 4 to 7, which show Jian, Yao, Jiu and Feng cards collapsed by
    /// sortCard.
    /// </summary>
    public void UpdateTopDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
    {

        if (Type == 8)
        {
            if (ListCard == null || ListCard.Count == 0)
            {
                return;
            }
        }
        if (Type == 1 || Type == 2 || Type == 0)
        {
             if (ListCard == null || ListCard.Count == 0)
            {
                if (Type == 0 && TopPeng_Prefab != null && TopPeng_Prefab.Count > 0)
                {
                    for (int i = 0; i < TopPeng_Prefab.Count; i++)
                    {
                        Destroy(TopPeng_Prefab[i].gameObject);
                    }
                    TopPeng_Prefab.Clear();
                }
                return;
            }
            if (Type != 3)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    return;
                }
            }
        }
        UIPanel pannel = null;
        int cout = 0;
        int prefabNum = 0;
        int currentNum = 0;
        Card card = null;
        switch (Type)
        {
            // Hua cards go leftward from TopHuaAreo, 49 units apart, with the second InitItem
            // argument fixed at 10.
            case 8:
                cout = ListCard.Count;
                prefabNum = TopHua_Prefab.Count;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopHua_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(TopHua_Prefab[0].gameObject);
                        TopHua_Prefab.Remove(TopHua_Prefab[0].gameObject);
                    }
                }
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        card = ListCard[j];
                        g = TopHua_Prefab[j];
                        g.transform.parent = TopHuaAreo;
                        g.transform.localScale =Vector3.one*0.7f;
                        g.transform.localPosition = new Vector3(-j * 49, 0, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10, -1, "NoBack");
                    }
                }


                break;
            case 0:
                cout = ListCard.Count * 3;
                prefabNum = TopPeng_Prefab.Count;
               currentNum = TopPengCardList.Count;
                
                bool IsSoundPeng = false;
                if (cout > UpdateTopPeng)
                {
                    IsSoundPeng = true;
                }
                UpdateTopPeng = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum ; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopPeng_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(TopPeng_Prefab[0].gameObject);
                        TopPeng_Prefab.Remove(TopPeng_Prefab[0].gameObject);
                    }
                }
                // Groups sit 160 units apart leftward with cards 47 apart, at 0.7 scale. For j =
                // 1, k = 1: x = -160 - 47 = -207. Each placed item is also appended to
                // TopPengCardList.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            card = ListCard[j];
                            GameObject g = TopPeng_Prefab[k + j * 3];
                            g.transform.parent = TopGang;
                            g.transform.localScale =Vector3.one*0.7f;
                            g.transform.localPosition = new Vector3(-j * 160 - k * 47, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                           items.InitItem(card, 0, -1, "NoBack");
                            TopPengCardList.Add(items);
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                        }
                    }
                }
                if (IsSoundPeng)
                {
                    AudioClip music = BundleManager.LoadAudioClip("peng1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundPeng = false;
                }
                break;
            case 1:
                cout = ListCard.Count * 4;
                prefabNum = TopGang_Prefab.Count;
                currentNum = TopGangCardList.Count;
                bool IsSoundGang = false;
                if (cout > UpdateTopGang)
                {
                    IsSoundGang = true;
                }
                UpdateTopGang = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopGang_Prefab.Add(g);

                    }

                }
                // Gang groups continue after the Peng groups at x = -DuiCount*160 - j*200 - k*47.
                // With DuiCount 1, Gang j = 0, k = 3 gives -301.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            card = ListCard[j];
                           
                            GameObject g = TopGang_Prefab[k + j * 4];
                            g.transform.parent = TopGang;
                            g.transform.localScale =Vector3.one*0.7f;
                            g.transform.localPosition = new Vector3(-DuiCount * 160 - j * 200 - k * 47, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 0, -1, "NoBack");
                            TopGangCardList.Add(items);
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                        }
                    }
                }
                if (IsSoundGang)
                {
                    AudioClip music = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundGang = false;
                }
                break;
            // Returns when ChiList is null. Otherwise there are three objects per CardHeap, taken
            // from its cards list.
            case 3:
                if (ChiList == null)
                {
                    return;
                }
                cout = ChiList.Count * 3;
                prefabNum = TopChi_Prefab.Count;
        
                bool IsSoundChi = false;
                if (cout > UpdateTopChi)
                {
                    IsSoundChi = true;
                }
                UpdateTopChi = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopChi_Prefab.Add(g);

                    }

                }
                // x = -DuiCount*160 - GangCount*200 - j*160 - k*47, at 0.66 scale, which is
                // smaller than the 0.7 used for Peng and Gang.
                if (ChiList != null && ChiList.Count != 0) {
                    for (int j = 0; j < ChiList.Count; j++) {
                        for (int k = 0; k < 3; k++) {
                            card = ChiList[j].cards[k];
                            GameObject g = TopChi_Prefab[k + j * 3];
                            g.transform.parent = TopGang;
                            g.transform.localScale =Vector3.one*0.66f;
                            g.transform.localPosition = new Vector3(-DuiCount * 160 - GangCount * 200 - k * 47 - j * 160, 0, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 0, -1, "NoBack");
                            pannel = g.GetComponent<UIPanel>();
                            if (pannel != null) {
                                pannel.depth = 10;
                            }
                        }
                    }
                }
                if (IsSoundChi)
                {
                    AudioClip music = BundleManager.LoadAudioClip("chi", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundChi = false;
                }
                break;
            // Cases 4 to 7 need a non-null ListCard, because no guard covers them and sortCard
            // reads cc.Count. sortCard collapses repeats, so each distinct card gets one object.
            // The pool is only grown in this case.
            case 4:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = TopJian_Prefab.Count;
                if (prefabNum < cout)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopJian_Prefab.Add(g);
                    }
                }
                // Placed past the Peng and Chi groups (160 each) and the Gang groups (200 each).
                // With DuiCount 1, AlreadyChiCount 1, GangCount 0 and j = 2: x = -320 - 94 = -414.
                // InitShouPai receives the card's SameNum, so three equal cards arrive as one
                // object with 3.
                if (tempSort != null && tempSort.Count != 0)
                {
                    for (int j = 0; j < tempSort.Count; j++)
                    {
                        card = tempSort[j];
                        g = TopJian_Prefab[j];
                        g.transform.parent = TopGang;
                        g.transform.localScale =Vector3.one*0.66f;
                        g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount) * 160 - GangCount * 200 - j * 47, 0, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // Same pattern as case 4, but the offset also counts AlreadyJianCount groups, so Yao
            // cards sit past the Jian ones.
            case 5:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = TopYao_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopYao_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = TopYao_Prefab[j];
                        g.transform.parent = TopGang;
                        g.transform.localScale =Vector3.one*0.66f;
                        g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount + AlreadyJianCount) * 160 - GangCount * 200 - j * 47, 0, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // Adds AlreadyYaoCount to the offset, placing Jiu cards after Yao.
            case 6:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = TopJiu_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopJiu_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = TopJiu_Prefab[j];
                        g.transform.parent = TopGang;
                        g.transform.localScale =Vector3.one*0.66f;
                        g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount + AlreadyJianCount + AlreadyYaoCount) * 160 - GangCount * 200 - j * 47, 0, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // Adds AlreadyJiuCount as well, making Feng the last group type in the row.
            case 7:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = TopFeng_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("TopOut", "UI/prefab")));
                        TopFeng_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = TopFeng_Prefab[j];
                        g.transform.parent = TopGang;
                        g.transform.localScale =Vector3.one*0.66f;
                        g.transform.localPosition = new Vector3(-(DuiCount + AlreadyChiCount + AlreadyJianCount + AlreadyYaoCount + AlreadyJiuCount) * 160 - GangCount * 200 - j * 47, 0, 0);
                        w = g.GetComponent<CardItem>();

                        w.InitItem(card, 10, -1, "NoBack");

                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;

        }


    }

    /// <summary>
    /// Left side groups form a vertical column under LeftGang, going down (negative y) at 1.2
    /// scale. The early returns are the same as in the bottom version, only with the Hua guard
    /// checked second.
    /// </summary>
    public void UpdateLeftDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
    {
        if (Type == 1 || Type == 2||Type==0)
        {
            if (ListCard == null || ListCard.Count == 0)
            {
                if (Type == 0 && LeftPeng_Prefab != null && LeftPeng_Prefab.Count > 0) {
                    for (int i = 0; i < LeftPeng_Prefab.Count; i++) {
                        Destroy(LeftPeng_Prefab[i].gameObject);
                    }
                    LeftPeng_Prefab.Clear();
                }
                return;
            }
            if (Type != 3)
            {
                if (ListCard == null || ListCard.Count == 0)
                {
                    return;
                }
            }
        }
        if (Type == 8)
        {
            if (ListCard == null || ListCard.Count == 0)
            {
                return;
            }
        }
        int cout = 0;
        int prefabNum = 0;
        int currentNum = 0;
        Card card = null;
        switch (Type)
        {
            // Hua cards stack at positive y, 40 apart from LeftHuaAreo. The second InitItem
            // argument is 20 - j*3: 20, 17, 14 and so on.
            case 8:
                cout = ListCard.Count;
                prefabNum = LeftHua_Prefab.Count;
            
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftHua_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(LeftHua_Prefab[0].gameObject);
                        LeftHua_Prefab.Remove(LeftHua_Prefab[0].gameObject);
                    }
                }
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        card = ListCard[j];
                        g = LeftHua_Prefab[j];
                        g.transform.parent = LeftHuaAreo;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card,20-j*3, -1, "NoBack");

                    }
                }





                break;
            // Returns when ChiList is null. Three objects per CardHeap, created from the LeftOut
            // prefab.
            case 3:
                if (ChiList == null)
                {
                    return;
                }
                cout = ChiList.Count * 3;
                prefabNum = LeftChi_Prefab.Count;
               
                bool IsSoundChi = false;
                if (cout > UpdateLeftChi)
                {
                    IsSoundChi = true;
                }
                UpdateLeftChi = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftChi_Prefab.Add(g);

                    }

                }
                // y = -(DuiCount + j)*140 - GangCount*180 - k*40, and InitItem receives k + 2.
                // With one Peng and no Gang, the first Chi card is at -140.
                if (ChiList != null && ChiList.Count != 0) {
                    for (int j = 0; j < ChiList.Count; j++) {
                        for (int k = 0; k < 3; k++) {
                            card = ChiList[j].cards[k];

                            GameObject g = LeftChi_Prefab[k + j * 3];
                            g.transform.parent = LeftGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, -DuiCount * 140 - j * 140 - GangCount * 180 - k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, k + 2, -1, "NoBack");
                        }
                    }
                }
                if (IsSoundChi)
                {
                    AudioClip music = BundleManager.LoadAudioClip("chi", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundChi = false;
                }
                break;
            // Three objects per entry. The pool is trimmed from the front when entries were
            // removed.
            case 0:
                cout = ListCard.Count * 3;
                prefabNum = LeftPeng_Prefab.Count;
                currentNum = LeftPengCardList.Count;
                bool IsSoundPeng = false;
               
                if (cout > UpdateLeftPeng)
                {
                    IsSoundPeng = true;
                }
                UpdateLeftPeng = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftPeng_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(LeftPeng_Prefab[0].gameObject);
                        LeftPeng_Prefab.Remove(LeftPeng_Prefab[0].gameObject);
                    }
                }
                // Groups 140 apart with cards 40 apart. For j = 1, k = 2: y = -140 - 80 = -220.
                // InitItem receives k + 3, and each item is appended to LeftPengCardList.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            card = ListCard[j];

                            GameObject g = LeftPeng_Prefab[k + j * 3];
                            g.transform.parent = LeftGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, -j * 140 - k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                           items.InitItem(card, k + 3, -1, "NoBack");
                            LeftPengCardList.Add(items);
                        }
                    }
                }

                if (IsSoundPeng)
                {
                    AudioClip music = BundleManager.LoadAudioClip("peng1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundPeng = false;
                }

                break;
            // Four objects per entry. The growth test against UpdateLeftGang decides whether gang1
            // plays.
            case 1:
                cout = ListCard.Count * 4;
                prefabNum = LeftGang_Prefab.Count;
                currentNum = LeftGangCardList.Count;
                bool IsSoundGang = false;
                
                if (cout > UpdateLeftGang)
                {
                    IsSoundGang = true;
                }
                UpdateLeftGang = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftGang_Prefab.Add(g);

                    }

                }
                // y = -DuiCount*140 - j*180 - k*40. With DuiCount 2, j = 0, k = 1: -320. InitItem
                // receives k + 2.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            card = ListCard[j];

                            GameObject g = LeftGang_Prefab[k + j * 4];
                            g.transform.parent = LeftGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, -DuiCount * 140 - j * 180 - k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                         items.InitItem(card, k + 2, -1, "NoBack");
                            LeftGangCardList.Add(items);
                        }
                    }
                }
                if (IsSoundGang)
                {
                    AudioClip music = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundGang = false;
                }

                break;
            // Each distinct card gets one object, placed below the Peng and Chi groups (140 each)
            // and the Gang groups (180 each), 40 apart.
            case 4:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = LeftJian_Prefab.Count;
                if (prefabNum < cout)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftJian_Prefab.Add(g);
                    }
                }
                // InitItem receives j + 2, and InitShouPai receives the repeat count that sortCard
                // computed.
                if (tempSort != null && tempSort.Count != 0)
                {
                    for (int j = 0; j < tempSort.Count; j++)
                    {
                        card = tempSort[j];
                        g = LeftJian_Prefab[j];
                        g.transform.parent = LeftGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount) * 140 - GangCount * 180 - j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, j + 2, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset also counts AlreadyJianCount groups.
            case 5:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = LeftYao_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftYao_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = LeftYao_Prefab[j];
                        g.transform.parent = LeftGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount + AlreadyJianCount) * 140 - GangCount * 180 - j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, j + 2, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset also counts AlreadyJianCount and AlreadyYaoCount groups.
            case 6:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = LeftJiu_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftJiu_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = LeftJiu_Prefab[j];
                        g.transform.parent = LeftGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount + AlreadyJianCount + AlreadyYaoCount) * 140 - GangCount * 180 - j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, j + 2, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset sums DuiCount, AlreadyChiCount, AlreadyJianCount and AlreadyJiuCount,
            // plus GangCount*180.
            case 7:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = LeftFeng_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("LeftOut", "UI/prefab")));
                        LeftFeng_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = LeftFeng_Prefab[j];
                        g.transform.parent = LeftGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, -(DuiCount + AlreadyChiCount + AlreadyJianCount + AlreadyJiuCount) * 140 - GangCount * 180 - j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, j + 2, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;

        }
    }

    /// <summary>
    /// Mirror of the left version: groups climb upward (positive y) under RightGang, and most
    /// second InitItem arguments count down from 10.
    /// </summary>
    public void UpdateRightDuiGang(List<Card> ListCard, int Type, List<CardHeap> ChiList = null)
    {

        if (Type == 1 || Type == 2 || Type == 0) {
            if (ListCard == null || ListCard.Count == 0) {
                if (Type == 0 && RightPeng_Prefab != null && RightPeng_Prefab.Count > 0) {
                    for (int i = 0; i < RightPeng_Prefab.Count; i++) {
                        Destroy(RightPeng_Prefab[i].gameObject);
                    }
                    RightPeng_Prefab.Clear();
                }
                return;
            }
            if (Type != 3) {
                if (ListCard == null || ListCard.Count == 0) {
                    return;
                }
            }
        }

        if (Type == 8) {
            if (ListCard == null || ListCard.Count == 0) {
                return;
            }
        }
        int cout = 0;
        int prefabNum = 0;
        int currentNum = 0;
        UIPanel pannel = null;
        Card card = null;
        switch (Type) {
            // Hua cards stack downward 40 apart from RightHuaAreo, and InitItem receives j + 3.
            case 8:
                cout = ListCard.Count;
                prefabNum = RightHua_Prefab.Count;
               
                if (cout > prefabNum) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightHua_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++) {
                        Destroy(RightHua_Prefab[0].gameObject);
                        RightHua_Prefab.Remove(RightHua_Prefab[0].gameObject);
                    }
                }
                if (ListCard != null && ListCard.Count != 0) {
                    for (int j = 0; j < ListCard.Count; j++) {
                        card = ListCard[j];
                        g = RightHua_Prefab[j];
                        g.transform.parent = RightHuaAreo;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, -j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, j + 3, -1, "NoBack");

                    }
                }





                break;
            // Returns when ChiList is null. Three objects per CardHeap, created from the RightOut
            // prefab.
            case 3:
                if (ChiList == null) {
                    return;
                }
                cout = ChiList.Count * 3;
                prefabNum = RightChi_Prefab.Count;
              
                bool IsSoundChi = false;
                if (cout > UpdateRightChi)
                {
                    IsSoundChi = true;
                }
                UpdateRightChi = cout;
                if (cout > prefabNum) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightChi_Prefab.Add(g);

                    }

                }
                // y = DuiCount*140 + j*140 + GangCount*180 + k*40, and InitItem receives 10 - k.
                // With one Gang only, the first Chi card is at 180.
                if (ChiList != null && ChiList.Count != 0)
                {
                    for (int j = 0; j < ChiList.Count; j++) {
                        for (int k = 0; k < 3; k++) {
                            card = ChiList[j].cards[k];

                            GameObject g = RightChi_Prefab[k + j * 3];
                            g.transform.parent = RightGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, DuiCount * 140 + j * 140 + GangCount * 180 + k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 10 - k, -1, "NoBack");
                        }
                    }
                }
                if (IsSoundChi)
                {
                    AudioClip music = BundleManager.LoadAudioClip("chi", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundChi = false;
                }
                break;
            // Three objects per entry. Trims from the front when entries were removed.
            case 0:
                cout = ListCard.Count * 3;
                prefabNum = RightPeng_Prefab.Count;
                currentNum = RightPengCardList.Count;
                bool IsSoundPeng = false;
              
                if (cout > UpdateRightPeng)
                {
                    IsSoundPeng = true;
                }
                UpdateRightPeng = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightPeng_Prefab.Add(g);

                    }

                }
                if (cout < prefabNum)
                {
                    for (int i = 0; i < prefabNum - cout; i++)
                    {
                        Destroy(RightPeng_Prefab[0].gameObject);
                        RightPeng_Prefab.Remove(RightPeng_Prefab[0].gameObject);
                    }
                }
                // For j = 1, k = 1: y = 140 + 40 = 180, with InitItem receiving 10 - 1 = 9. Each
                // item is also appended to RightPengCardList.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            card = ListCard[j];

                            GameObject g = RightPeng_Prefab[k + j * 3];
                            g.transform.parent = RightGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, j * 140 + k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 10-k, -1, "NoBack");
                            RightPengCardList.Add(items);

                        }
                    }
                }
                if (IsSoundPeng)
                {
                    AudioClip music = BundleManager.LoadAudioClip("peng1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundPeng = false;
                }
                break;
            // Four objects per entry. gang1 plays only when the count rose above UpdateRightGang.
            case 1:
                cout = ListCard.Count * 4;
                prefabNum = RightGang_Prefab.Count;
                currentNum = RightGangCardList.Count;
                bool IsSoundGang = false;
                
                if (cout > UpdateRightGang)
                {
                    IsSoundGang = true;
                }
                UpdateRightGang = cout;
                if (cout > prefabNum)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightGang_Prefab.Add(g);

                    }

                }
                // y = DuiCount*140 + j*180 + k*40. With DuiCount 1, j = 1, k = 3: 140 + 180 + 120
                // = 440.
                if (ListCard != null && ListCard.Count != 0)
                {
                    for (int j = 0; j < ListCard.Count; j++)
                    {
                        for (int k = 0; k < 4; k++)
                        {
                            card = ListCard[j];

                            GameObject g = RightGang_Prefab[k + j * 4];
                            g.transform.parent = RightGang;
                            g.transform.localScale =Vector3.one*1.2f;
                            g.transform.localPosition = new Vector3(0, DuiCount * 140 + j * 180 + k * 40, 0);
                            CardItem items = g.GetComponent<CardItem>();
                            items.InitItem(card, 10-k, -1, "NoBack");
                            RightGangCardList.Add(items);

                        }
                    }
                }
                if (IsSoundGang)
                {
                    AudioClip music = BundleManager.LoadAudioClip("gang1", ".ogg", "sounds");
                    MusicManager.Instance.PlayAudioSource(music);
                    IsSoundGang = false;
                }
                break;
            // One object per distinct card, placed above the Peng, Chi and Gang groups.
            case 4:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = RightJian_Prefab.Count;
                if (prefabNum < cout)
                {
                    for (int j = 0; j < cout - prefabNum; j++)
                    {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightJian_Prefab.Add(g);
                    }
                }
                // InitItem receives 10 - j, so the fourth distinct card gets 7.
                if (tempSort != null && tempSort.Count != 0)
                {
                    for (int j = 0; j < tempSort.Count; j++)
                    {
                        card = tempSort[j];
                        g = RightJian_Prefab[j];
                        g.transform.parent = RightGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount) * 140 + GangCount * 180 + j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10 - j, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset also counts AlreadyJianCount groups.
            case 5:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = RightYao_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightYao_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = RightYao_Prefab[j];
                        g.transform.parent = RightGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount + AlreadyJianCount) * 140 + GangCount * 180 + j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10 - j, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset also counts AlreadyJianCount and AlreadyYaoCount groups.
            case 6:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = RightJiu_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightJiu_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = RightJiu_Prefab[j];
                        g.transform.parent = RightGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0, (DuiCount + AlreadyChiCount + AlreadyJianCount + AlreadyYaoCount) * 140 + GangCount * 180 + j * 40, 0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10 - j, -1, "NoBack");
                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
            // The offset sums all five group counts, plus GangCount*180.
            case 7:
                tempSort = sortCard(ListCard);
                cout = tempSort.Count;
                prefabNum = RightFeng_Prefab.Count;
                if (prefabNum < cout) {
                    for (int j = 0; j < cout - prefabNum; j++) {
                        GameObject g = (GameObject)(Instantiate(BundleManager.LoadPrefab("RightOut", "UI/prefab")));
                        RightFeng_Prefab.Add(g);
                    }
                }
                if (tempSort != null && tempSort.Count != 0) {
                    for (int j = 0; j < tempSort.Count; j++) {
                        card = tempSort[j];
                        g = RightFeng_Prefab[j];
                        g.transform.parent = RightGang;
                        g.transform.localScale =Vector3.one*1.2f;
                        g.transform.localPosition = new Vector3(0,(DuiCount+AlreadyChiCount+AlreadyJianCount+AlreadyYaoCount+AlreadyJiuCount)*140+GangCount*180+j*40,0);
                        w = g.GetComponent<CardItem>();
                        w.InitItem(card, 10 - j, -1, "NoBack");

                        w.InitShouPai(2, false, card.SameNum, null);
                    }
                }


                break;
        }

    }

    /// <summary>
    /// 碰和杠都木有，但是手牌显示玩家手牌入车位
    /// </summary>
    /// <param name="playerback"></param>
    public void UpdateAllFirstHand(Playback playerback)
    {
        // Fills all four hand rows from a Playback, with no LastCard. Each DIR_LTBR value chooses
        // which seat feeds that side: 0 gives Nan, 1 Dong, 2 Bei and 3 Xi, the same in all four
        // switches. Other values leave the side as it is, and a null player skips it.
        switch (BRIDEMEX.DIR_LTBR.Bottom1)
        {
            case 0:
                if (playerback.GetPlayerNan()!=null)
                     UpdateBottomInCard(playerback.GetPlayerNan().hand);
                break;
            case 1:
                if (playerback.GetPlayerDong() != null)
                     UpdateBottomInCard(playerback.GetPlayerDong().hand);
                break;
            case 2:
                if (playerback.GetPlayerBei() != null)
                    UpdateBottomInCard(playerback.GetPlayerBei().hand);
                break;
            case 3:
                if (playerback.GetPlayerXi() != null)
                    UpdateBottomInCard(playerback.GetPlayerXi().hand);
                break;
        }
        // The right side follows the same value-to-seat mapping. Like the left hand,
        // UpdateRightHand ignores an empty hand.
        switch (BRIDEMEX.DIR_LTBR.Right1)
        {
            case 0:
                if (playerback.GetPlayerNan() != null)
                    UpdateRightHand(playerback.GetPlayerNan().hand);
                break;
            case 1:
                if (playerback.GetPlayerDong() != null)
                    UpdateRightHand(playerback.GetPlayerDong().hand);
                break;
            case 2:
                if (playerback.GetPlayerBei() != null)
                    UpdateRightHand(playerback.GetPlayerBei().hand);
                break;
            case 3:
                if (playerback.GetPlayerXi() != null)
                    UpdateRightHand(playerback.GetPlayerXi().hand);
                break;
        }
        switch (BRIDEMEX.DIR_LTBR.Top1)
        {
            case 0:
                if (playerback.GetPlayerNan() != null)
                    UpdateTopHand(playerback.GetPlayerNan().hand);
                break;
            case 1:
                if (playerback.GetPlayerDong() != null)
                    UpdateTopHand(playerback.GetPlayerDong().hand);
                break;
            case 2:
                if (playerback.GetPlayerBei() != null)
                    UpdateTopHand(playerback.GetPlayerBei().hand);
                break;
            case 3:
                if (playerback.GetPlayerXi() != null)
                    UpdateTopHand(playerback.GetPlayerXi().hand);
                break;
        }
        switch (BRIDEMEX.DIR_LTBR.Left1)
        {
            case 0:
                if (playerback.GetPlayerNan() != null)
                    UpdateLeftHand(playerback.GetPlayerNan().hand);
                break;
            case 1:
                if (playerback.GetPlayerDong() != null)
                    UpdateLeftHand(playerback.GetPlayerDong().hand);
                break;
            case 2:
                if (playerback.GetPlayerBei() != null)
                    UpdateLeftHand(playerback.GetPlayerBei().hand);
                break;
            case 3:
                if (playerback.GetPlayerXi() != null)
                    UpdateLeftHand(playerback.GetPlayerXi().hand);
                break;
        }
    }




    #endregion
    /// <summary>
    /// 核心函数：设置牌池
    /// </summary>
    /// <param name="backEvent">玩家数据</param>
    /// <param name="directionID">目标玩家方向</param>
    /// <param name="MyID">我的方向，用于和directionID对比使用</param>
    public void SetCardPool(BackEvent backEvent,Tools.DireCtionID directionID,Tools.DireCtionID MyID)
    {
        // HuaAlreadyList is stored in the field, while the other lists stay local to this call.
        List<Card> MyHand = backEvent.hand;
        List<Card> outcardList = backEvent.outs;
        List<Card> duilist = backEvent.dui;
        List<Card> ganglist = backEvent.gang;
        List<CardHeap> chilist = backEvent.chis;
        HuaAlreadyList = backEvent.huapaiList;


        // These counts must be set before any DuiGang call, because Gang, Chi and later groups use
        // them as offsets. A null list leaves the previous count in place, so offsets from an
        // earlier event can carry over.
        if (duilist != null)
        {
            DuiCount = duilist.Count;
        }
        if (ganglist != null)
        {
            GangCount = ganglist.Count;
        }
        if (chilist != null)
        {
            AlreadyChiCount = chilist.Count;
        }
        if (backEvent.outs == null) {
            Debuger.Log("牌池为空");
        }

        // The screen side is the number of steps from MyID to directionID in the cycle Dong, Bei,
        // Xi, Nan: 0 steps is bottom, 1 is right, 2 is top and 3 is left. Example: with MyID Bei,
        // Nan is two steps away, so it goes to the top. A MyID or directionID outside these four
        // changes nothing.
        switch (MyID)
        {
           
            #region//操作者处于底部的情况
            case Tools.DireCtionID.Dong:
                {
                    
                    switch (directionID)
                    {
                        case Tools.DireCtionID.Dong:

                            {
                                // Each side gets its out pile, its hand with backEvent.card as
                                // LastCard, then Peng (0), Gang (1), Chi (3) and Hua (8). The
                                // order between these calls does not change placement, because the
                                // offsets come from the counts set above.
                                UpdateBottomOut(outcardList);
                                UpdateBottomInCard(MyHand, backEvent.card);
                                UpdateBottomDuiGang(duilist, 0);
                                UpdateBottomDuiGang(ganglist, 1);
                                // Passes null as ListCard, since case 3 reads only chilist.
                                UpdateBottomDuiGang(null, 3, chilist);
                                UpdateBottomDuiGang(HuaAlreadyList, 8);
                               
                            }
                            break;
                        case Tools.DireCtionID.Bei:
                            {
                                UpdateRightOut(outcardList);
                                UpdateRightHand(MyHand, backEvent.card);
                                UpdateRightDuiGang(duilist, 0);
                                UpdateRightDuiGang(ganglist, 1);
                                UpdateRightDuiGang(null, 3, chilist);
                                UpdateRightDuiGang(HuaAlreadyList, 8);

                            }
                            break;
                        case Tools.DireCtionID.Xi:
                            {
                                UpdateTopOut(outcardList);
                                UpdateTopHand(MyHand, backEvent.card);
                                UpdateTopDuiGang(duilist, 0);
                                UpdateTopDuiGang(ganglist, 1);
                                UpdateTopDuiGang(null, 3, chilist);
                               
                                UpdateTopDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Nan:
                            {
                            
                                UpdateLeftHand(MyHand, backEvent.card);

                                UpdateLeftOut(outcardList);

                             
                                UpdateLeftDuiGang(duilist, 0);
                                UpdateLeftDuiGang(ganglist, 1);

                                UpdateLeftDuiGang(null, 3, chilist);

                                UpdateLeftDuiGang(HuaAlreadyList, 8);
                            }
                             break;
                    }
                }

                break;
            #endregion
            #region//操作者处于右边的情况
            // With MyID Bei: Bei goes to the bottom, Xi to the right, Nan to the top and Dong to
            // the left.
            case Tools.DireCtionID.Bei:
                {
                    switch (directionID)
                    {
                        case Tools.DireCtionID.Dong:
                            {
                                
                                UpdateLeftHand(MyHand, backEvent.card);
                                UpdateLeftOut(outcardList);
                                UpdateLeftDuiGang(duilist,0);
                                UpdateLeftDuiGang(ganglist, 1);
                                UpdateLeftDuiGang(null, 3, chilist);
                                UpdateLeftDuiGang(HuaAlreadyList, 8);
                            }
                             break;
                        case Tools.DireCtionID.Bei:
                            {
                                UpdateBottomOut(outcardList);
                                UpdateBottomInCard(MyHand, backEvent.card);
                                UpdateBottomDuiGang(duilist, 0);
                                UpdateBottomDuiGang(ganglist, 1);
                                UpdateBottomDuiGang(null, 3, chilist);
                                UpdateBottomDuiGang(HuaAlreadyList, 8);
                            }
                             break;
                        case Tools.DireCtionID.Xi:
                            {
                                UpdateRightOut(outcardList);
                                UpdateRightDuiGang(duilist, 0);
                                UpdateRightDuiGang(ganglist, 1);
                                UpdateRightHand(MyHand, backEvent.card);

                                UpdateRightDuiGang(null, 3, chilist);
                                UpdateRightDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Nan:
                            {
                                UpdateTopOut(outcardList);
                                UpdateTopHand(MyHand, backEvent.card);
                                UpdateTopDuiGang(duilist, 0);
                                UpdateTopDuiGang(ganglist, 1);
                                UpdateTopDuiGang(null, 3, chilist);
                                UpdateTopDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                    }

                }
                break;
            #endregion
            #region//操作者处于上边的情况
            // With MyID Xi: Xi goes to the bottom, Nan to the right, Dong to the top and Bei to
            // the left.
            case Tools.DireCtionID.Xi:
                {
                    switch (directionID)
                    {
                        case Tools.DireCtionID.Dong:
                            {
                                UpdateTopOut(outcardList);
                               
                                UpdateTopHand(MyHand, backEvent.card);
                                 
                                UpdateTopDuiGang(duilist, 0);
                                UpdateTopDuiGang(ganglist, 1);
                                UpdateTopDuiGang(null, 3, chilist);
                                UpdateTopDuiGang(HuaAlreadyList, 8);




                            }
                            break;
                        case Tools.DireCtionID.Bei:
                            {
                                UpdateLeftOut(outcardList);
                                UpdateLeftDuiGang(duilist, 0);
                                UpdateLeftDuiGang(ganglist, 1);
                                UpdateLeftHand(MyHand, backEvent.card);
                                UpdateLeftDuiGang(null, 3, chilist);
                                UpdateLeftDuiGang(HuaAlreadyList,8);
                            }
                            break;
                        case Tools.DireCtionID.Xi:
                            {
                                UpdateBottomOut(outcardList);
                                UpdateBottomInCard(MyHand, backEvent.card);
                                UpdateBottomDuiGang(duilist, 0);
                                UpdateBottomDuiGang(ganglist, 1);
                                UpdateBottomDuiGang(null, 3, chilist);
                                UpdateBottomDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Nan:
                            {
                                UpdateRightOut(outcardList);
                            
                                UpdateRightDuiGang(duilist, 0);
                                UpdateRightDuiGang(ganglist, 1);
                                UpdateRightHand(MyHand, backEvent.card);
                              
                                UpdateRightDuiGang(null, 3, chilist);
                                UpdateRightDuiGang(HuaAlreadyList, 8);
                                break;
                            }
                    }

                }
                break;
            #endregion
            #region//操作者处于左边的情况
            // With MyID Nan: Nan goes to the bottom, Dong to the right, Bei to the top and Xi to
            // the left.
            case Tools.DireCtionID.Nan:
                {
                    switch (directionID)
                    {
                        case Tools.DireCtionID.Dong:
                            {
                                UpdateRightOut(outcardList);
                                UpdateRightDuiGang(duilist, 0);
                                UpdateRightDuiGang(ganglist, 1);
                                UpdateRightHand(MyHand, backEvent.card);

                                UpdateRightDuiGang(null, 3, chilist);
                                UpdateRightDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Bei:
                            {
                                UpdateTopOut(outcardList);
                                UpdateTopHand(MyHand, backEvent.card);
                                UpdateTopDuiGang(duilist, 0);
                                UpdateTopDuiGang(ganglist, 1);
                                UpdateTopDuiGang(null, 3, chilist);
                                UpdateTopDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Xi:
                            {
                                UpdateLeftHand(MyHand, backEvent.card);

                                UpdateLeftOut(outcardList);
                                UpdateLeftDuiGang(duilist, 0);
                                UpdateLeftDuiGang(ganglist, 1);
                                UpdateLeftDuiGang(null, 3, chilist);
                                UpdateLeftDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                        case Tools.DireCtionID.Nan:
                            {
                                UpdateBottomOut(outcardList);
                                UpdateBottomInCard(MyHand, backEvent.card);
                                UpdateBottomDuiGang(duilist, 0);
                                UpdateBottomDuiGang(ganglist, 1);
                                UpdateBottomDuiGang(null, 3, chilist);
                                UpdateBottomDuiGang(HuaAlreadyList, 8);
                            }
                            break;
                    }
                }
                break;
            #endregion
        }
    }

    /// <summary>
    /// Empties the out and Peng CardItem lists and MyInCardList, then destroys every object in the
    /// Hua, hand, out, Peng, Gang and Chi pools of all four sides and clears those lists. The
    /// Jian/Yao/Jiu/Feng pools, the Gang CardItem lists and all count fields keep their contents.
    /// </summary>
    public void ClaearAll() {
       
        //显示的牌

        MyInCardList.Clear();


        //玩家的牌池
        BottomOutCardList.Clear();
        TopOutCardList.Clear();
        LeftOutCardList.Clear();
        RightOutCardList.Clear();
       


        //碰的牌池
        BottomPengCardList.Clear();
        LeftPengCardList.Clear();
        RightPengCardList.Clear();
        TopPengCardList.Clear();

        // Destroy only marks each object for removal at the end of the frame, and Clear drops the
        // references right away. Later Update calls then start from empty pools and instantiate
        // fresh objects.
        for (int j = 0; j < BottomHua_Prefab.Count; j++)
        {

            Destroy(BottomHua_Prefab[j].gameObject);

        }
        BottomHua_Prefab.Clear();
        for (int j = 0; j < RightHua_Prefab.Count; j++) {

            Destroy(RightHua_Prefab[j].gameObject);

        }
        RightHua_Prefab.Clear();
        for (int j = 0; j < TopHua_Prefab.Count; j++) {

            Destroy(TopHua_Prefab[j].gameObject);

        }
        TopHua_Prefab.Clear();
        for (int j = 0; j < LeftHua_Prefab.Count; j++) {

            Destroy(LeftHua_Prefab[j].gameObject);

        }
        LeftHua_Prefab.Clear();



        // Hand pools are emptied as well, so the next hand call creates one object per card.
        for (int i = 0; i < MyInCar_Prefab.Count; i++) {
            Destroy(MyInCar_Prefab[i].gameObject);
        }
        MyInCar_Prefab.Clear();

        for (int i = 0; i < LeftInCar_Prefab.Count; i++) {
            Destroy(LeftInCar_Prefab[i].gameObject);

        }
        LeftInCar_Prefab.Clear();

        for (int i = 0; i < RightInCar_Prefab.Count; i++) {
            Destroy(RightInCar_Prefab[i].gameObject);
        }
        RightInCar_Prefab.Clear();
        for (int i = 0; i < TopInCar_Prefab.Count; i++) {
            Destroy(TopInCar_Prefab[i].gameObject);
        }
        TopInCar_Prefab.Clear();

       

        for (int i = 0; i < BottomOut_Prefab.Count; i++) {
            Destroy(BottomOut_Prefab[i].gameObject);
        }
        BottomOut_Prefab.Clear();
        for (int i = 0; i < TopOut_Prefab.Count; i++) {
            Destroy(TopOut_Prefab[i].gameObject);

        }
        TopOut_Prefab.Clear();
        for (int i = 0; i < LeftOut_Prefab.Count; i++) {
            Destroy(LeftOut_Prefab[i].gameObject);

        }
        LeftOut_Prefab.Clear();
        for (int i = 0; i < RightOut_Prefab.Count; i++) {
            Destroy(RightOut_Prefab[i].gameObject);

        }
        RightOut_Prefab.Clear();


        for (int i = 0; i < BottomPeng_Prefab.Count; i++) {
            Destroy(BottomPeng_Prefab[i].gameObject);
        }
        BottomPeng_Prefab.Clear();

        for (int i = 0; i < BottomGang_Prefab.Count; i++) {
            Destroy(BottomGang_Prefab[i].gameObject);
        }
        BottomGang_Prefab.Clear();

        for (int i = 0; i < LeftPeng_Prefab.Count; i++) {
            Destroy(LeftPeng_Prefab[i].gameObject);

        }
        LeftPeng_Prefab.Clear();

        for (int i = 0; i < LeftGang_Prefab.Count; i++) {
            Destroy(LeftGang_Prefab[i].gameObject);
        }
        LeftGang_Prefab.Clear();

        for (int i = 0; i < RightPeng_Prefab.Count; i++) {
            Destroy(RightPeng_Prefab[i].gameObject);
        }
        RightPeng_Prefab.Clear();
        for (int i = 0; i < RightGang_Prefab.Count; i++) {
            Destroy(RightGang_Prefab[i].gameObject);
        }
        RightGang_Prefab.Clear();
        for (int i = 0; i < TopPeng_Prefab.Count; i++) {
            Destroy(TopPeng_Prefab[i].gameObject);
        }
        TopPeng_Prefab.Clear();
        for (int i = 0; i < TopGang_Prefab.Count; i++) {
            Destroy(TopGang_Prefab[i].gameObject);

        }
        TopGang_Prefab.Clear();

        for (int i = 0; i < BottomChi_Prefab.Count; i++) {
            Destroy(BottomChi_Prefab[i].gameObject);
        }
        BottomChi_Prefab.Clear();
        for (int i = 0; i < RightChi_Prefab.Count; i++) {
            Destroy(RightChi_Prefab[i].gameObject);

        }
        RightChi_Prefab.Clear();
        for (int i = 0; i < TopChi_Prefab.Count; i++) {
            Destroy(TopChi_Prefab[i].gameObject);

        }
        TopChi_Prefab.Clear();
        for (int i = 0; i < LeftChi_Prefab.Count; i++) {
            Destroy(LeftChi_Prefab[i].gameObject);

        }
        LeftChi_Prefab.Clear();
    }

    /// <summary>
    /// The last out-pile size per side. Each Update*Out call compares the new size against it to
    /// decide whether to play the card voice, then overwrites it.
    /// </summary>
    public int BottomCardCount;
    public int LeftCardCount;
    public int RightCardCount;
    public int topCardCount;


    /// <summary>
    /// The last object counts per side for Gang, Peng and Chi. Each is compared and then
    /// overwritten, so a group sound plays only when the count grows. They start at 0.
    /// </summary>
    int UpdateBottomGang;
    int UpdateBottomPeng;
    int UpdateBottomChi;


    int UpdateTopGang;
    int UpdateTopPeng;
    int UpdateTopChi;

    int UpdateLeftGang;
    int UpdateLeftPeng;
    int UpdateLeftChi;

    int UpdateRightGang;
    int UpdateRightPeng;
    int UpdateRightChi;

    private List<Card> JianAleadyList;
    private List<Card> YaoAleadyList;
    private List<Card> JiuAleadyList;
    private List<Card> FengAleadyList;
    /// <summary>
    /// SetCardPool sets this from backEvent.huapaiList and passes it as the Hua list for type 8.
    /// </summary>
    private List<Card> HuaAlreadyList;

}
