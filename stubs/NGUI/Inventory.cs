// Stand-in for the NGUI inventory example classes: items, databases, equipment, storage and item slots.
// Written from the game's calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem {
	public enum Slot { None, Weapon, Shield, Body, Head }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel;
	public int maxItemLevel;
	public GameObject attachment;
}

public class InvGameItem {
	public enum Quality { Q1, Q2, Q3, Q4, Q5, Q6, Q7, Q8, Q9, Q10, Q11, Q12 }
	public Quality quality;
	public int itemLevel;
	public int id { get; private set; }
	public InvBaseItem baseItem { get; private set; }
	public InvGameItem (int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
}

// The enabled databases are listed; an item is found by its id in any of them.
public class InvDatabase : MonoBehaviour {
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }

	public static InvBaseItem FindByID (int id) { return list.SelectMany(d => d.items).FirstOrDefault(i => i.id == id); }
}

// One item per slot; the new item's prefab is attached to this object's attachment point of that slot.
public class InvEquipment : MonoBehaviour {
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item) {
		// Each item is worn in its own slot only.
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		// InvAttachmentPoint is the game's own class, reached by name.
		foreach (dynamic point in GetComponentsInChildren<MonoBehaviour>().Where(m => m.GetType().Name == "InvAttachmentPoint"))
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot) { InvGameItem item; items.TryGetValue(slot, out item); return item; }
}

public class UIItemStorage : MonoBehaviour {
	public int maxItemCount = 8;
	List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem (int slot) { return slot < items.Count ? items[slot] : null; }

	public InvGameItem Replace (int slot, InvGameItem item) {
		if (slot >= maxItemCount) return item;
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

// A click swaps the item held on the cursor with the slot's.
public abstract class UIItemSlot : MonoBehaviour {
	public static InvGameItem held;
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);
	void OnClick () { held = Replace(held); }
}
