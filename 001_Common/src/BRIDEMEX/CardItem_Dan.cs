/*
 * Renders one mahjong tile from a Common.Card: InitItem picks the face sprite from the card's type
 * and index, picks a background by whether the tile is face down and by seat direction, and stacks
 * the child sprites by depth. When CardType is 1, it also shows or hides a marker icon by
 * comparing the card with GameMain.instance.JinPaicard. InitShouPai sets CardType and DanID, so it
 * must run before InitItem for the marker check to apply. Clicking the tile sends a GangK request
 * carrying DanID.
 */
using System;
using UnityEngine;
using Common;
using TinyFrameWork;
using BRIDEMEX;
using LitJson;
namespace BRIDEMEX
{
    public class CardItem_Dan : MonoBehaviour
    {
        public int DanID = -1;
        public UISprite Bg;
        public UISprite TpyeNum;
        public UISprite Bgting;
        public UISprite JinPaiIcon;
        public Common.Card card;
        public static bool IsSendOK = true;
        public Common.Bing Bing;

        public bool IsSelect;

        public bool IsShowHandOut;

        public int CardType;
        //当前牌属于哪种牌
        //0牌堆
        //1手牌
        //2碰牌
        //3杠

        //是否拖拽
        public bool IsDrog;
        private CardItem w1;
        public void Awake()
        {

        }

        private void Start()
        {
            // Child sprites are found by name here. InitItem repeats each lookup when the field is
            // still null, because it may be called right after instantiation, before Unity has run
            // Start.
            Bg = GameUtility.FindDeepChild<UISprite>(gameObject, "BgSprite");
            // The lambda reads DanID when the click happens, not when the handler is registered. A
            // later InitShouPai call therefore changes what gets sent.
            UIEventListener.Get(gameObject).onClick = (go) =>
              {
                  Debuger.Log("CardItem_Dan.sendGank");

                  GameMain.instance.SendStateToSer(DoSkillType.GangK, DanID);
              };
            TpyeNum = GameUtility.FindDeepChild<UISprite>(gameObject, "NumSprite");
        }
        private GameObject g;

        private void Update()
        {
        }

        public void InitItem(Common.Card card, int depth = 0, int Direction = -1)
        {
            IsSelect = false;
            this.card = card;

            IsShowHandOut = false;

            // Any type not listed below, including -1, leaves s empty, so the face sprite is
            // cleared.
            String s = string.Empty;
            if (card.type == Common.CardType.TIAO)
            {
                // For example, a TIAO card with index 3 gives the sprite name "tiao_3".
                s = "tiao_" + card.index;
            }
            else if (card.type == Common.CardType.WAN)
            {
                s = "w_" + card.index;
            }
            else if (card.type == Common.CardType.BING)
            {
                s = "tong_" + card.index;
            }
            else if (card.type == Common.CardType.DONG)
            {
                s = "dong";
            }
            else if (card.type == Common.CardType.XI)
            {
                s = "xi";
            }
            else if (card.type == Common.CardType.NAN)
            {
                s = "nan";
            }
            else if (card.type == Common.CardType.FA)
            {
                s = "fa";
            }
            else if (card.type == Common.CardType.BAI)
            {
                s = "bai";
            }
            else if (card.type == Common.CardType.ZHONG)
            {
                s = "zhong";
            }
            else if (card.type == Common.CardType.BEI)
            {
                s = "bei";
            }
            if (TpyeNum == null)
            {
                TpyeNum = GameUtility.FindDeepChild<UISprite>(gameObject, "NumSprite");
            }
            TpyeNum.spriteName = s;
            // The layering order is: background at depth, face at depth+1, Bgting at depth+2, and
            // the marker at depth+3 (or depth+2 in the same-type branch). With depth 10, the face
            // is drawn at 11.
            TpyeNum.depth = depth + 1;
            if (Bg == null)
            {
                Bg = GameUtility.FindDeepChild<UISprite>(gameObject, "BgSprite");
            }
            Bg.depth = depth;

            if (Bgting == null)
            {
                Bgting = GameUtility.FindDeepChild<UISprite>(gameObject, "Bgting");
            }
            // Bgting is optional. If no child has that name, its depth is simply not set.
            if (Bgting != null)
            {
                Bgting.depth = depth + 2;
            }

            // A type of -1 marks a face-down tile. Left and Right share one back sprite, and Top
            // and Buttom share another. Any other Direction value, including the default -1,
            // leaves Bg.spriteName unchanged.
            if (this.card.type == -1)
            {
                TpyeNum.spriteName = string.Empty;
                switch (Direction)
                {
                    case (int)DirectionPos.Left:
                        Bg.spriteName = "dipai_09";
                        break;
                    case (int)DirectionPos.Top:
                        Bg.spriteName = "paidimian_17";
                        break;
                    case (int)DirectionPos.Right:
                        Bg.spriteName = "dipai_09";
                        break;
                    case (int)DirectionPos.Buttom:
                        Bg.spriteName = "paidimian_17";
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Face-up tiles use the same direction pairing but with different background
                // sprites.
                switch (Direction)
                {
                    case (int)DirectionPos.Left:
                        Bg.spriteName = "dipai_17";
                        break;
                    case (int)DirectionPos.Top:
                        Bg.spriteName = "paidimian_14";
                        break;
                    case (int)DirectionPos.Right:
                        Bg.spriteName = "dipai_17";
                        break;
                    case (int)DirectionPos.Buttom:
                        Bg.spriteName = "paidimian_14";
                        break;
                    default:
                        break;
                }
            }


            // The marker is only evaluated for CardType 1. For other types the icon keeps whatever
            // active state it already had.
            if (CardType == 1)
            {
                var re = GameMain.instance.JinPaicard;

                if (re != null)
                {
                    // The marker is shown when both type and index match the JinPaicard.
                    if (re.type == card.type && re.index == card.index)
                    {
                        if (JinPaiIcon == null)
                        {
                            JinPaiIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "JinSprite");
                        }
                        JinPaiIcon.gameObject.SetActive(true);
                        JinPaiIcon.depth = depth + 3;
                    }
                    else
                    {
                        // If only the type matches, the marker is shown when JinPaicard's type is
                        // HeiHua or this card's type is HongHUa. The method then returns early,
                        // skipping the hide step below.
                        if (re.type == card.type)
                        {
                            if (re.type == Common.CardType.HeiHua || card.type == Common.CardType.HongHUa)
                            {
                                if (JinPaiIcon == null)
                                {
                                    JinPaiIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "JinSprite");
                                }
                                JinPaiIcon.gameObject.SetActive(true);
                                JinPaiIcon.depth = depth + 2;
                                return;
                            }
                        }


                        // Every other case reached here hides the marker. The activeSelf check
                        // avoids redundant SetActive calls.
                        if (JinPaiIcon == null)
                        {
                            JinPaiIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "JinSprite");
                        }
                        if (JinPaiIcon.gameObject.activeSelf)
                        {
                            JinPaiIcon.gameObject.SetActive(false);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// DanID receives the same value as CardType, so the click handler sends the tile's type
        /// code. The IsTing parameter is not read.
        /// </summary>
        public void InitShouPai(int Type, bool IsTing = false)
        {
            CardType = Type;
            DanID = Type;
        }

        /// <summary>
        /// Two cards count as the same when both type and index are equal. A card is not compared
        /// against JinPaicard or any other state here.
        /// </summary>
        public bool CheckSameAs(Common.Card my, Common.Card Target)
        {
            bool temp = false;
            if (my.type == Target.type && my.index == Target.index)
            {
                temp = true;
            }
            return temp;
        }


    }
}
