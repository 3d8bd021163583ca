/*
 * Draws the local player's Dou Dizhu table: a fixed pool of 20 hand-card objects that InitData
 * builds once, three played-card pools that FillOutHand grows on demand, and three bottom-card
 * items. Every hand update goes through FillAreo0Card, which sorts the given list in place, drops
 * raised cards, lays the cards out in a centred row and sets each card's mask, hint and swipe
 * highlight. Objects are reused and only hidden when not needed. InitData must run before the hand
 * methods, which otherwise loop over an empty pool and show nothing.
 */
using UnityEngine;
using Common;
using System.Linq;
using System.Collections.Generic;

namespace BRIDEMEX
{
    /// <summary>
    /// 斗地主（捉马子）牌桌：本人手牌、三家出牌和底牌的显示
    /// </summary>
    public class DDZUpdateCard : MonoBehaviour
    {
        /// <summary>
        /// 本人手牌的父物体（GamePage/0areo/Hand，PlayCard 读取它的子物体）
        /// </summary>
        public Transform Areo0Hand;
        /// <summary>
        /// 本人出牌的父物体
        /// </summary>
        public Transform Areo0OutHand;
        /// <summary>
        /// 下家出牌的父物体
        /// </summary>
        public Transform Areo1OutHand;
        /// <summary>
        /// 上家出牌的父物体
        /// </summary>
        public Transform Areo2OutHand;
        /// <summary>
        /// The hand pool holds exactly the 20 objects built by InitData, while the three
        /// played-card pools only grow in FillOutHand and are never shrunk.
        /// </summary>
        public List<GameObject> Areo0Hand_Prefab = new List<GameObject>();
        public List<GameObject> Areo0OutHand_Prefab = new List<GameObject>();
        public List<GameObject> Areo1OutHand_Prefab = new List<GameObject>();
        public List<GameObject> Areo2OutHand_Prefab = new List<GameObject>();

        public DDZPuckCardItem DDZPuckCardItem0;
        public DDZPuckCardItem DDZPuckCardItem1;
        public DDZPuckCardItem DDZPuckCardItem2;

        /// <summary>
        /// 发牌时扣着的张数
        /// </summary>
        private const int FirstCardNum = 16;

        public void InitData()
        {
            // A non-empty hand pool means the objects already exist, so calling this again does
            // not add a second set of 20.
            if (Areo0Hand_Prefab.Count != 0)
            {
                return;
            }
            // 手牌放在牌桌的 GamePage/0areo/Hand 下：DDZGameMain 在那里取 PlayCard 读选中的牌
            Areo0Hand = transform.parent.Find("GamePage/0areo/Hand");
            GameObject obj = null;
            // Twenty slots cap the hand this table can show; the starting offsets, (i - 10) * 60
            // from -600 to 540, are replaced by every later fill.
            for (int i = 0; i < 20; i++)
            {
                obj = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                obj.name = "HandCard" + i;
                obj.transform.parent = Areo0Hand;
                obj.transform.localScale = Vector3.one * 0.6f;
                obj.transform.localPosition = new Vector3((i - 10) * 60f, 0, 0);
                Areo0Hand_Prefab.Add(obj);
                obj.SetActive(false);
            }
        }

        /// <summary>
        /// 底牌：抢完地主后亮出，否则显示牌背
        /// </summary>
        public void UpdateDiPai()
        {
            List<PuckCard> diPai = User.Local.LocalUserSHRoom.diPai;
            DDZPuckCardItem[] items = new DDZPuckCardItem[] { DDZPuckCardItem0, DDZPuckCardItem1, DDZPuckCardItem2 };
            // A null or short diPai leaves the missing slots as backs with the landlord flag off;
            // a full list of three shows all three faces.
            for (int i = 0; i < items.Length; i++)
            {
                if (diPai != null && diPai.Count > i)
                {
                    items[i].InitCard(diPai[i], 5, false, false, false, false);
                    items[i].InitCardisDiZhu(true);
                }
                else
                {
                    items[i].InitCard(null, 5, false, false, false, false);
                    items[i].InitCardisDiZhu(false);
                }
            }
        }

        /// <summary>
        /// 重力：选中的牌全部落下
        /// </summary>
        public void GravityCards()
        {
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                Areo0Hand_Prefab[i].GetComponent<DDZPuckCardItem>().GravityCard();
            }
        }

        private Vector3 GetWorldPos(Vector2 screenPos)
        {
            // Shifts a screen point so that (960, 540) becomes the origin; for example x = 1260
            // becomes 300, which FillAreo0Card compares with card offsets.
            return new Vector3(screenPos.x - 960, screenPos.y - 540, 0);
        }

        /// <summary>
        /// 发牌：手牌区先扣着的牌从右侧滑入
        /// </summary>
        public void FirstUpdateAreo0Card()
        {
            GameObject obj = null;
            DDZPuckCardItem item = null;
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                obj = Areo0Hand_Prefab[i];
                // Only the first 16 slots take part in the deal; (i - 8) * 60 spreads them from
                // -480 to 420, and slots 16 to 19 are hidden.
                if (i < FirstCardNum)
                {
                    Vector3 pos = new Vector3((i - FirstCardNum / 2) * 60f, 0, 0);
                    obj.transform.localPosition = pos;
                    obj.SetActive(true);
                    item = obj.GetComponent<DDZPuckCardItem>();
                    item.InitCard(null, i * 3, false, false, false, false);
                    item.InitCardisDiZhu(false);
                    item.RightToLeft(pos);
                }
                else
                {
                    obj.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 发牌后翻开手牌
        /// </summary>
        public void OpenUpdateAreo0Card(Player player, List<PuckCard> PuckCardList)
        {
            // No GreaterCards and isZheZhao false, so no card is masked and none is hinted.
            UpdateAreo0Card(player, PuckCardList, null, false);
        }

        /// <summary>
        /// 填充本人手牌。isZheZhao 时不在 GreaterCards 里的牌加遮罩；SelectCards 里的牌被选起
        /// </summary>
        public void UpdateAreo0Card(Player player, List<PuckCard> PuckCardList, List<PuckCard> GreaterCards, bool isZheZhao, List<PuckCard> SelectCards = null)
        {
            FillAreo0Card(player, PuckCardList, GreaterCards, isZheZhao, SelectCards, false, 0, 0);
        }

        /// <summary>
        /// 滑动中：起点和当前点之间的牌显示滑动选中框
        /// </summary>
        public void UpdateAreo0Card(Vector2 startPos, Vector2 nowPos, Player player, List<PuckCard> PuckCardList, List<PuckCard> GreaterCards, bool isZheZhao)
        {
            float x0 = GetWorldPos(startPos).x;
            float x1 = GetWorldPos(nowPos).x;
            // Min and Max order the two ends, so dragging leftward gives the same range as
            // dragging rightward.
            FillAreo0Card(player, PuckCardList, GreaterCards, isZheZhao, null, true, Mathf.Min(x0, x1), Mathf.Max(x0, x1));
        }

        private void FillAreo0Card(Player player, List<PuckCard> PuckCardList, List<PuckCard> GreaterCards, bool isZheZhao, List<PuckCard> SelectCards, bool isHuaDong, float minX, float maxX)
        {
            // Sorts the caller's list in place, so the slot indices below, and the caller's own
            // list, follow the sorted order.
            CardRules.SortCards(PuckCardList, false);
            // Clears earlier raises first, so a refill does not carry over selections from the
            // previous state.
            GravityCards();
            float handX = 0;
            // Adds up the local x offsets of the hand and every ancestor; the swipe test below
            // adds each card's offset to this sum.
            for (Transform t = Areo0Hand; t != null; t = t.parent)
            {
                handX += t.localPosition.x;
            }
            GameObject obj = null;
            DDZPuckCardItem item = null;
            PuckCard card = null;
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                obj = Areo0Hand_Prefab[i];
                // Played cards (type -1) are hidden but keep their index, so the cards around them
                // stay put and a gap remains; a null player or list hides every slot.
                if (player == null || PuckCardList == null || PuckCardList.Count <= i || PuckCardList[i].type == -1)//-1是已经打出
                {
                    obj.SetActive(false);
                    continue;
                }
                card = PuckCardList[i];
                // Integer division centres the row: 17 cards give Count / 2 = 8 and offsets -480
                // to 480; 4 cards give -120, -60, 0, 60.
                float x = (i - PuckCardList.Count / 2) * 60f;
                obj.transform.localPosition = new Vector3(x, 0, 0);
                obj.SetActive(true);
                // With isZheZhao true and GreaterCards null, Has is false for every card, so the
                // whole hand is masked.
                bool zhezhao = isZheZhao && !Has(GreaterCards, card);
                bool tiShi = Has(SelectCards, card);
                // A card counts as 60 wide around handX + x and is highlighted when that span
                // overlaps [minX, maxX]; with handX 0 and x 60 the span is 30 to 90, so a swipe
                // from 80 to 200 hits it.
                bool huaDong = isHuaDong && handX + x + 30f >= minX && handX + x - 30f <= maxX;
                item = obj.GetComponent<DDZPuckCardItem>();
                item.InitCard(card, i * 3, zhezhao, tiShi, true, huaDong);
                // Every card of the hand carries the landlord mark when this player's userId
                // equals the room's diZhuId.
                item.InitCardisDiZhu(player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId));
            }
        }

        private static bool Has(List<PuckCard> list, PuckCard card)
        {
            // Matches through PuckCardListEquality rather than by reference, so equal cards from a
            // separately built list still count; a null list matches nothing.
            return list != null && list.Contains(card, new PuckCardListEquality());
        }

        /// <summary>
        /// 只剩最后一张时自动点起
        /// </summary>
        public void zuohouyizhangdianzhi()
        {
            // Raises only the first active slot and stops; with one card left that is the last
            // card, otherwise it is the leftmost one.
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                if (Areo0Hand_Prefab[i].activeSelf)
                {
                    Areo0Hand_Prefab[i].GetComponent<DDZPuckCardItem>().dianqi();
                    return;
                }
            }
        }

        /// <summary>
        /// 清除全部出牌
        /// </summary>
        public void clearAllOutHand()
        {
            UpdateAreo0OutHand(null, null);
            UpdateAreo1OutHand(null, null);
            UpdateAreo2OutHand(null, null);
        }

        /// <summary>
        /// 填充本人出牌
        /// </summary>
        public void UpdateAreo0OutHand(Player player = null, List<PuckCard> PuckCardList = null)
        {
            FillOutHand(0, Areo0OutHand_Prefab, Areo0OutHand, 0.5f, player, PuckCardList);
        }

        /// <summary>
        /// 填充下家出牌
        /// </summary>
        public void UpdateAreo1OutHand(Player player = null, List<PuckCard> PuckCardList = null)
        {
            FillOutHand(1, Areo1OutHand_Prefab, Areo1OutHand, 0.4f, player, PuckCardList);
        }

        /// <summary>
        /// 填充上家出牌
        /// </summary>
        public void UpdateAreo2OutHand(Player player = null, List<PuckCard> PuckCardList = null)
        {
            FillOutHand(2, Areo2OutHand_Prefab, Areo2OutHand, 0.4f, player, PuckCardList);
        }

        /// <summary>
        /// 出牌区：池子只增不减；本人一行居中，下家从右往左、上家从左往右，9 张后换第二行
        /// </summary>
        private void FillOutHand(int areo, List<GameObject> pool, Transform parent, float scale, Player player, List<PuckCard> PuckCardList)
        {
            // A null list becomes empty, so the loop below hides the whole pool.
            if (PuckCardList == null)
            {
                PuckCardList = new List<PuckCard>();
            }
            // Creates objects only when the list is longer than the pool: a pool of 6 and 8 cards
            // adds two, and a later list of 3 keeps all 8.
            for (int i = pool.Count; i < PuckCardList.Count; i++)
            {
                GameObject go = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                go.transform.parent = parent;
                go.transform.localScale = Vector3.one * scale;
                pool.Add(go);
                go.SetActive(false);
            }
            GameObject obj = null;
            DDZPuckCardItem item = null;
            int count = PuckCardList.Count;
            for (int i = 0; i < pool.Count; i++)
            {
                obj = pool[i];
                if (player == null || count <= i || PuckCardList[i].type == -1)//-1是已经打出
                {
                    obj.SetActive(false);
                    continue;
                }
                int depth = i * 3;
                if (areo == 0)
                {
                    // Own cards form one centred row 50 apart; 5 cards give -100, -50, 0, 50, 100.
                    obj.transform.localPosition = new Vector3((i - count / 2) * 50f, 0, 0);
                }
                else if (areo == 1)
                {
                    // Next player: rows run leftward from x = 80 in steps of 40, the first nine
                    // from 80 to -240, and index 9 starts a second row at y -65 back at 80.
                    obj.transform.localPosition = i > 8 ? new Vector3((2 - i + 9) * 40f, -65f, 0) : new Vector3((2 - i) * 40f, 0f, 0);
                    // Depth falls as i rises within each row; with 12 cards the first row runs 36
                    // down to 12 and the second 39 down to 33.
                    depth = i > 8 ? (count - i + 10) * 3 : (count - i) * 3;
                }
                else
                {
                    // Previous player: rows run rightward from 0 in steps of 50, and index 9
                    // starts a second row at y -65 back at x 0.
                    obj.transform.localPosition = i > 8 ? new Vector3((i - 9) * 50f, -65f, 0) : new Vector3(i * 50f, 0f, 0);
                }
                obj.SetActive(true);
                item = obj.GetComponent<DDZPuckCardItem>();
                item.InitCard(PuckCardList[i], depth, false, false, false, false);
                item.InitCardisDiZhu(player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId));
            }
        }

        //清除位置
        public void ClaearAll()
        {
            // Hides only the hand; the played-card pools and bottom cards keep their state.
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                Areo0Hand_Prefab[i].SetActive(false);
            }
        }
    }
}
