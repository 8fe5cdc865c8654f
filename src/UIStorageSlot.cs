using UnityEngine;

/// <summary>
/// This example script shows how to set up an inventory storage slot. Each storage item would have one of these.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Without storage the slot shows no item, and Replace returns the offered item unchanged.
	/// </summary>
	public UIItemStorage storage;
	public int slot = 0;

	// Get the item this slot is hovering over
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	// Try to equip the specified item
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
