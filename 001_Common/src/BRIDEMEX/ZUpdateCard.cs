/*
 * Shows card and chip objects on a table UI as a single scene instance reachable through the
 * static instance field. InitData builds a fixed pool of three hidden cards per area, and the
 * UpdateArea methods later show and fill that pool from FennoDorMain's players. Chips are created
 * one object per call under ChoumaAreo and tracked in ChouMaPrefab. ClaearAll destroys the chips
 * but only hides the cards, so the card pool survives between rounds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;

namespace BRIDEMEX
{
    public class ZUpdateCard : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so it is usable once this object has awoken.
        /// </summary>
        public static ZUpdateCard instance;
        /// <summary>
        /// Each AreoN_Prefab list holds the three card objects InitData creates under the matching
        /// AreoNHand transform, indexed by card slot.
        /// </summary>
        public List<GameObject> Areo0_Prefab;
        public List<GameObject> Areo1_Prefab;
        public List<GameObject> Areo2_Prefab;
        public List<GameObject> Areo3_Prefab;
        public List<GameObject> Areo4_Prefab;
        public List<GameObject> Areo5_Prefab;

        public Transform Areo0Hand;
        public Transform Areo1Hand;
        public Transform Areo2Hand;
        public Transform Areo3Hand;
        public Transform Areo4Hand;
        public Transform Areo5Hand;

        public Transform ChoumaAreo;

        /// <summary>
        /// Chip objects created by AddChouMa and AddChouMa_ChongLian; the list count also feeds the
        /// value passed to each chip's init.
        /// </summary>
        public List<GameObject> ChouMaPrefab;
        /// <summary>
        /// Only Areo0_Prefab is checked as the guard, so the pool is built once per component while
        /// that list stays filled. Each pass builds one card for all six areas, giving 18 cards.
        /// The x position -80 + (i % 3) * 80 places slots 0, 1 and 2 at -80, 0 and 80. Area 0 cards
        /// use scale 0.9, areas 1 to 4 use 0.4 and area 5 uses 0.5. Every card starts hidden.
        /// </summary>
        public void InitData()
        {
            if (Areo0_Prefab != null && Areo0_Prefab.Count > 0)
            {
                return;
            }
            else
            {
                // Logged before the pool is built, on the branch that goes on to build it.
                Debuger.Log("Areo0_Prefab.init -Success");
            }
            GameObject go=null;
            for (int i = 0; i < 3; i++)
            {
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo0Hand;
                go.transform.localScale = Vector3.one * 0.9f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo0_Prefab.Add(go);
                go.SetActive(false);
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo1Hand;
                go.transform.localScale = Vector3.one * 0.4f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo1_Prefab.Add(go);
                go.SetActive(false);
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo2Hand;
                go.transform.localScale = Vector3.one * 0.4f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo2_Prefab.Add(go);
                go.SetActive(false);
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo3Hand;
                go.transform.localScale = Vector3.one * 0.4f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo3_Prefab.Add(go);
                go.SetActive(false);
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo4Hand;
                go.transform.localScale = Vector3.one * 0.4f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo4_Prefab.Add(go);
                go.SetActive(false);
                go = Instantiate(BundleManager.LoadPrefab("PackCard", "UI/prefab")) as GameObject;
                go.transform.parent = Areo5Hand;
                go.transform.localScale = Vector3.one * 0.5f;
                go.transform.localPosition = new Vector3(-80 + (i % 3) * 80.0f, 0, 0);
                Areo5_Prefab.Add(go);
                go.SetActive(false);
            }
        }
        void Start()
        {
            InitData();
        }
        public void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// Passes no card list, so every area takes the face-down branch with its tween animation.
        /// Area 0 is filled from Player0 here, and no area 5 update is made.
        /// </summary>
        public void UpdateOutCard()//服务器发送的每个地方的出牌数据
        {
            UpdateAreo0Card(FennoDorMain.instance.Player0);
            UpdateAreo1Card(FennoDorMain.instance.Player1);
            UpdateAreo2Card(FennoDorMain.instance.Player2);
            UpdateAreo3Card(FennoDorMain.instance.Player3);
            UpdateAreo4Card(FennoDorMain.instance.Player4);
        }
        /// <summary>
        /// 更新本人出的牌
        /// </summary>
        /// <param name="PuckCardList"></param>
        public void UpdateMyAreoCard(List<PuckCard> PuckCardList)
        {
            // The local player's cards go to area 0, the same area UpdateOutCard fills from
            // Player0.
            UpdateAreo0Card(FennoDorMain.instance.PlayerSelf, PuckCardList);
        }
        /// <summary>
        /// Does nothing when player is null. Otherwise it shows every pooled slot, so a passed list
        /// must have at least as many entries as Areo0_Prefab (three after InitData). A slot whose
        /// entry has type RPS_NULL falls back to the face-down path. This check exists only in area
        /// 0; the other area methods face up any entry. The second InitCard argument is i * 3,
        /// giving 0, 3 and 6 for the three slots.
        /// </summary>
        public void UpdateAreo0Card(Player player, List<PuckCard> PuckCardList = null)
        {
            GameObject go = null;
            PuckCardItem item = null;
            PuckCard card = null;
            if (player != null)
            {
                for (int i = 0; i < Areo0_Prefab.Count; i++)
                {
                    go = Areo0_Prefab[i];
                    go.SetActive(true);
                    item = go.GetComponent<PuckCardItem>();
                    if (PuckCardList!=null&& PuckCardList[i].type != u8TableCardType.RPS_NULL)
                    {
                        card = PuckCardList[i];
                        item.InitCard(card, i * 3);
                    }
                    else
                    {
                        item.InitCard(null, i * 3);
                        // The first argument names the area, so each area method passes its own
                        // number.
                        item.StartTweenPositionAni(0, i);
                    }
                }
            }
        }
        /// <summary>
        /// Same flow as UpdateAreo0Card for area 1, but any entry in a non-null list is shown face
        /// up without a type check.
        /// </summary>
        public void UpdateAreo1Card(Player player, List<PuckCard> PuckCardList = null)
        {
            GameObject go = null;
            PuckCardItem item = null;
            PuckCard card = null;
            if (player != null)
            {
                for (int i = 0; i < Areo1_Prefab.Count; i++)
                {
                    go = Areo1_Prefab[i];
                    go.SetActive(true);
                    item = go.GetComponent<PuckCardItem>();
                    if (PuckCardList != null )
                    {
                        card = PuckCardList[i];
                        item.InitCard(card, i * 3);
                    }
                    else
                    {
                        item.InitCard(null, i * 3);
                        item.StartTweenPositionAni(1, i);
                    }
                }
            }
        }
        /// <summary>
        /// Area 2 version of UpdateAreo1Card, with the same list length requirement.
        /// </summary>
        public void UpdateAreo2Card(Player player, List<PuckCard> PuckCardList = null)
        {
            GameObject go = null;
            PuckCardItem item = null;
            PuckCard card = null;
            if (player != null)
            {
                for (int i = 0; i < Areo2_Prefab.Count; i++)
                {
                    go = Areo2_Prefab[i];
                    go.SetActive(true);
                    item = go.GetComponent<PuckCardItem>();
                    if (PuckCardList != null )
                    {
                        card = PuckCardList[i];
                        item.InitCard(card, i * 3);
                    }
                    else
                    {
                        item.InitCard(null, i * 3);
                        item.StartTweenPositionAni(2, i);
                    }
                }
            }
        }
        /// <summary>
        /// Area 3 version of UpdateAreo1Card, with the same list length requirement.
        /// </summary>
        public void UpdateAreo3Card(Player player, List<PuckCard> PuckCardList = null)
        {
            GameObject go = null;
            PuckCardItem item = null;
            PuckCard card = null;
            if (player != null)
            {
                for (int i = 0; i < Areo3_Prefab.Count; i++)
                {
                    go = Areo3_Prefab[i];
                    go.SetActive(true);
                    item = go.GetComponent<PuckCardItem>();
                    if (PuckCardList != null)
                    {
                        card = PuckCardList[i];
                        item.InitCard(card, i * 3);
                    }
                    else
                    {
                        item.InitCard(null, i * 3);
                        item.StartTweenPositionAni(3, i);
                    }
                }
            }
        }
        /// <summary>
        /// Area 4 version of UpdateAreo1Card, with the same list length requirement.
        /// </summary>
        public void UpdateAreo4Card(Player player, List<PuckCard> PuckCardList = null)
        {
            GameObject go = null;
            PuckCardItem item = null;
            PuckCard card = null;
            if (player != null)
            {
                for (int i = 0; i < Areo4_Prefab.Count; i++)
                {
                    go = Areo4_Prefab[i];
                    go.SetActive(true);
                    item = go.GetComponent<PuckCardItem>();
                    if (PuckCardList !=null)
                    {
                        card = PuckCardList[i];
                        item.InitCard(card, i * 3);
                    }
                    else
                    {
                        item.InitCard(null, i *3);
                        item.StartTweenPositionAni(4, i);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one chip and animates it from the table seat TableIndex.
        /// </summary>
        public void AddChouMa(int TableIndex, int ChouMaValue)
        {
            GameObject chouMaGo = Instantiate(BundleManager.LoadPrefab("Chouma", "UI/prefab")) as GameObject;
            ChouMaItem item = null;
            chouMaGo.transform.parent = ChoumaAreo;
            chouMaGo.transform.localScale = Vector3.one;
            // The chip is added before init, so the count includes it: the first chip gets 22, the
            // second 24.
            ChouMaPrefab.Add(chouMaGo);
            item = chouMaGo.GetComponent<ChouMaItem>();
            item.init(ChouMaValue, ChouMaPrefab.Count * 2 + 20);
            item.StartTweenPositionAni(TableIndex);
        }
        /// <summary>
        /// Rebuilds chips from a list of values without animation, placing each directly with
        /// initPosition. A null list only logs.
        /// </summary>
        public void AddChouMa_ChongLian(List<int> chipList)
        {
            int ChouMaValue = 0;
            if (chipList == null)
            {
                Debuger.Log("重连筹码列表为空 chipList==null");
            }
            else
            {
                for (int i = 0; i < chipList.Count; i++)
                {
                    ChouMaValue = chipList[i];
                    GameObject chouMaGo = Instantiate(BundleManager.LoadPrefab("Chouma", "UI/prefab")) as GameObject;
                    ChouMaItem item = null;
                    chouMaGo.transform.parent = ChoumaAreo;
                    chouMaGo.transform.localScale = Vector3.one;
                    ChouMaPrefab.Add(chouMaGo);
                    item = chouMaGo.GetComponent<ChouMaItem>();
                    // Unlike AddChouMa, this uses Count + 20, so successive chips get 21, 22, 23
                    // and so on.
                    item.init(ChouMaValue, ChouMaPrefab.Count + 20);
                    item.initPosition();
                }
            }
        }
        /// <summary>
        /// Chips are destroyed and forgotten, but cards are only hidden, so InitData's guard keeps
        /// seeing a filled pool and later updates reuse the same objects.
        /// </summary>
        public void ClaearAll()//销毁所有牌预制件
        {
            for (int i = 0; i < ChouMaPrefab.Count; i++)
            {
                Destroy(ChouMaPrefab[i].gameObject);
            }
            ChouMaPrefab.Clear();
            // Loops over Areo0_Prefab's count and indexes the other five lists by that index, so
            // they must be at least as long.
            for (int i = 0; i < Areo0_Prefab.Count; i++)
            {
                Areo0_Prefab[i].gameObject.SetActive(false);
                Areo1_Prefab[i].gameObject.SetActive(false);
                Areo2_Prefab[i].gameObject.SetActive(false);
                Areo3_Prefab[i].gameObject.SetActive(false);
                Areo4_Prefab[i].gameObject.SetActive(false);
                Areo5_Prefab[i].gameObject.SetActive(false);
            }
            // Forces a collection and then unloads assets that no live object still references,
            // such as prefabs whose chip instances were just destroyed.
            GC.Collect();
            Resources.UnloadUnusedAssets();
        }

    }
}
