using UnityEngine;

/// <summary>
/// This script illustrates how it's possible to generate an item entirely from scripts.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
    public InvEquipment equipment;

    void OnClick()
    {
        if (equipment == null) return;

        // Get a random item ID
        InvDatabase db = InvDatabase.list[0];
        // With an empty database there is nothing to pick, and the Random.Range below would return
        // 0 for an index that does not exist.
        if (db.items.Count == 0) return;

        const int maxQuality = (int)InvGameItem.Quality.Indestructible;
        // This is an index into db.items, and it is passed as the item ID. The upper bound is
        // excluded, so the index is always valid.
        int itemID = Random.Range(0, db.items.Count);

        // Get the database item for the specified ID
        InvBaseItem baseItem = db.items[itemID];

        // Generate an item
        InvGameItem item = new InvGameItem(itemID, baseItem);
        // The int overload excludes maxQuality, so Indestructible is never rolled.
        item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
        item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

        // Replace the item
        equipment.Equip(item);
    }
}
