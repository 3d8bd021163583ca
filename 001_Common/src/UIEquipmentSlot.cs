using UnityEngine;

/// <summary>
/// Wearable slot that shows what kind of item is equipped in its place.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
    public InvEquipment equipment;
    public InvBaseItem.Slot slot;

    /// <summary>
    /// Without an equipment reference the slot shows nothing.
    /// </summary>
    protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

    protected override InvGameItem Replace(InvGameItem item)
    {
        // Without an equipment reference the item is handed back unchanged, so nothing is swapped.
        return (equipment != null) ? equipment.Replace(slot, item) : item;
    }
}
