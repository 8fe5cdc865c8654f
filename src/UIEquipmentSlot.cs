using UnityEngine;

/// <summary>
/// This example script shows how to set up an inventory equipment slot. Each equipment piece (weapon, chest, ring) would have one of these.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Without equipment the slot shows no item, and Replace hands back the item it was offered, so
	/// nothing is equipped or lost.
	/// </summary>
	public InvEquipment equipment;

	// Slot that this equipment field corresponds to -- for example, helmet, weapon, armor, shield, etc.
	public InvBaseItem.Slot slot;

	// Get the item this slot is hovering over
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Try to equip the specified item
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
