/*
 * Shows the Niuniu table: five seat pools of five card objects, built once by InitData from Start
 * and afterwards only hidden or refilled, plus chip objects created for every bet and destroyed by
 * ClaearAll. All card display goes through UpdateAreoCard, which makes each slot a face when a
 * card is given and otherwise a back with the deal animation. Calls that start from a player map
 * its tableIndex to an area through NNGameMain.GetAreoIndexByTableIndex, while UpdateMyAreoCard
 * always uses area 0.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

namespace BRIDEMEX
{
    /// <summary>
    /// 牛牛牌桌：五个座位各五张牌的池子，以及桌上的筹码
    /// </summary>
    public class NNUpdateCard : MonoBehaviour
    {
        public List<GameObject> Areo0_Prefab = new List<GameObject>();
        public List<GameObject> Areo1_Prefab = new List<GameObject>();
        public List<GameObject> Areo2_Prefab = new List<GameObject>();
        public List<GameObject> Areo3_Prefab = new List<GameObject>();
        public List<GameObject> Areo4_Prefab = new List<GameObject>();

        public Transform Areo0Hand;
        public Transform Areo1Hand;
        public Transform Areo2Hand;
        public Transform Areo3Hand;
        public Transform Areo4Hand;

        public Transform ChoumaAreo;

        public List<GameObject> ChouMaPrefab = new List<GameObject>();

        /// <summary>
        /// AreoPositionsNN2 的最后一项是桌子中间
        /// </summary>
        private const int CenterIndex = 5;

        /// <summary>
        /// Builds a new array on each read, but its entries are the same five lists, indexed by
        /// area 0 to 4.
        /// </summary>
        private List<GameObject>[] Pools
        {
            get { return new List<GameObject>[] { Areo0_Prefab, Areo1_Prefab, Areo2_Prefab, Areo3_Prefab, Areo4_Prefab }; }
        }

        public void InitData()
        {
            // A non-empty first pool means InitData already ran, so a second call adds no
            // duplicate cards.
            if (Areo0_Prefab.Count > 0)
            {
                return;
            }
            Transform[] hands = new Transform[] { Areo0Hand, Areo1Hand, Areo2Hand, Areo3Hand, Areo4Hand };
            List<GameObject>[] pools = Pools;
            GameObject go = null;
            for (int areo = 0; areo < pools.Length; areo++)
            {
                for (int i = 0; i < 5; i++)
                {
                    go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                    go.name = "PackCard" + i;
                    go.transform.parent = hands[areo];
                    // Area 0 is drawn at 0.9 and the other seats at 0.4; (i - 2) * 80 centres the
                    // five cards at -160, -80, 0, 80, 160.
                    go.transform.localScale = Vector3.one * (areo == 0 ? 0.9f : 0.4f);
                    go.transform.localPosition = new Vector3((i - 2) * 80.0f, 0, 0);
                    pools[areo].Add(go);
                    go.SetActive(false);
                }
            }
        }

        void Start()
        {
            InitData();
        }

        /// <summary>
        /// 开局发牌：有人的座位都发五张牌背
        /// </summary>
        public void UpdateOutCard()
        {
            NNGameMain main = NNGameMain.instance;
            Player[] players = new Player[] { main.Player0, main.Player1, main.Player2, main.Player3, main.Player4 };
            for (int areo = 0; areo < players.Length; areo++)
            {
                // A null list turns every occupied seat into five backs with the deal animation;
                // null players are skipped inside UpdateAreoCard.
                UpdateAreoCard(areo, players[areo], null);
            }
        }

        /// <summary>
        /// 更新本人的牌
        /// </summary>
        public void UpdateMyAreoCard(List<PuckCard> PuckCardList)
        {
            UpdateAreoCard(0, NNGameMain.instance.PlayerSelf, PuckCardList);
        }

        /// <summary>
        /// 结算时亮出一个玩家的牌
        /// </summary>
        public void UpdatePlayerAreoCard(NnJuEnd nnJuEnd)
        {
            Player player = User.Local.LocalUserSHRoom.GetPlayerFromID(nnJuEnd.userId);
            // Returns early when the player is unknown or the result had no cards key, instead of
            // turning the seat back into animated backs.
            if (player == null || nnJuEnd.cards == null)
            {
                return;
            }
            UpdateAreoCard(NNGameMain.instance.GetAreoIndexByTableIndex(player.tableIndex), player, nnJuEnd.cards);
        }

        /// <summary>
        /// 亮牛时亮出一个玩家的牌
        /// </summary>
        public void UpdatePlayerAreoCard(Player player)
        {
            UpdateAreoCard(NNGameMain.instance.GetAreoIndexByTableIndex(player.tableIndex), player, player.NNcards);
        }

        /// <summary>
        /// 没有牌的位置显示牌背并播放发牌动画；本人的牌记下序号供选牛
        /// </summary>
        private void UpdateAreoCard(int areo, Player player, List<PuckCard> PuckCardList)
        {
            if (player == null)
            {
                return;
            }
            List<GameObject> pool = Pools[areo];
            PuckCardItem item = null;
            for (int i = 0; i < pool.Count; i++)
            {
                // All five slots are shown; a short list leaves the remaining slots as backs that
                // replay the deal animation.
                pool[i].SetActive(true);
                item = pool[i].GetComponent<PuckCardItem>();
                // A slot gets a face only if the list has a card at i whose type is not -1.
                if (PuckCardList != null && PuckCardList.Count > i && PuckCardList[i].type != -1)
                {
                    item.InitCard(PuckCardList[i], i * 3);
                    if (areo == 0)
                    {
                        // Only area 0 passes its slot index to SetCardType.
                        item.SetCardType(i);
                    }
                }
                else
                {
                    item.InitCard(null, i * 3);
                    item.StartTweenPositionAni(areo, i);
                }
            }
        }

        /// <summary>
        /// 下注：筹码从座位飞到桌子中间
        /// </summary>
        public void AddChouMa(int TableIndex, int ChouMaValue)
        {
            // CenterIndex 5 is passed as the destination, so the chip goes from the given index to
            // the table centre.
            AddChouMa(TableIndex, CenterIndex, ChouMaValue);
        }

        /// <summary>
        /// 结算：筹码从一个座位飞到另一个座位
        /// </summary>
        public void AddChouMa(int FromIndex, int ToIndex, int ChouMaValue)
        {
            GameObject chouMaGo = Instantiate(BundleManager.LoadPrefab("Chouma", "UI/prefab")) as GameObject;
            chouMaGo.transform.parent = ChoumaAreo;
            chouMaGo.transform.localScale = Vector3.one;
            // Each chip is kept in ChouMaPrefab so ClaearAll can destroy it.
            ChouMaPrefab.Add(chouMaGo);
            ChouMaItem item = chouMaGo.GetComponent<ChouMaItem>();
            // Depth is Count * 2 + 20 after the add, so the first chip gets 22 and the second 24.
            item.init(ChouMaValue, ChouMaPrefab.Count * 2 + 20);
            item.StartTweenPositionAniNN(FromIndex, ToIndex);
        }

        /// <summary>
        /// 断线重连：恢复桌上的筹码，直接放到位置上
        /// </summary>
        public void AddChouMa_ChongLian(List<int> chipList)
        {
            // A null list is logged and ignored; chips already on the table stay.
            if (chipList == null)
            {
                Debuger.Log("重连筹码列表为空 chipList==null");
                return;
            }
            for (int i = 0; i < chipList.Count; i++)
            {
                GameObject chouMaGo = Instantiate(BundleManager.LoadPrefab("Chouma", "UI/prefab")) as GameObject;
                chouMaGo.transform.parent = ChoumaAreo;
                chouMaGo.transform.localScale = Vector3.one;
                ChouMaPrefab.Add(chouMaGo);
                ChouMaItem item = chouMaGo.GetComponent<ChouMaItem>();
                // Here the depth step is 1: counts 1, 2, 3 give 21, 22, 23.
                item.init(chipList[i], ChouMaPrefab.Count + 20);
                item.initPosition();
            }
        }

        /// <summary>
        /// 销毁筹码，隐藏所有牌
        /// </summary>
        public void ClaearAll()
        {
            for (int i = 0; i < ChouMaPrefab.Count; i++)
            {
                // Chips are destroyed and the list cleared because each bet creates new ones; card
                // objects are only hidden for reuse.
                Destroy(ChouMaPrefab[i]);
            }
            ChouMaPrefab.Clear();
            foreach (List<GameObject> pool in Pools)
            {
                for (int i = 0; i < pool.Count; i++)
                {
                    pool[i].SetActive(false);
                }
            }
        }
    }
}
