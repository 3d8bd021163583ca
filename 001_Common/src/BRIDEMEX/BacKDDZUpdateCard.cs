/*
 * Shows a Dou Dizhu replay's cards by reusing pools of card objects that are switched on and off,
 * never destroyed. Each hand area (Areo0Hand, Areo1Hand, Areo2Hand) and each played-card area
 * (Areo0OutHand, Areo1OutHand, Areo2OutHand) has its own pool list. InitData must run before the
 * hand updates, because it fills the three hand pools with 20 objects each; the played-card pools
 * grow inside their own update methods. Each update fills slot i from list entry i (the Areo2Hand
 * update reads the list in reverse), places it by its index, calls InitCard and InitCardisDiZhu on
 * its DDZPuckCardItem, and hides every unused slot. The hand updates and the bottom cards read
 * User.Local.ddzPlayBack, and the played-card updates read User.Local.LocalUserSHRoom.
 */
using UnityEngine;
using Common;
using System.Collections.Generic;

namespace BRIDEMEX
{
    /// <summary>
    /// 回放界面斗地主专用用户，本地的牌更新
    /// </summary>
    public class BacKDDZUpdateCard : MonoBehaviour
    {

        /// <summary>
        /// 左侧牌的父物体
        /// </summary>
        public Transform Areo0Hand;

        /// <summary>
        /// 右侧牌的父物体
        /// </summary>
        public Transform Areo1Hand;
        /// <summary>
        /// 中心牌的父物体
        /// </summary>
        public Transform Areo2Hand;
        /// <summary>
        /// 直接出牌左侧牌的父物体
        /// </summary>
        public Transform Areo0OutHand;
        /// <summary>
        /// 直接出牌右侧牌的父物体
        /// </summary>
        public Transform Areo1OutHand;
        /// <summary>
        /// 直接出牌中心牌的父物体
        /// </summary>
        public Transform Areo2OutHand;
        /// <summary>
        /// Pools of card objects parented under the matching Transform, where index i is always
        /// slot i in the layout; the hand pools are filled once by InitData and the played-card
        /// pools only grow, so a pool never has fewer objects than the longest list it was asked to
        /// show.
        /// </summary>
        public List<GameObject> Areo0Hand_Prefab = new List<GameObject>();
        public List<GameObject> Areo1Hand_Prefab = new List<GameObject>();
        public List<GameObject> Areo2Hand_Prefab = new List<GameObject>();
        public List<GameObject> Areo0OutHand_Prefab = new List<GameObject>();
        public List<GameObject> Areo1OutHand_Prefab = new List<GameObject>();
        public List<GameObject> Areo2OutHand_Prefab = new List<GameObject>();


        /// <summary>
        /// The three bottom-card views driven only by UpdateDiPai, one per entry of
        /// ddzPlayBack.diPai.
        /// </summary>
        public DDZPuckCardItem DDZPuckCardItem0;
        public DDZPuckCardItem DDZPuckCardItem1;
        public DDZPuckCardItem DDZPuckCardItem2;


        /// <summary>
        /// The count check makes repeat calls do nothing, but each return on a non-empty pool
        /// leaves the whole method, so a pool is only checked and filled when every pool before it
        /// was empty.
        /// </summary>
        public void InitData()
        {
            if (Areo0Hand_Prefab != null && Areo0Hand_Prefab.Count != 0)
            {
                return;
            }
            GameObject obj = null;
            // Twenty objects per hand pool, all inactive until an update shows them; the start
            // position spaces them 60 apart around the centre, e.g. i = 0 gives x = -600 and i =
            // 19 gives x = 540, and the hand update then moves them again.
            for (int i = 0; i < 20; i++)
            {
                obj = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                obj.transform.parent = Areo0Hand;
                obj.transform.localScale = Vector3.one * 0.6f;
                obj.transform.localPosition = new Vector3((i - 10) * 60f, 0, 0);
                Areo0Hand_Prefab.Add(obj);
                obj.SetActive(false);
            }

            if (Areo1Hand_Prefab != null && Areo1Hand_Prefab.Count != 0)
            {
                return;
            }
            obj = null;
            // A vertical column at 0.4 scale with 40 units between cards, e.g. i = 0 gives y =
            // -400 and i = 19 gives y = 360.
            for (int i = 0; i < 20; i++)
            {
                obj = Instantiate(BundleManager.LoadPrefab("DDZPackCardRight", "UI/prefab")) as GameObject;
                obj.transform.parent = Areo1Hand;
                obj.transform.localScale = Vector3.one * 0.4f;
                obj.transform.localPosition = new Vector3(0, (i - 10) * 40f, 0);
                Areo1Hand_Prefab.Add(obj);
                obj.SetActive(false);
            }

            if (Areo2Hand_Prefab != null && Areo2Hand_Prefab.Count != 0)
            {
                return;
            }
            obj = null;
            for (int i = 0; i < 20; i++)
            {
                // Same vertical layout as the Areo1Hand pool, but built from the DDZPackCardLeft
                // prefab.
                obj = Instantiate(BundleManager.LoadPrefab("DDZPackCardLeft", "UI/prefab")) as GameObject;
                obj.transform.parent = Areo2Hand;
                obj.transform.localScale = Vector3.one * 0.4f;
                obj.transform.localPosition = new Vector3(0, (i - 10) * 40f, 0);
                Areo2Hand_Prefab.Add(obj);
                obj.SetActive(false);
            }
        }

        /// <summary>
        /// 底牌
        /// </summary>
        public void UpdateDiPai(bool isShow = false)
        {
            // The bottom cards are shown and marked with the landlord flag only when isShow is
            // true and diPai exists; diPai then needs at least three entries. In every other case
            // all three views get a null card.
            if (isShow)
            {
                if (User.Local.ddzPlayBack.diPai != null)
                {
                    DDZPuckCardItem0.InitCard(User.Local.ddzPlayBack.diPai[0], 5, false, false, false, false);
                    DDZPuckCardItem1.InitCard(User.Local.ddzPlayBack.diPai[1], 5, false, false, false, false);
                    DDZPuckCardItem2.InitCard(User.Local.ddzPlayBack.diPai[2], 5, false, false, false, false);
                    DDZPuckCardItem0.InitCardisDiZhu(true);
                    DDZPuckCardItem1.InitCardisDiZhu(true);
                    DDZPuckCardItem2.InitCardisDiZhu(true);
                }
                else
                {
                    DDZPuckCardItem0.InitCard(null, 5, false, false, false, false);
                    DDZPuckCardItem1.InitCard(null, 5, false, false, false, false);
                    DDZPuckCardItem2.InitCard(null, 5, false, false, false, false);
                }
               
            }
            else
            {
                DDZPuckCardItem0.InitCard(null, 5, false, false, false, false);
                DDZPuckCardItem1.InitCard(null, 5, false, false, false, false);
                DDZPuckCardItem2.InitCard(null, 5, false, false, false, false);
            }
        }
        /// <summary>
        /// 重力
        /// </summary>
        public void GravityCards()
        {
            // Only the Areo0Hand pool is touched, whichever area is being updated, and GravityCard
            // runs on every object in it, hidden ones included.
            GameObject obj = null;
            DDZPuckCardItem DZPuckCardItem = null;
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                obj = Areo0Hand_Prefab[i];
                DZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();
                DZPuckCardItem.GravityCard();
            }

        }

        private Vector3 GetWorldPos(Vector2 screenPos)
        {
            // Shifts the point by a fixed offset, e.g. (1000, 600) becomes (40, 60, 0).
            return new Vector3(screenPos.x - 960, screenPos.y - 540, 0);
        }

        /// <summary>
        /// 填充左侧牌
        /// </summary>
        public void UpdateAreo0Card(Role player, List<PuckCard> PuckCardList = null,bool isShowDiZhu=false)
        {
            // Sorting runs before any slot is filled, so slot i shows the i-th card in sorted
            // order.
            CardRules.SortCards(PuckCardList, false);
            GravityCards();
            GameObject obj = null;
            DDZPuckCardItem DZPuckCardItem = null;
            PuckCard PuckCard = null;
            // A null player hides the whole area; with a player but a null list, no slot is
            // changed and the previous cards stay shown.
            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
                {
                    obj = Areo0Hand_Prefab[i];
                    DZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();
                    if (PuckCardList != null)
                    {
                        // A card of type -1 hides its own slot but the later cards keep their
                        // indices, so a gap stays in the row instead of the row closing up.
                        if (PuckCardList.Count > i && PuckCardList[i].type != -1)//-1是已经打出
                        {
                            // Centres the row on the card count with integer division, e.g. 17
                            // cards gives 17 / 2 = 8, so i = 0 sits at x = -480 and i = 16 at x =
                            // 480.
                            obj.transform.localPosition = new Vector3((i - PuckCardList.Count / 2) * 60f, 0, 0);
                            obj.SetActive(true);
                            PuckCard = PuckCardList[i];
                            DZPuckCardItem.InitCard(PuckCard, i * 3, false, false, false, false);
                            // With isShowDiZhu on, the landlord flag is set only if this player's
                            // userId equals ddzPlayBack.diZhuId; otherwise it is cleared, so a
                            // reused slot does not keep a stale flag.
                            if (isShowDiZhu)
                            {
                                DZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.ddzPlayBack.diZhuId));
                            }
                            else
                            {
                                DZPuckCardItem.InitCardisDiZhu(false);
                            }

                            
                        }
                        else
                        {
                            obj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                //清空该处的牌都不显示
                for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
                {
                    obj = Areo0Hand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }



        /// <summary>
        /// 填充右侧牌
        /// </summary>
        public void UpdateAreo1Card(Role player, List<PuckCard> PuckCardList = null,bool isShowDiZhu=false)
        {
            CardRules.SortCards(PuckCardList, false);
            GravityCards();
            GameObject obj = null;
            DDZPuckCardItem DZPuckCardItem = null;
            PuckCard PuckCard = null;
            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo1Hand_Prefab.Count; i++)
                {
                    obj = Areo1Hand_Prefab[i];
                    DZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();
                    if (PuckCardList != null)
                    {
                        if (PuckCardList.Count > i && PuckCardList[i].type != -1)//-1是已经打出
                        {
                            // Same centring as the left hand, but on the y axis with 40 units
                            // between cards, e.g. 17 cards puts i = 0 at y = -320.
                            obj.transform.localPosition = new Vector3(0, (i - PuckCardList.Count / 2) * 40f, 0);
                            obj.SetActive(true);
                            PuckCard = PuckCardList[i];
                            DZPuckCardItem.InitCard(PuckCard, i * 3, false, false, false, false);
                            if (isShowDiZhu)
                            {
                                DZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.ddzPlayBack.diZhuId));
                            }
                            else
                            {
                                DZPuckCardItem.InitCardisDiZhu(false);
                            }
                        }
                        else
                        {
                            obj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                //清空该处的牌都不显示
                for (int i = 0; i < Areo1Hand_Prefab.Count; i++)
                {
                    obj = Areo1Hand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }



        /// <summary>
        /// 填充中心牌
        /// </summary>
        public void UpdateAreo2Card(Role player, List<PuckCard> PuckCardList = null,bool isShowDiZhu=false)
        {
            CardRules.SortCards(PuckCardList, false);
            GravityCards();
            GameObject obj = null;
            DDZPuckCardItem DZPuckCardItem = null;
            PuckCard PuckCard = null;
            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo2Hand_Prefab.Count; i++)
                {
                    obj = Areo2Hand_Prefab[i];
                    DZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();
                    if (PuckCardList != null)
                    {
                        // Slot i shows card Count - 1 - i, so the sorted list runs from the top of
                        // the column down; e.g. with 17 cards, slot 0 (y = -320) shows card 16.
                        // The second InitCard argument uses that card's list index, not the slot
                        // index.
                        if (PuckCardList.Count > i && PuckCardList[PuckCardList.Count - 1 - i].type != -1)//-1是已经打出
                        {
                            obj.transform.localPosition = new Vector3(0, (i - PuckCardList.Count / 2) * 40f, 0);
                            obj.SetActive(true);
                            PuckCard = PuckCardList[PuckCardList.Count - 1 - i];
                            DZPuckCardItem.InitCard(PuckCard, (PuckCardList.Count - 1 - i) * 3, false, false, false, false);
                            if (isShowDiZhu)
                            {
                                DZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.ddzPlayBack.diZhuId));
                            }
                            else
                            {
                                DZPuckCardItem.InitCardisDiZhu(false);
                            }
                        }
                        else
                        {
                            obj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                //清空该处的牌都不显示
                for (int i = 0; i < Areo2Hand_Prefab.Count; i++)
                {
                    obj = Areo2Hand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }


        /// <summary>
        /// 清除全部出牌
        /// </summary>
        public void clearAllOutHand()
        {
            // A null player takes the hide branch in each method, and the null list becomes an
            // empty list there, so no pool grows when clearing.
            UpdateAreo0OutHand(null, null);
            UpdateAreo1OutHand(null, null);
            UpdateAreo2OutHand(null, null);
        }

        /// <summary>
        /// 填充左侧直接出牌牌
        /// </summary>
        public void UpdateAreo0OutHand(Role player = null, List<PuckCard> PuckCardList = null)
        {
            // The empty list lets Count be read below, and the method still hides every slot, even
            // when a player is given.
            if (PuckCardList == null)
            {
                PuckCardList = new List<PuckCard>();
            }
            // Adds only the missing objects, e.g. a pool of 4 and a list of 6 adds indices 4 and
            // 5; new objects stay inactive until the loop below places and shows them.
            if (PuckCardList.Count > Areo0OutHand_Prefab.Count)
            {
                int len = Areo0OutHand_Prefab.Count;
                GameObject go = null;
                for (int i = len; i < PuckCardList.Count; i++)
                {
                    go = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                    go.transform.parent = Areo0OutHand;
                    go.transform.localScale = Vector3.one * 0.5f;
                    Areo0OutHand_Prefab.Add(go);
                    go.SetActive(false);
                }

            }
            GameObject obj = null;
            DDZPuckCardItem DDZPuckCardItem = null;
            PuckCard PuckCard = null;

            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo0OutHand_Prefab.Count; i++)
                {
                    obj = Areo0OutHand_Prefab[i];
                    // The position is set for every slot, hidden ones included, centred with 50
                    // units between cards, e.g. 5 cards puts i = 0 at x = -100 and i = 4 at x =
                    // 100.
                    obj.transform.localPosition = new Vector3((i - PuckCardList.Count / 2) * 50f, 0, 0);
                    DDZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();
                    if (PuckCardList.Count > i && PuckCardList[i].type != -1)//-1是已经打出
                    {
                        obj.SetActive(true);
                        PuckCard = PuckCardList[i];
                        DDZPuckCardItem.InitCard(PuckCard, i * 3, false, false, false, false);
                        // Unlike the hand updates, there is no switch: the landlord flag always
                        // follows whether this player's userId equals LocalUserSHRoom.diZhuId.
                        DDZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId));
                    }
                    else
                    {
                        obj.SetActive(false);
                    }

                }
            }
            else//都清除了
            {
                //清空该处的牌都不显示
                for (int i = 0; i < Areo0OutHand_Prefab.Count; i++)
                {
                    obj = Areo0OutHand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }


        /// <summary>
        /// 填充右侧出牌
        /// </summary>
        public void UpdateAreo1OutHand(Role player = null, List<PuckCard> PuckCardList = null)
        {
            if (PuckCardList == null)
            {
                PuckCardList = new List<PuckCard>();
            }
            if (PuckCardList.Count > Areo1OutHand_Prefab.Count)
            {
                int len = Areo1OutHand_Prefab.Count;
                GameObject go = null;
                for (int i = len; i < PuckCardList.Count; i++)
                {
                    go = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                    go.transform.parent = Areo1OutHand;
                    go.transform.localScale = Vector3.one * 0.4f;
                    Areo1OutHand_Prefab.Add(go);
                    go.SetActive(false);
                }

            }

            GameObject obj = null;
            DDZPuckCardItem DDZPuckCardItem = null;
            PuckCard PuckCard = null;

            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo1OutHand_Prefab.Count; i++)
                {
                    obj = Areo1OutHand_Prefab[i];
                    DDZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();

                    if (PuckCardList.Count > i && PuckCardList[i].type != -1)//-1是已经打出
                    {
                        obj.SetActive(true);
                        PuckCard = PuckCardList[i];
                        // Cards 0 to 8 fill the top row and cards from 9 on fill a second row at y
                        // = -65; both rows run leftwards, e.g. i = 0 and i = 9 both sit at x = 80,
                        // and i = 8 sits at x = -240.
                        if (i > 8)
                        {
                            obj.transform.localPosition = new Vector3((2 - i + 9) * 40f, -65f, 0);
                            // The second argument falls as i rises and is offset by 10 on the
                            // second row, e.g. with 12 cards, i = 0 gives 36, i = 8 gives 12 and i
                            // = 9 gives 39.
                            DDZPuckCardItem.InitCard(PuckCard, (PuckCardList.Count - i + 10) * 3, false, false, false, false);
                        }
                        else
                        {
                            obj.transform.localPosition = new Vector3( (2 - i) * 40f, 0f, 0);
                            DDZPuckCardItem.InitCard(PuckCard, (PuckCardList.Count - i ) * 3, false, false, false, false);
                        }
                        DDZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId));
                    }
                    else
                    {
                        obj.SetActive(false);
                    }
                }
            }
            else//都清除了
            {
                //清空该处的牌都不显示
                for (int i = 0; i < Areo1OutHand_Prefab.Count; i++)
                {
                    obj = Areo1OutHand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 填充中心出牌
        /// </summary>
        public void UpdateAreo2OutHand(Role player = null, List<PuckCard> PuckCardList = null)
        {
            if (PuckCardList == null)
            {
                PuckCardList = new List<PuckCard>();
            }
            if (PuckCardList.Count > Areo2OutHand_Prefab.Count)
            {
                int len = Areo2OutHand_Prefab.Count;
                GameObject go = null;
                for (int i = len; i < PuckCardList.Count; i++)
                {
                    go = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
                    go.transform.parent = Areo2OutHand;
                    go.transform.localScale = Vector3.one * 0.4f;
                    Areo2OutHand_Prefab.Add(go);
                    go.SetActive(false);
                }

            }

            GameObject obj = null;
            DDZPuckCardItem DDZPuckCardItem = null;
            PuckCard PuckCard = null;

            if (player != null)
            {
                //更新每个出牌位置
                for (int i = 0; i < Areo2OutHand_Prefab.Count; i++)
                {
                    obj = Areo2OutHand_Prefab[i];
                    DDZPuckCardItem = obj.GetComponent<DDZPuckCardItem>();

                    if (PuckCardList.Count > i && PuckCardList[i].type != -1)//-1是已经打出
                    {
                        obj.SetActive(true);
                        PuckCard = PuckCardList[i];
                        // The same two-row split at nine cards, but the rows run rightwards from x
                        // = 0 with 50 units between cards, e.g. i = 8 at x = 400 and i = 9 back at
                        // x = 0, y = -65.
                        if (i > 8)
                        {
                            obj.transform.localPosition = new Vector3((i - 9) * 50f, -65f, 0);
                            // Unlike the right area, the second argument here is just i * 3 on
                            // both rows.
                            DDZPuckCardItem.InitCard(PuckCard, i * 3, false, false, false, false);
                        }
                        else
                        {
                            obj.transform.localPosition = new Vector3( i * 50f, 0f, 0);
                            DDZPuckCardItem.InitCard(PuckCard, i * 3, false, false, false, false);
                        }
                        DDZPuckCardItem.InitCardisDiZhu(player.userId.Equals(User.Local.LocalUserSHRoom.diZhuId));
                    }
                    else
                    {
                        obj.SetActive(false);
                    }
                }
            }
            else//都清除了
            {

                //清空该处的牌都不显示
                for (int i = 0; i < Areo2OutHand_Prefab.Count; i++)
                {
                    obj = Areo2OutHand_Prefab[i];
                    obj.SetActive(false);
                }
            }
        }

       


        //清除位置
        public void ClaearAll()
        {
            GameObject obj = null;
            for (int i = 0; i < Areo0Hand_Prefab.Count; i++)
            {
                obj = Areo0Hand_Prefab[i];
                obj.gameObject.SetActive(false);
            }
            
        }
    }
}
