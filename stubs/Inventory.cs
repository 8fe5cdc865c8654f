// Working replacement for NGUI's example inventory, written from its callers in src (EquipItems,
// EquipRandomItem, InvAttachmentPoint, UIEquipmentSlot, UIStorageSlot).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem {
	public enum Slot { None, Head, Body, Hands, Weapon, Shield }
	public int id;
	public string name = string.Empty;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	public GameObject attachment;
}

public class InvGameItem {
	public enum Quality { Lowest = 0, Highest = 11 }
	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel = 1;
	public InvGameItem(int id, InvBaseItem baseItem) {
		this.id = id;
		this.baseItem = baseItem;
	}
}

// A scene component holding item templates.
public class InvDatabase : MonoBehaviour {
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list {
		get { return GameObject.scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<InvDatabase>()).Where(d => d != null).ToArray(); }
	}

	public static InvBaseItem FindByID(int id) {
		foreach(InvDatabase db in list)
			foreach(InvBaseItem item in db.items) if(item.id == id) return item;
		return null;
	}
}

// What a unit wears, one item a slot; a worn item's model hangs at the unit's attachment points.
public class InvEquipment : MonoBehaviour {
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item) {
		InvGameItem prev = GetItem(slot);
		items[slot] = item;
		// The attachment points are the game's own script, so they are reached by name.
		foreach(MonoBehaviour m in gameObject.GetComponentsInChildren<MonoBehaviour>()) {
			if(m.GetType().Name != "InvAttachmentPoint") continue;
			dynamic p = m;
			if(p.slot == slot) p.Attach(item != null ? item.baseItem.attachment : null);
		}
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) {
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}
}

public class UIItemStorage : MonoBehaviour {
	public List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace(int slot, InvGameItem item) {
		while(items.Count <= slot) items.Add(null);
		InvGameItem prev = items[slot];
		items[slot] = item;
		return prev;
	}
}

// A clicked slot takes the item in hand and hands back what it held.
public abstract class UIItemSlot : MonoBehaviour {
	public static InvGameItem itemInHand;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
	void OnClick() { itemInHand = Replace(itemInHand); }
}
