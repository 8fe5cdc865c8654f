using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach to a button to make this script add a random item when the button is pressed.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// While this is unset, clicks do nothing.
	/// </summary>
	public InvEquipment equipment;

	/// <summary>
	/// Picks only from InvDatabase.list[0]. The list index, not a database ID, goes to InvGameItem,
	/// and quality is 0 to 11 because the upper bound is exclusive.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;

		// Get the list of items in the database
		List<InvBaseItem> items = InvDatabase.list[0].items;
		
		// No items returned
		if (items.Count == 0) return;

		// Random quality bracket
		int maxQuality = 12;

		// Pick a random item
		int index = Random.Range(0, items.Count);

		// Get the reference to the item template in the database
		InvBaseItem baseItem = items[index];

		// Create an in-game item
		InvGameItem item = new InvGameItem(index, baseItem);

		// Random item quality. Excluding 'Invalid' quality.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);

		// Random item level (takes the base item level as its initial line so the item will never have a lower level)
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Add the item to the equipment
		equipment.Equip(item);
	}
}
