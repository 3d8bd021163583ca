/*
 * Controls one tile on the game table. InitItem picks its face and background sprites and their
 * drawing depths from the card data. InitShouPai marks it as a hand tile (CardType 1) or a meld
 * tile (CardType 2) and sets whether it can be dragged and whether the blocking overlay shows. The
 * click and drag-end handlers wired in Start raise, select or discard the tile. Every tile shares
 * the current selection through the static SameCard and ISSHOWOthers, which each tile's OnGUI
 * polls to show its match marker. The deal animations in StartTweenPositionAni store the resting
 * position in TargetVector when they finish, and the click, drag and discard code snaps the tile
 * back to that position.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TinyFrameWork;
using UnityEngine;

public class CardItem : MonoBehaviour
{
    /// <summary>
    /// 摸到的牌是否放大
    /// </summary>
    public bool IsShowHandOut;
    /// <summary>
    /// 其他玩家有打这张牌
    /// </summary>
    public static bool ISSHOWOthers = false;
    /// <summary>
    /// 同样的牌
    /// </summary>
    public static Common.Card SameCard = null;
    public static bool IsSendOK = true;
    /// <summary>
    /// 使用缓动动画
    /// </summary>
    public TweenPosition tweenPosition;
    /// <summary>
    /// 牌的目标位置
    /// </summary>
    public Vector3 TarVec;
    /// <summary>
    /// 动画时间  
    /// </summary>
    public float AniTimes3 = 0.3f;
    /// <summary>
    /// 外框动画
    /// </summary>
    public UISprite SelectAni;
    /// <summary>
    /// 底图精灵
    /// </summary>
    public UISprite Bg;
    /// <summary>
    /// 牌类型精灵
    /// </summary>
    public UISprite TpyeNum;
    /// <summary>
    /// 不能打的精灵
    /// </summary>
    public UISprite Bgting;
    /// <summary>
    /// 金牌可选标识
    /// </summary>
    public UISprite JinPaiIcon;
    /// <summary>
    /// 这张牌的数据
    /// </summary>
    public Common.Card card;

    /// <summary>
    /// 碰和杠的牌
    /// </summary>
    public Common.Bing Bing;
    /// <summary>
    /// 选中
    /// </summary>
    public bool IsSelect;
    /// <summary>
    /// 牌的类型
    /// </summary>
    public int CardType = 0;
    /// <summary>
    /// 拖拽组件
    /// </summary>
    public UIDragDropItem udi;

    /// <summary>
    /// 是否能拖拽
    /// </summary>
    public bool IsDrog = false;

    /// <summary>
    /// 向上移动20
    /// </summary>
    public Vector3 TransformUp = new Vector3(0, 20, 0);
    /// <summary>
    /// 发牌动作一次移动位移
    /// </summary>
    Vector3 DisX1 = new Vector3(112, 0, 0);
    /// <summary>
    /// 上下移动位移
    /// </summary>
    Vector3 DisY1 = new Vector3(0, 77, 0);
    /// <summary>
    /// 一轮动作完成后的目标位置
    /// </summary>
    public Vector3 TargetVector;
    /// <summary>
    /// 标记位置
    /// </summary>
    public UILabel Label;
    /// <summary>
    /// 标记同一张牌
    /// </summary>
    public UISprite OtherSprite;
    /// <summary>
    /// 如果花牌就显示
    /// </summary>
    public UISprite HuaSprite;

    /// <summary>
    /// 余牌剩余的牌
    /// </summary>
    public UILabel LastNumLabel;

    /// <summary>
    /// 摇听牌中这张牌的标识
    /// </summary>
    public GameObject yaoting;

    /// <summary>
    /// 这张牌的索引--用作发牌动画延迟
    /// </summary>
    public int CardAniIndex;

   
    /// <summary>
    /// Holds the result of the last OnGUI comparison against SameCard.
    /// </summary>
    private bool IsSame = false;
    /// <summary>
    /// Scratch fields that the click handler reuses while it walks the other hand tiles.
    /// </summary>
    private CardItem handCardItem;
    private GameObject handCardObject;

    /// <summary>
    /// 发牌动画
    /// </summary>
    /// <param name="Type"></param>
    /// <param name="vec"></param>
    /// <returns></returns>
    public IEnumerator StartTweenPositionAni(int Type, Vector3 vec)
    {
        // Type 1 shifts the tile right by DisX1 after 0.1 s. For example, a tile at (0,-177,0)
        // tweens to (112,-177,0) over AniTimes3 seconds.
        if (Type == 1)//第一轮发牌
        {
            yield return new WaitForSeconds(0.1f);
            TarVec = transform.localPosition + DisX1;
            this.tweenPosition.duration = AniTimes3;
            this.tweenPosition.from = this.transform.localPosition;
            this.tweenPosition.to = TarVec;
            this.tweenPosition.style = UITweener.Style.Once;
            this.tweenPosition.enabled = true;
            this.tweenPosition.gameObject.SetActive(true);
            // ResetToBeginning restarts the tween from the new 'from' value, so a tweener that has
            // already played runs again.
            this.tweenPosition.ResetToBeginning();
            // When the tween finishes, OnFinished records the arrival point as TargetVector, which
            // later snap-backs use.
            EventDelegate.Add(this.tweenPosition.onFinished, OnFinished);
        }
        else if (Type == -1)//从13张每人发13张移动到左边
        {
            yield return new WaitForSeconds(0.1f);
            TarVec = transform.localPosition - DisX1;
            this.tweenPosition.duration = AniTimes3;
            this.tweenPosition.from = this.transform.localPosition;
            this.tweenPosition.to = TarVec;
            this.tweenPosition.style = UITweener.Style.Once;
            this.tweenPosition.enabled = true;
            this.tweenPosition.gameObject.SetActive(true);
            this.tweenPosition.ResetToBeginning();
            EventDelegate.Add(this.tweenPosition.onFinished, OnFinished);
        }
        else if (Type == 0) //第二轮发牌
        {
            // Type 0 waits 0.4 s, then drops the tile from 77 units above its current position
            // onto vec.
            yield return new WaitForSeconds(0.4f);
            TarVec = vec;
            this.tweenPosition.duration = 0.5f  ;
            this.tweenPosition.from = this.transform.localPosition + DisY1;
            this.tweenPosition.to = TarVec;
            this.tweenPosition.style = UITweener.Style.Once;
            this.tweenPosition.enabled = true;
            this.tweenPosition.gameObject.SetActive(true);
            this.tweenPosition.ResetToBeginning();
            // OnFinished1 also sets UpdateCard's IsALreadyDoAni flag.
            EventDelegate.Add(this.tweenPosition.onFinished, OnFinished1);
        }
        else if (Type == 2)//回归
        {
            Debuger.Log("StartTweenPositionAni" + Type);
            yield return new WaitForSeconds(0.8f);
            // Type 2 waits 0.8 s, then moves the tile down by DisY1 (77 units) from where it
            // stands.
            TarVec = transform.localPosition - DisY1;
            this.tweenPosition.duration = 0.3f;
            this.tweenPosition.from = this.transform.localPosition;
            this.tweenPosition.to = TarVec; ;
            this.tweenPosition.style = UITweener.Style.Once;
            this.tweenPosition.enabled = true;
            this.tweenPosition.gameObject.SetActive(true);
            this.tweenPosition.ResetToBeginning();
            EventDelegate.Add(this.tweenPosition.onFinished, OnFinished2);
        }
        else if (Type == 3)//上轮的移动到左上角
        {
            // Type 3 registers no finish callback, so TargetVector is not updated when this move
            // ends.
            yield return new WaitForSeconds(0.2f);
            TarVec = vec;
            this.tweenPosition.duration = 1.5f;
            this.tweenPosition.from = this.transform.localPosition;
            this.tweenPosition.to = TarVec;
            this.tweenPosition.style = UITweener.Style.Once;
            this.tweenPosition.enabled = true;
            this.tweenPosition.gameObject.SetActive(true);
            this.tweenPosition.ResetToBeginning();
        }
    }
    public void Awake()
    {
        
    }

    /// <summary>
    /// Each tile polls the shared static selection on every GUI event. Only tiles whose CardType is
    /// still 0, meaning neither hand (1) nor meld (2), show the marker, so the selected hand tile
    /// never marks itself.
    /// </summary>
    private void OnGUI()
    {
        if (ISSHOWOthers)
        {
            if (CardType == 0)
            {
                if (OtherSprite != null)
                {
                    if (SameCard != null)
                    {
                        if (card != null)
                        {
                            // The comparison uses type and index only, so every copy of the
                            // selected tile on the table lights up.
                            IsSame = CheckSameAs(card, SameCard);
                            if (IsSame)
                            {
                                OtherSprite.gameObject.SetActive(true);
                            }
                            else
                            {
                                OtherSprite.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }

        // Once the selection is cleared, each tile hides its marker.
        if (!ISSHOWOthers)
        {
            if (OtherSprite != null)
            {
                if (OtherSprite.gameObject.activeSelf)
                {
                    OtherSprite.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 打出牌调用
    /// </summary>
    public void HandOutCard()
    {
        // Discarding always clears this tile's yaoting marker and closes the hint popup first.
        if (yaoting!=null)
        {
            yaoting.SetActive(false);
        }

        if (MessageManager.Instance.xianshiGameObject != null)
        {
            MessageManager.Instance.xianshiGameObject.InitClose();
        }
        // The local seat is identified by comparing the fixed Bottom1 direction with the room's
        // curwhosTurn.
        int BottomDIR = BRIDEMEX.DIR_LTBR.Bottom1;
        Debuger.Log("BRIDEMEX.GameMain.instance.Room.curwhosTurn "+ BRIDEMEX.GameMain.instance.Room.curwhosTurn);
        //如果是自己
        if (BottomDIR == BRIDEMEX.GameMain.instance.Room.curwhosTurn)
        {
            Debuger.Log(MessageManager.Instance.isSelfTurn+"是否该 出");
            //如果是听牌
            if (BRIDEMEX.GameMain.instance.IsClickTing)
            {
                // In ting mode the discard is sent with the ting flag only while the gang prompt
                // is hidden. Otherwise nothing is sent and the tile stays where it was released.
                if (!BRIDEMEX.GameMain.instance.GangSprite.gameObject.activeSelf)
                {
                    MessageManager.Instance.MSG_C2S_HandOutCard(card, true);
                    BRIDEMEX.GameMain.instance.IsRealyTing = true;
                    BRIDEMEX.GameMain.instance.ClearDothings();
                   
                }
            }
            else if(!MessageManager.Instance.isSelfTurn)
            {
                // The turn flag is off, so the tile returns to its resting position instead of
                // being sent.
                transform.localPosition = TargetVector;
            }
            else
            {
                //如果过操作
                if (!BRIDEMEX.GameMain.instance.GuoSprite.gameObject.activeSelf)
                {
                    MessageManager.Instance.MSG_C2S_HandOutCard(card, false);
                    // If the turn flag is false after the send, the tile is parked at y 2000.
                    if (!MessageManager.Instance.isSelfTurn)
                        transform.localPosition = new Vector3(0,2000, 0);
                }
                else
                {
                    transform.localPosition = TargetVector;
                }
            }
            // For a tile that was not marked as an enlarged drawn tile, UpdateCard's
            // BottomStartVec takes this tile's x with y fixed at -177.
            if (IsShowHandOut==false)
            {
                BRIDEMEX.UpdateCard.instance.BottomStartVec = new Vector3(transform.localPosition.x, -177, 0);
            }
        }
        else if(!MessageManager.Instance.isSelfTurn)
        {
            transform.localPosition = TargetVector;
        }
    }

    /// <summary>
    /// Shows the yaoting marker when this card matches any entry of XianShiTingPasiList by type and
    /// index. A null card or an empty list leaves the marker hidden.
    /// </summary>
    public void xianyoating()
    {
        if (yaoting == null)
        {
            return;
        }
        bool IsYaoting=false;
        for (int i = 0; i < MessageManager.Instance.XianShiTingPasiList.Count; i++)
        {
            if (card!=null&&card.type == MessageManager.Instance.XianShiTingPasiList[i].TingPaiCard.type && card.index == MessageManager.Instance.XianShiTingPasiList[i].TingPaiCard.index)
            {
                IsYaoting = true;
            }
        }
        if (IsYaoting)
        {
            yaoting.SetActive(true);
        }
        else
        {
            yaoting.SetActive(false);
        }
    }
    void Start()
    {
        // Start finds these sprites by child name, replacing whatever was assigned in the
        // inspector.
        Bg = GameUtility.FindDeepChild<UISprite>(this.gameObject, "BgSprite");
        SelectAni = GameUtility.FindDeepChild<UISprite>(this.gameObject, "AniSprite");

        UIEventListener.Get(gameObject).onDragEnd = (go) =>
        {
            // While the gang prompt is open, any drag ends with a snap back and no discard.
            if (BRIDEMEX.GameMain.instance.GangSprite.gameObject.activeSelf)
            {
                transform.localPosition = TargetVector;
                return;
            }
            if (IsDrog)
            {
                var v1 = transform.localPosition.y;
                var v2 = TargetVector.y;
        
                // A release more than 80 units above the rest height counts as a discard. With
                // TargetVector.y at -177, a release at -90 gives 87 and discards, while a release
                // at -100 gives 77 and snaps back. Tiles that are not hand tiles return here
                // without snapping back.
                if ((v1 - v2) > 80)
                {
                    if (CardType != 1)
                        return;
                    HandOutCard();
                }
                else
                {
                    transform.localPosition = TargetVector;
                }
            }
        };

        // The first click on a tile selects and raises it; a click on the already selected tile
        // discards it.
        UIEventListener.Get(this.gameObject).onClick = go =>
        {
            //如果不是自己的牌
            if (CardType != 1)
                return;
            //如果是操作结算界面
            if (Bgting != null)
            {
                // An active Bgting overlay means this tile is blocked, so clicks are ignored.
                if (Bgting.gameObject.activeSelf)
                {
                    return;
                }
            }
            // The pass prompt blocks clicks unless ting mode is on. The gang prompt blocks them in
            // every case.
            if (BRIDEMEX.GameMain.instance.GuoSprite.gameObject.activeSelf && !BRIDEMEX.GameMain.instance.IsClickTing)
            {
                return;
            }
            if (BRIDEMEX.GameMain.instance.GangSprite.gameObject.activeSelf)
            {
                return;
            }
            AudioClip Clip = BundleManager.LoadAudioClip("anniu");
            MusicManager.Instance.PlayAudioSource(Clip);
            //如果已经是选中状态
            if (IsSelect)
            {
                //清空状态
                SameCard = null;
                // The shared selection is cleared before the discard, so OnGUI on every tile hides
                // its marker.
                ISSHOWOthers = false;
                HandOutCard();
            }
            else
            {
                //附值给外界
                int BottomDIR = BRIDEMEX.DIR_LTBR.Bottom1;
                // A tile can only be selected on the local seat's turn.
                if (BottomDIR != BRIDEMEX.GameMain.instance.Room.curwhosTurn)
                {
                    return;
                }
                Vector2 vp;
                if (MessageManager.Instance.xianshiGameObject!=null)
                {
                    Debug.Log("111112222222223333333444444");
                    // The hint popup is placed one world unit above the tile's world position.
                    vp = new Vector2(transform.position.x, transform.position.y + 1);
                    MessageManager.Instance.xianshiGameObject.Init(card, vp);
                }
                // The raise is measured from TargetVector, not from the current position, so the
                // tile always ends 20 units above its resting place.
                transform.localPosition = TargetVector+ TransformUp;
                SameCard = card;

                ISSHOWOthers = true;
                AudioClip ClipSelect = BundleManager.LoadAudioClip("select");
                MusicManager.Instance.PlayAudioSource(ClipSelect);
                //其他牌的状态恢复原状
                if (BRIDEMEX.UpdateCard.instance.MyInCar_Prefab != null)
                {
                    // Every other selected hand tile is lowered, its drag component disabled and
                    // its flag cleared. IsSelect on this tile is only set after the loop, so this
                    // tile is not reset by it.
                    for (int i = 0; i < BRIDEMEX.UpdateCard.instance.MyInCar_Prefab.Count; i++)
                    {
                        handCardObject = BRIDEMEX.UpdateCard.instance.MyInCar_Prefab[i];
                        handCardItem = handCardObject.GetComponent<CardItem>();
                        if (handCardItem.IsSelect == true)
                        {
                            handCardObject.transform.localPosition = handCardItem.TargetVector;
                            handCardItem.udi.enabled = false;
                            handCardItem.IsSelect = false;
                        
                        }
                    }

                }
                IsSelect = true;
            }
        };
        // The face sprite is found after the handlers are wired. InitItem looks it up itself if it
        // runs earlier.
        TpyeNum = GameUtility.FindDeepChild<UISprite>(this.gameObject, "NumSprite");
    }

    void Update()
    {
    }

    /// <summary>
    /// 设置自己牌的花色值，传入一个牌的类型，然后返回其花色
    /// </summary>
    /// <param name="Direction"></param>
    /// <param name="IsBack"></param>
    public void InitItem(Common.Card card, int depth = 0, int Direction = -1, string IsBack = "NoBack")
    {
        // Resets the selection and draws the tile. The face name comes from type and index: WAN
        // with index 3 gives "w_3", and a type not listed leaves the name empty.
        IsSelect = false;
        this.card = card;
        IsShowHandOut = false;
        string SpriteName = string.Empty;

        if (card.type == Common.CardType.TIAO)
            SpriteName = "tiao_" + card.index;
        else if (card.type == Common.CardType.WAN)
            SpriteName = "w_" + card.index;
        else if (card.type == Common.CardType.BING)
            SpriteName = "tong_" + card.index;
        else if (card.type == Common.CardType.DONG)
            SpriteName = "dong";
        else if (card.type == Common.CardType.XI)
            SpriteName = "xi";
        else if (card.type == Common.CardType.NAN)
            SpriteName = "nan";
        else if (card.type == Common.CardType.BEI)
            SpriteName = "bei";
        else if (card.type == Common.CardType.FA)
            SpriteName = "fa";
        else if (card.type == Common.CardType.BAI)
            SpriteName = "bai";
        else if (card.type == Common.CardType.ZHONG)
            SpriteName = "zhong";
        // The depths stack as background at depth, face at +1, blocking overlay at +2 and markers
        // at +3. For depth 10 that gives 10, 11, 12 and 13.
        if (OtherSprite != null)
            OtherSprite.depth = depth + 3;
        if (LastNumLabel != null)
            LastNumLabel.gameObject.SetActive(false);
        // In a match room HuaSprite is left untouched; otherwise its depth is set and it is
        // hidden.
        if (BRIDEMEX.GameMain.instance != null && BRIDEMEX.GameMain.instance.Room != null && BRIDEMEX.GameMain.instance.Room.isMatchRoom)
        {

        }
        else if (HuaSprite != null)
        {
            HuaSprite.depth = depth + 3;
            if (IsHua(card))
            {
                HuaSprite.gameObject.SetActive(false);
            }
            else
            {
                HuaSprite.gameObject.SetActive(false);
            }
        }
        // InitItem can run before Start has found these children, so any that are still null are
        // looked up here.
        if (TpyeNum == null)
            TpyeNum = GameUtility.FindDeepChild<UISprite>(this.gameObject, "NumSprite");
        TpyeNum.spriteName = SpriteName;
        TpyeNum.depth = depth + 1;
        if (Bg == null)
            Bg = GameUtility.FindDeepChild<UISprite>(this.gameObject, "BgSprite");
        Bg.depth = depth;
        if (SelectAni != null)
        {
            SelectAni.gameObject.SetActive(false);
            SelectAni.depth = depth + 3;
        }

        if (Bgting == null)
            Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
        if (Bgting != null)
            Bgting.depth = depth + 2;
        // Jin markers and the yaoting refresh apply only to the local player's hand tiles.
        if (CardType == 1)
        {

            if (yaoting!=null)
            {
                yaoting.SetActive(false);
            }
            var JinPaiCard = BRIDEMEX.GameMain.instance.JinPaicard;
            // When the room setting isHZ is 1, the marker shows for ZHONG tiles and for the tile
            // equal to MessageManager's jinpaiCar. Otherwise the tile is compared with GameMain's
            // JinPaicard.
            if (User.Local.LocalUserSHRoom.hsRoomSetting.isHZ == 1)
            {
                if (JinPaiIcon == null)
                    JinPaiIcon = GameUtility.FindDeepChild<UISprite>(this.gameObject, "JinSprite");
                if (JinPaiIcon != null)
                    JinPaiIcon.gameObject.SetActive(false);


                //是否是红中
                if (IsHongZhong(this.card))
                {
                    if (JinPaiIcon != null)
                    {
                        JinPaiIcon.gameObject.SetActive(true);
                        JinPaiIcon.depth = depth + 3;
                    }
                }
                //是否是金牌变化牌
                if (isjinpaihun(this.card))
                {
                    if (JinPaiIcon != null)
                    {
                        JinPaiIcon.gameObject.SetActive(true);
                        JinPaiIcon.depth = depth + 3;
                    }
                }
            }
            else
                if (JinPaiCard != null)
                {
                    //是否是金牌
                    if (JinPaiCard.type == card.type && JinPaiCard.index == card.index)
                    {
                        if (JinPaiIcon == null)
                            JinPaiIcon = GameUtility.FindDeepChild<UISprite>(this.gameObject, "JinSprite");
                        if (JinPaiIcon != null)
                        {
                            JinPaiIcon.gameObject.SetActive(true);
                            JinPaiIcon.depth = depth + 3;
                        }
                    }
                    //是否能有金补任
                    else if (JinPaiCard.type == card.type && (card.type == Common.CardType.HeiHua || card.type == Common.CardType.HongHUa))
                    {
                        if (JinPaiIcon == null)
                            JinPaiIcon = GameUtility.FindDeepChild<UISprite>(this.gameObject, "JinSprite");
                        JinPaiIcon.gameObject.SetActive(true);
                        JinPaiIcon.depth = depth + 3;

                    }
                    else
                    {
                        if (JinPaiIcon == null)
                            JinPaiIcon = GameUtility.FindDeepChild<UISprite>(this.gameObject, "JinSprite");
                        if (JinPaiIcon != null)
                        {
                            if (JinPaiIcon.gameObject.activeSelf)
                            {
                                JinPaiIcon.gameObject.SetActive(false);
                            }
                        }
                    }
                }
            int BottomDIR = BRIDEMEX.DIR_LTBR.Bottom1;
            // The yaoting markers are refreshed only while it is the local seat's turn.
            if (BottomDIR == BRIDEMEX.GameMain.instance.Room.curwhosTurn)
            {
                xianyoating();
            }
        }
        // A type of -1 or the "IsBack" argument draws the tile face down. The default Direction of
        // -1 matches no case, so Bg keeps its current sprite. Directions 1 and 3 share one sprite,
        // 2 and 4 share another, and 10 exists only for backs.
        if (this.card.type == -1 || IsBack.Equals("IsBack"))
        {
            TpyeNum.spriteName = "";
            switch (Direction)
            {
                case 1:
                    Bg.spriteName = "碰牌牌背";
                    break;
                case 2:
                    Bg.spriteName = "左右碰牌牌背";
                    break;
                case 3:
                    Bg.spriteName = "碰牌牌背";
                    break;
                case 4:
                    Bg.spriteName = "左右碰牌牌背";
                    break;
                case 10:
                    Bg.spriteName = "对家牌背";
                    break;
            }
        }
        else
        {
            switch (Direction)
            {
                case 1:
                    Bg.spriteName = "碰牌正面";
                    break;
                case 2:
                    Bg.spriteName = "左右出牌牌面";
                    break;
                case 3:
                    Bg.spriteName = "碰牌正面";
                    break;
                case 4:
                    Bg.spriteName = "左右出牌牌面";
                    break;
            }
        }
    }

    /// <summary>
    /// Hides the yaoting marker if there is one.
    /// </summary>
    public void setflase()
    {
        if (yaoting != null)
        {
            yaoting.SetActive(false);
        }

    }

    /// <summary>
    /// 是否是金牌
    /// </summary>
    /// <param name="card1"></param>
    /// <returns></returns>
    private bool isjinpaihun(Common.Card card1 = null)
    {
        // Matches this card against MessageManager's jinpaiCar by type and index.
        if (card1.type == MessageManager.Instance.jinpaiCar.type && card1.index == MessageManager.Instance.jinpaiCar.index)
            return true;
        return false;
    }
    /// <summary>
    /// 是否是红中
    /// </summary>
    /// <param name="card1"></param>
    /// <returns></returns>
    public static bool IsHongZhong(Common.Card card1 = null)
    {
        // Returns true only for the ZHONG type.
        if (card1.type == Common.CardType.ZHONG)
            return true;
        return false;
    }
    /// <summary>
    /// 听牌阻塞掉
    /// </summary>
    public void CloseAll()
    {
        // Blocks the tile: drag is disabled and the overlay shown, which the click handler treats
        // as locked.
        SetDrog(false);
        if (Bgting == null)
            Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
        Bgting.gameObject.SetActive(true);
    }
    /// <summary>
    /// 取消阻塞
    /// </summary>
    public void openAll()
    {
        // Reverses CloseAll: enables drag and hides the overlay.
        SetDrog(true);
        if (Bgting == null)
            Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
        Bgting.gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置金牌样式
    /// </summary>
    public void ShowJinpai()
    {
        // Only sets CardType to 1, which makes the click, drag and InitItem code treat the tile as
        // a hand tile.
        CardType = 1;
    }

    /// <summary>
    /// 活牌展示
    /// </summary>
    public void SetLuckCardBg()
    {
        if (Bgting == null)
            Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
        // The overlay is hidden only for index 5 and shown for every other index.
        if (card.index == 5)
        {
            Bgting.gameObject.SetActive(false);
        }
        else
        {
            Bgting.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 设置动画标识
    /// </summary>
    /// <param name="AniIndex"></param>
    public void initCardAniIndex(int AniIndex)
    {
        // Stores the index used to stagger the deal animation.
        CardAniIndex = AniIndex;
    }

    /// <summary>
    /// Type：1自己手牌2碰杠的牌
    /// GangNum：杠显示
    /// </summary>
    public void InitShouPai(int Type, bool IsTing = false, int GangNum = 0, Common.Card card = null)
    {
        // TargetVector is taken from the current position, so the tile must already be placed when
        // this runs.
        if (card != null)
            this.card = card;
        CardType = Type;
        //自己的牌
        if (CardType == 1)
        {
            SetDrog(false);
            // Dragging is enabled only when curwhosTurn equals the local player's tableIndex.
            if (BRIDEMEX.GameMain.instance.Room.curwhosTurn == BRIDEMEX.GameMain.instance.Room.GetSelfPlayer().tableIndex)
            {
                SetDrog(true);
            }
            TargetVector = transform.localPosition;
            if (Bgting != null)
            {
                if (Bgting.gameObject.activeSelf)
                {
                    Bgting.gameObject.SetActive(false);
                }
            }

            // Each non-matching entry blocks the tile, and a match unblocks it and ends the loop.
            // With the list [A, B] and the card B, the first pass blocks and the second unblocks.
            // An empty list leaves the overlay hidden and drag as the turn check set it.
            if (IsTing)//这张牌是听牌的
            {
                if (Bgting == null)
                    Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
                if (MessageManager.Instance.XianShiTingPasiList!=null)
                {
                    var Count = MessageManager.Instance.XianShiTingPasiList.Count;
                    TingPaiXianShi hs = null;
                    for (int i = 0; i < Count; i++)
                    {
                        hs = MessageManager.Instance.XianShiTingPasiList[i];
                        if (hs != null)
                        {
                            if (CheckSameAs(this.card, hs.TingPaiCard))
                            {
                                Bgting.gameObject.SetActive(false);
                                SetDrog(true);
                                break;
                            }
                            else
                            {
                                Bgting.gameObject.SetActive(true);
                                SetDrog(false);
                            }
                        }
                    }
                }
            }
            else if (BRIDEMEX.GameMain.instance.IsClickTing)//有这张牌但是不是听的牌-当如果客户端点击了听牌阻塞没有的这张牌
            {
                if (Bgting == null)
                    Bgting = GameUtility.FindDeepChild<UISprite>(this.gameObject, "Bgting");
                Bgting.gameObject.SetActive(true);
                SetDrog(false);
                if (MessageManager.Instance.XianShiTingPasiList!=null)
                {
                    var Count = MessageManager.Instance.XianShiTingPasiList.Count;
                    TingPaiXianShi hs = null;
                    for (int i = 0; i < Count; i++)
                    {
                        hs = MessageManager.Instance.XianShiTingPasiList[i];
                        if (CheckSameAs(this.card,hs.TingPaiCard))
                        {
                            Bgting.gameObject.SetActive(false);
                            SetDrog(true);
                            break;
                        }
                        else
                        {
                            Bgting.gameObject.SetActive(true);
                            SetDrog(false);
                        }
                    }
                }
            }
        }
        else if (CardType == 2 && GangNum > 1)
        {
            if (Label == null)
                Label = GameUtility.FindDeepChild<UILabel>(this.gameObject, "Label");
            Label.gameObject.SetActive(true);
            Label.text = "X" + GangNum;
        }
    }

    /// <summary>
    /// 是相同的牌
    /// </summary>
    /// <param name="my"></param>
    /// <param name="Target"></param>
    /// <returns></returns>
    public static bool CheckSameAs(Common.Card my, Common.Card Target)
    {
        //检查类型
        bool Is = false;
        // Equality is type plus index. A null argument throws a NullReferenceException.
        if (my.type == Target.type && my.index == Target.index)
        {
            Is = true;
        }
        return Is;
    }

    public void SetDrog(bool IsDrog)
    {
        // The drag component is fetched again on every call, and the IsDrog flag is stored even
        // when no component exists.
        udi = this.gameObject.GetComponent<UIDragDropItem>();
        if (udi != null)
            udi.enabled = IsDrog;
        this.IsDrog = IsDrog;
    }

    /// <summary>
    /// 摸牌
    /// </summary>
    public void OnFinished()
    {
        // Records where the tween ended so later snap-backs return here.
        TargetVector = transform.localPosition;
        tweenPosition.enabled = false;
    }
    /// <summary>
    /// 第二轮
    /// </summary>
    public void OnFinished1()
    {
        TargetVector = transform.localPosition;
        tweenPosition.enabled = false;
        // Besides recording the position, tells UpdateCard that a deal animation has completed.
        BRIDEMEX.UpdateCard.instance.IsALreadyDoAni = true;
    }
    /// <summary>
    /// 第三轮回归
    /// </summary>
    public void OnFinished2()
    {
        TargetVector = transform.localPosition;
        tweenPosition.enabled = false;
        BRIDEMEX.UpdateCard.instance.IsALreadyDoAni = true;
    }

    internal static bool IsHua(Common.Card card)
    {
        bool ret = false;

        // True for DONG, ZHONG, FA and BAI. XI, NAN and BEI are not included.
        ret = card.type == Common.CardType.DONG ||
                card.type == Common.CardType.ZHONG ||
                card.type == Common.CardType.FA ||
                card.type == Common.CardType.BAI;
        return ret;
    }
}
