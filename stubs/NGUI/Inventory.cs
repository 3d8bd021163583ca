// Stands in for NGUI's inventory example (UIItemSlot, InvEquipment, InvGameItem, InvBaseItem, InvDatabase).
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
    public enum Slot
    {
        None,
        Weapon,
        Shield,
        Body,
        Shoulders,
        Bracers,
        Boots,
        Trinket,
    }

    public int id16;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality
    {
        Broken,
        Worn,
        Sturdy,
        Superior,
        Epic,
        Legendary,
        Indestructible,
    }

    public int id;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;

    InvBaseItem mBaseItem;

    public InvGameItem(int id, InvBaseItem bi)
    {
        this.id = id;
        mBaseItem = bi;
    }

    public InvBaseItem baseItem
    {
        get { return mBaseItem; }
    }
}

// Every enabled database is in list; an item's full id is (databaseID << 16) | id16.
public class InvDatabase : MonoBehaviour
{
    static List<InvDatabase> mList = new List<InvDatabase>();

    public int databaseID;
    public List<InvBaseItem> items = new List<InvBaseItem>();

    public static InvDatabase[] list
    {
        get { return mList.ToArray(); }
    }

    void OnEnable()
    {
        mList.Add(this);
    }

    void OnDisable()
    {
        mList.Remove(this);
    }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in mList)
        {
            if (db.databaseID != (id >> 16))
            {
                continue;
            }
            foreach (InvBaseItem item in db.items)
            {
                if (item.id16 == (id & 0xFFFF))
                {
                    return item;
                }
            }
        }
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item)
    {
        if (item == null || item.baseItem == null)
        {
            return item;
        }
        return Replace(item.baseItem.slot, item);
    }

    // Puts item into slot and answers what was there; an item that does not fit the slot is answered back.
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None || (item != null && item.baseItem.slot != slot))
        {
            return item;
        }
        // NGUI's InvEquipment also shows the equipped item's model on a matching
        // InvAttachmentPoint; this stub only records the item by slot.
        InvGameItem previous = GetItem(slot);
        if (item == null)
        {
            mItems.Remove(slot);
        }
        else
        {
            mItems[slot] = item;
        }
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        InvGameItem item;
        return mItems.TryGetValue(slot, out item) ? item : null;
    }
}

/// <summary>
/// NGUI's UIItemSlot also draws the item's icon and handles clicks, drags and drops; this stub
/// keeps only the two abstract members.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);
}
