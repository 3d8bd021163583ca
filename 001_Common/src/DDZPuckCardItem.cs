/*
 * Displays and drives one playing card on an NGUI table, with a face or back look, a raised
 * selected state and a deal animation. InitCard fills the sprites from a PuckCard by choosing
 * sprite names and depths, and it also records the card's current local position as its rest
 * position, TargetVector. Clicks toggle the card between that rest position and a raised offset,
 * and only while the room state allows selection. StartTweenPositionAni slides the card from a
 * fixed start point to a seat-based target, and OnFinished then stores the landing spot as the new
 * rest position, so selection after dealing is measured from where the card landed.
 */
using Common;
using System.Linq;
using UnityEngine;
using TinyFrameWork;

public class DDZPuckCardItem : MonoBehaviour
{
    /// <summary>
    /// Slide-selection frame: InitCard shows it according to isHuaDongSelect for face-up cards, and
    /// GravityCard hides it.
    /// </summary>
    public UISprite SpriteHuaDongSelect;

    /// <summary>
    /// Mask sprite: while IsshowZhezhao is true, DoClickPuck returns at once, so a masked card
    /// cannot be raised or lowered.
    /// </summary>
    public UISprite Spritezhezhao;
    //背景
    public UISprite Bg;
    //颜色
    public UISprite YansedSprite;
    //颜色
    public UISprite YansexSprite1;
    //数字
    public UISprite NumSprite;
    //王
    public UISprite SpriteWang;
    
    //王字
    public UISprite SpriteWangZi;

    /// <summary>
    /// If not assigned, InitCard looks this up by child name and hides it right after the first
    /// lookup; InitCardisDiZhu switches it on or off later.
    /// </summary>
    public UISprite SpriteDiZhu;
    /// <summary>
    /// InitCard assigns this only for a non-null card whose type is not -1, so drawing the card
    /// back leaves the previous value in place.
    /// </summary>
    public PuckCard puckCard;
    /// <summary>
    /// Fetched from this same GameObject each time RightToLeft runs.
    /// </summary>
    private TweenPosition LiWuDongHuaTweenPosition;

    public TweenPosition tweenPosition;
    /// <summary>
    /// Deal destination that StartTweenPositionAni computes from the seat and the card's position
    /// in the hand.
    /// </summary>
    public Vector3 TarVec;
    /// <summary>
    /// Rest position: lowering puts the card exactly here and raising puts it at this plus
    /// TransformUp; InitCard and OnFinished both reset it from the current localPosition.
    /// </summary>
    public Vector3 TargetVector;

    public bool IsSelect;//状态是否已经被选中
    public bool IsCanSelect;//是否可以选择
    public bool IsHuaDongSelect;//是否显示滑动选中框
    public bool IsshowZhezhao;//是否显示遮罩
    public Vector3 FromPosition1 = new Vector3(213, 48, 0);
    public float AniTimes1 = 1;
    /// <summary>
    /// Indexed by TableIndex, so seats run 0 to 5 and any other index throws; seat 0 uses the wider
    /// DisMy spacing below.
    /// </summary>
    Vector3[] TarGetPositionZJH = new Vector3[6] { new Vector3(-245, -406, 0), new Vector3(-666, 47, 0), new Vector3(-232, 288, 0), new Vector3(191,285,0), new Vector3(500, 47, 0), new Vector3(-315, -300, 0) };
    Vector3[] TarGetPositionNN = new Vector3[6] { new Vector3(-380, -406, 0), new Vector3(-666, 47, 0), new Vector3(-232, 288, 0), new Vector3(191,285,0), new Vector3(385, 47, 0), new Vector3(-315, -300, 0) };
    /// <summary>
    /// Per-card step along x, multiplied by CardIndex: for炸金花 seat 0, card 2 lands at (-245,-406,0)
    /// + 2*(200,0,0) = (155,-406,0), and other seats step by 65.
    /// </summary>
    Vector3 DisXZJH = new Vector3(65, 0, 0);
    Vector3 DisMyXZJH = new Vector3(200, 0, 0);
    Vector3 DisXNN = new Vector3(65, 0, 0);
    Vector3 DisMyXNN = new Vector3(200,0,0);
    /// <summary>
    /// Lift applied when a card is selected, e.g. a rest position of (0,-300,0) becomes (0,-260,0).
    /// </summary>
    public Vector3 TransformUp = new Vector3(0, 40f, 0);
    // Use this for initialization
    void Start()
    {
        
        UIEventListener.Get(gameObject).onClick = (go) =>
        {
            DoClickPuck();
        };
        // Press events are received, but release (state false) does nothing, so only onClick
        // changes the selection.
        UIEventListener.Get(gameObject).onPress = onPressPuck;

    }

    /// <summary>
    /// 手机上划点击
    /// </summary>
    /// <param name="go"></param>
    /// <param name="state"></param>
    private void onPressPuck(GameObject go, bool state)
    {
        if (!state)
        {
        }
        
    }

    /// <summary>
    /// Public way into the same click toggle, with all the same guards.
    /// </summary>
    public void dianqi()
    {
        DoClickPuck();
    }

    //PC上的
    private void DoClickPuck()
    {
        if (IsshowZhezhao)
        {
            return;
        }
        // Selection needs a started game, isQiang false, IsCanSelect set by InitCard, and a real
        // face card, so backs (type -1) never move.
        if (User.Local.LocalUserSHRoom.isStartGame==true && User.Local.LocalUserSHRoom.isQiang==false && IsCanSelect && puckCard != null&&puckCard.type!=-1)
        {
            if (IsSelect == true)
            {
                // Lowering snaps straight to the rest position with no tween.
                transform.localPosition = TargetVector;
                IsSelect = false;

            }
            else
            {
                transform.localPosition = TargetVector + TransformUp;
                IsSelect = true;
            }
        }
    }
    /// <summary>
    /// 掉落牌
    /// </summary>
    public void GravityCard()
    {
        // Does nothing for an unselected card, so the slide frame stays as it is in that case.
        if (!IsSelect)
        {
            return;
        }
        transform.localPosition = TargetVector;
        IsSelect = false;
        if (SpriteHuaDongSelect != null)
        {
            SpriteHuaDongSelect.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 开启发牌
    /// </summary>
    /// <param name="TableIndex"></param>
    /// <param name="CardIndex"></param>
    public void StartTweenPositionAni( int TableIndex,int CardIndex)
    {
        
        // When roomType matches neither mode, neither the start position nor TarVec is changed, so
        // the tween runs from wherever the card is now to the last stored TarVec.
        if (User.Local.LocalUserSHRoom.roomType==(int)玩法.炸金花)
        {
            transform.localPosition = FromPosition1;
            if (TableIndex==0)
            {
                TarVec = TarGetPositionZJH[TableIndex] + CardIndex * DisMyXZJH;
            }
            else
            {
                TarVec = TarGetPositionZJH[TableIndex] + CardIndex * DisXZJH;
            }
           
        }
        else if (User.Local.LocalUserSHRoom.roomType == (int)玩法.牛牛)
        {
            transform.localPosition = FromPosition1;
            if (TableIndex == 0)
            {
                TarVec = TarGetPositionNN[TableIndex] + CardIndex * DisMyXNN;
            }
            else
            {
                TarVec = TarGetPositionNN[TableIndex] + CardIndex * DisXNN;
            }
        }
        // The tween is restarted from its beginning each deal, so the card plays one pass from the
        // start point to TarVec over AniTimes1 seconds.
        tweenPosition.enabled = true;
        tweenPosition.duration = AniTimes1;
        tweenPosition.from = transform.localPosition;
        tweenPosition.to = TarVec;
        tweenPosition.style = UITweener.Style.Once;
        tweenPosition.gameObject.SetActive(true);
        tweenPosition.ResetToBeginning();
        // OnFinished is what turns the landing point into TargetVector; without it, clicks would
        // snap the card back to its pre-deal position.
        EventDelegate.Add(tweenPosition.onFinished, OnFinished);
        
    }
    /// <summary>
    /// 开始动画时是否是地主
    /// 默认不是
    /// </summary>
    /// <param name="isDiZhu"></param>
    public void InitCardisDiZhu(bool isDiZhu=false)
    {
        if (SpriteDiZhu != null)
        {
            SpriteDiZhu.gameObject.SetActive(isDiZhu);
        }
    }

    /// <summary>
    /// 地主牌从右到左
    /// </summary>
    public void RightToLeft(Vector3 vector3)
    {
        // Flies in from x = 1100 to the given point in 0.1 s; TargetVector is not updated here.
        LiWuDongHuaTweenPosition = gameObject.transform.GetComponent<TweenPosition>();
        LiWuDongHuaTweenPosition.to = vector3;
        LiWuDongHuaTweenPosition.from = new Vector3(1100f, 0f, 0f);
        LiWuDongHuaTweenPosition.duration = 0.1f;
        LiWuDongHuaTweenPosition.enabled = true;
        LiWuDongHuaTweenPosition.ResetToBeginning();
    }


    /// <summary>
    /// Depth is the base NGUI draw order; the card's layers sit above it at fixed offsets so that
    /// overlapping cards in a hand stack properly.
    /// </summary>
    public void InitCard(PuckCard puckCard, int Depth = 5, bool isshowZhezhao=false,bool isTiShi=false,bool isCanSelect=false,bool isHuaDongSelect=false)
    {
        IsHuaDongSelect = isHuaDongSelect;
        IsCanSelect = isCanSelect;
        // GravityCard runs after this capture, so if the card was selected it stays at the
        // position just read and only IsSelect and the slide frame are cleared.
        TargetVector = transform.localPosition;
        GravityCard();
        IsshowZhezhao =isshowZhezhao;
        // Children are found by name only when the field is unassigned; later calls reuse the
        // found sprites.
        if (Bg == null)
        {
            Bg = GameUtility.FindDeepChild<UISprite>(gameObject, "bgSprite");
        }
        if (YansedSprite == null)
        {
            YansedSprite =GameUtility.FindDeepChild<UISprite>(gameObject, "YansedSprite");
        }
        if (YansexSprite1 == null)
        {
            YansexSprite1 = GameUtility.FindDeepChild<UISprite>(gameObject, "YansexSprite");
        }
        if (SpriteDiZhu == null)
        {
            SpriteDiZhu = GameUtility.FindDeepChild<UISprite>(gameObject, "SpriteDiZhu");
            if (SpriteDiZhu != null)
            {
                SpriteDiZhu.gameObject.SetActive(false);
            }
        }
        if (NumSprite == null)
        {
            NumSprite = GameUtility.FindDeepChild<UISprite>(gameObject, "NumSprite");
        }
        // A null card or type -1 draws the back; anything else draws the face.
        if (puckCard != null&&puckCard.type!=-1)
        {
            SetWangShow(false);
            YansedSprite.gameObject.SetActive(true);
            YansexSprite1.gameObject.SetActive(true);
            NumSprite.gameObject.SetActive(true);
            this.puckCard = puckCard;
            // Layer order with Depth 5: background 7, suit, number and joker sprites 8, mask,
            // slide frame and SpriteDiZhu 9.
            Bg.depth = Depth + 2;
            Bg.spriteName = "牌面";
            
            if (Spritezhezhao != null)
            {
                Spritezhezhao.gameObject.SetActive(isshowZhezhao);
                Spritezhezhao.depth = Depth + 4;
            }
            if (SpriteHuaDongSelect != null)
            {
                SpriteHuaDongSelect.gameObject.SetActive(isHuaDongSelect);
                SpriteHuaDongSelect.depth = Depth + 4;
            }
            if (isTiShi)
            {
                // GravityCard above has just lowered the card, so this toggle raises it, provided
                // DoClickPuck's room and mask checks pass.
                DoClickPuck();
            }
            SpriteWang.depth = Depth + 3;
            SpriteWangZi.depth = Depth + 3;
            YansedSprite.depth = Depth + 3;
            YansexSprite1.depth = Depth + 3;
            if (SpriteDiZhu != null)
            {
                SpriteDiZhu.depth = Depth + 4;
            }
            NumSprite.depth = Depth + 3;
            // HEI and MEIHUA pass oneColor and HONG and FANG pass twoColor, which decides whether
            // InitCardNum uses the plain or the "-H" number sprites.
            if (puckCard.type== CardType.HEI)
            {
                YansedSprite.spriteName = "黑桃大";
                YansexSprite1.spriteName = "黑桃大";
                InitCardNum((int)ColorEnum.oneColor, (int)puckCard.index);
            }
            else if (puckCard.type == CardType.HONG)
            {
                YansedSprite.spriteName = "红桃大";
                YansexSprite1.spriteName = "红桃大";
                InitCardNum((int)ColorEnum.twoColor, (int)puckCard.index);
            }
            else if (puckCard.type == CardType.MEIHUA)
            {
                YansedSprite.spriteName = "梅花大";
                YansexSprite1.spriteName = "梅花大";
                InitCardNum((int)ColorEnum.oneColor, (int)puckCard.index);
            }
            else if (puckCard.type == CardType.FANG)
            {
                YansedSprite.spriteName = "方片大";
                YansexSprite1.spriteName = "方片大";
                InitCardNum((int)ColorEnum.twoColor, (int)puckCard.index);
            }
            else if (puckCard.type == CardType.WANG)
            {
                // Joker cards hide the suit and number sprites and show only the two joker
                // sprites.
                YansedSprite.gameObject.SetActive(false);
                YansexSprite1.gameObject.SetActive(false);
                NumSprite.gameObject.SetActive(false);
                SetWangShow(true);
                // Index 0 gets the 小王 sprites and any other index gets 大王.
                if (puckCard.index == 0)
                {
                    SpriteWang.spriteName = "小王";
                    SpriteWangZi.spriteName = "14";
                }
                else
                {
                    SpriteWang.spriteName = "大王";
                    SpriteWangZi.spriteName = "15";
                }
            }
        }
        else
        {
            // Back face: every face sprite is hidden and only the background is redrawn with the
            // back sprite.
            SetWangShow(false);
            if (Spritezhezhao!=null)
            {
                Spritezhezhao.gameObject.SetActive(false);
            }
           
            YansedSprite.gameObject.SetActive(false);
            YansexSprite1.gameObject.SetActive(false);
            NumSprite.gameObject.SetActive(false);
            Bg.depth = Depth + 2;
            Bg.spriteName = "牌背";

        }


        
    }
    public void SetWangShow(bool isShow)
    {
        if (SpriteWang != null)
        {
            SpriteWang.gameObject.SetActive(isShow);
        }
        if (SpriteWangZi != null)
        {
            SpriteWangZi.gameObject.SetActive(isShow);
        }
    }
    /// <summary>
    /// The oneColor value selects plain number sprites, and any other Color value selects the "-H"
    /// set. J, Q and K map to 11, 12 and 13. NUMA and NUMA_1 both map to 1, and NUM2 and NUM2_1
    /// both map to 2. A Num matching none of these leaves the previous sprite name.
    /// </summary>
    public void InitCardNum(int Color, int Num)
    {
        //黑色
        if (Color == (int)ColorEnum.oneColor)
        {
            if (Num == CardType.NUM2)
            {
                NumSprite.spriteName = "2";
            }
            else if (Num == CardType.NUM3)
            {
                NumSprite.spriteName = "3";
            }
            else if (Num == CardType.NUM4)
            {
                NumSprite.spriteName = "4";
            }
            else if (Num == CardType.NUM5)
            {
                NumSprite.spriteName = "5";
            }
            else if (Num == CardType.NUM6)
            {
                NumSprite.spriteName = "6";
            }
            else if (Num == CardType.NUM7)
            {
                NumSprite.spriteName = "7";
            }
            else if (Num == CardType.NUM8)
            {
                NumSprite.spriteName = "8";
            }
            else if (Num == CardType.NUM9)
            {
                NumSprite.spriteName = "9";
            }
            else if (Num == CardType.NUM10)
            {
                NumSprite.spriteName = "10";
            }
            else if (Num == CardType.NUMJ)
            {
                NumSprite.spriteName = "11";
            }
            else if (Num == CardType.NUMQ)
            {
                NumSprite.spriteName = "12";
            }
            else if (Num == CardType.NUMK)
            {
                NumSprite.spriteName = "13";
            }
            else if (Num == CardType.NUMA)
            {
                NumSprite.spriteName = "1";
            }
            else if (Num == CardType.NUMA_1)
            {
                NumSprite.spriteName = "1";
            }
            else if (Num == CardType.NUM2_1)
            {
                NumSprite.spriteName = "2";
            }
        }
        else if (Num == CardType.NUM2)
        {
            NumSprite.spriteName = "2-H";
        }
        else if (Num == CardType.NUM3)
        {
            NumSprite.spriteName = "3-H";
        }
        else if (Num == CardType.NUM4)
        {
            NumSprite.spriteName = "4-H";
        }
        else if (Num == CardType.NUM5)
        {
            NumSprite.spriteName = "5-H";
        }
        else if (Num == CardType.NUM6)
        {
            NumSprite.spriteName = "6-H";
        }
        else if (Num == CardType.NUM7)
        {
            NumSprite.spriteName = "7-H";
        }
        else if (Num == CardType.NUM8)
        {
            NumSprite.spriteName = "8-H";
        }
        else if (Num == CardType.NUM9)
        {
            NumSprite.spriteName = "9-H";
        }
        else if (Num == CardType.NUM10)
        {
            NumSprite.spriteName = "10-H";
        }
        else if (Num == CardType.NUMJ)
        {
            NumSprite.spriteName = "11-H";
        }
        else if (Num == CardType.NUMQ)
        {
            NumSprite.spriteName = "12-H";
        }
        else if (Num == CardType.NUMK)
        {
            NumSprite.spriteName = "13-H";
        }
        else if (Num == CardType.NUMA)
        {
            NumSprite.spriteName = "1-H";
        }
        else if (Num == CardType.NUMA_1)
        {
            NumSprite.spriteName = "1-H";
        }
        else if (Num == CardType.NUM2_1)
        {
            NumSprite.spriteName = "2-H";
        }
    }
    /// <summary>
    /// Called when the deal tween ends: the landing spot becomes the rest position, and the tween
    /// is disabled so that later direct position changes are not overridden.
    /// </summary>
    public void OnFinished() 
    {
        TargetVector = transform.localPosition;
        tweenPosition.enabled = false;
    }
}
