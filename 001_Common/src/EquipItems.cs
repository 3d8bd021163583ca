/*
 * Equips the object's InvEquipment once at startup from the listed item IDs, creating the
 * component if it is missing. Each ID that resolves gets a random quality and level, and the
 * component then removes itself.
 */
using UnityEngine;

/// <summary>
/// Simple example script showing how it's possible to fill up an equipment with items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
    public int[] itemIDs;
    void Start()
    {
        if (itemIDs != null && itemIDs.Length > 0)
        {
            InvEquipment eq = GetComponent<InvEquipment>();
            if (eq == null)
            {
                eq = gameObject.AddComponent<InvEquipment>();
            }

            // Random.Range with int arguments excludes its upper bound, so quality is drawn from 0
            // to one below Indestructible and Indestructible itself never comes up.
            const int maxQuality = (int)InvGameItem.Quality.Indestructible;

            for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
            {
                int id = itemIDs[i];

                InvBaseItem bi = InvDatabase.FindByID(id);

                if (bi != null)
                {
                    InvGameItem item = new InvGameItem(id, bi);
                    item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
                    item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
                    eq.Equip(item);
                }
                else Debuger.LogWarning("Can't resolve the item ID of " + id);
            }
        }

        Destroy(this);
    }
}
