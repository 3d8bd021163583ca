/*
 * Lays out a sorted copy of the given cards as small card objects under this transform. It reuses
 * the objects already pooled in Card_Prefab and creates more only when the hand is larger.
 * Leftover objects are hidden rather than destroyed, so the pool only grows.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// 作弊查看：在座位旁显示另一家的手牌，每行 10 张
/// </summary>
public class PaiDeKuaiZuoBi : MonoBehaviour
{
    public List<GameObject> Card_Prefab = new List<GameObject>();

    public void Init(List<PuckCard> cards)
    {
        // A null list is treated as empty, so every pooled card ends up hidden.
        List<PuckCard> sortedCards = cards == null ? new List<PuckCard>() : new List<PuckCard>(cards);
        CardRules.SortCards(sortedCards);
        for (int i = Card_Prefab.Count; i < sortedCards.Count; i++)
        {
            GameObject go = Instantiate(BundleManager.LoadPrefab("DDZPackCard", "UI/prefab")) as GameObject;
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one * 0.3f;
            Card_Prefab.Add(go);
        }
        for (int i = 0; i < Card_Prefab.Count; i++)
        {
            GameObject obj = Card_Prefab[i];
            if (i < sortedCards.Count)
            {
                // Cards go ten to a row, 25 units apart, with rows 60 units down. For example,
                // card 13 sits at (75, -60).
                obj.transform.localPosition = new Vector3((i % 10) * 25f, -(i / 10) * 60f, 0);
                obj.SetActive(true);
                obj.GetComponent<DDZPuckCardItem>().InitCard(sortedCards[i], i * 3, false, false, false, false);
            }
            else
            {
                obj.SetActive(false);
            }
        }
    }
}
