/*
 * A Unity component that shows one mahjong tile. InitItem stores the Card, builds a sprite name
 * from its type and index, and puts that name on the number sprite, drawn one depth above the
 * background sprite. The "NumSprite" and "BgSprite" children are found by name when their fields
 * are unset, so InitItem works before Start has run. When a label is attached, the card's LastNum
 * text is shown too.
 */
using UnityEngine;
using Common;

public class CardItem_Fuzhu : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every instance of this component.
    /// </summary>
    public static Card SameCard;
    public Card card;

    public UISprite Bg;
    public UISprite TpyeNum;
    public bool IsShowHandOut = false;
    public int CardType;
    public UILabel LastNumLabel;

    #region 玩家手里的牌，需要的数据
    private CardItem w1;
    #endregion
    private GameObject g;

    public void HandOutCard()
    {
    }

    void Start()
    {
        Bg = TinyFrameWork.GameUtility.FindDeepChild<UISprite>(this.gameObject, "BgSprite");
    }
    /// <summary>
    /// depth sets the background layer, and the face is drawn at depth + 1.
    /// </summary>
    public void InitItem(Card card, int depth = 0)
    {
        // If the card type matches no branch below, numStr stays empty and is assigned to the
        // sprite as is.
        string numStr = string.Empty;

        this.card = card;
        // Suited tiles append their index: TIAO with index 3 gives "tiao_3". Winds and dragons use
        // fixed names and ignore the index.
        if (card.type == Common.CardType.TIAO)
        {
            numStr = "tiao_" + card.index;
        }
        else if (card.type == Common.CardType.WAN)
        {
            numStr = "w_" + card.index;
        }
        else if (card.type == Common.CardType.BING)
        {
            numStr = "tong_" + card.index;
        }
        else if (card.type == Common.CardType.DONG)
        {
            numStr = "dong";
        }
        else if (card.type == Common.CardType.XI)
        {
            numStr = "xi";
        }
        else if (card.type == Common.CardType.NAN)
        {
            numStr = "nan";
        }
        else if (card.type == Common.CardType.BEI)
        {
            numStr = "bei";
        }
        else if (card.type == Common.CardType.FA)
        {
            numStr = "fa";
        }
        else if (card.type == Common.CardType.BAI)
        {
            numStr = "bai";
        }
        else if (card.type == Common.CardType.ZHONG)
        {
            numStr = "zhong";
        }
        if (LastNumLabel != null)
        {
            LastNumLabel.gameObject.SetActive(true);
            LastNumLabel.text = card.LastNum;
        }

        // A freshly instantiated object may not have run Start yet, so the child sprites are
        // resolved here when needed.
        if (TpyeNum == null)
        {
            TpyeNum = TinyFrameWork.GameUtility.FindDeepChild<UISprite>(this.gameObject, "NumSprite");
        }
        TpyeNum.spriteName = numStr;
        // Example: depth 5 puts the background at 5 and the face at 6, so the face renders on top.
        TpyeNum.depth = depth + 1;
        if (Bg == null)
        {
            Bg = TinyFrameWork.GameUtility.FindDeepChild<UISprite>(this.gameObject, "BgSprite");
        }
        Bg.depth = depth;
    }

    public void InitShouPai(int num)
    {
    }
}
