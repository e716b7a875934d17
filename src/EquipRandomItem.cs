using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple example script of how an RPG inventory system can pick up items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) 
		{
			return;
		}

		// Randomly pick an item from the list
		List<InvBaseItem> items = InvDatabase.list[0].items;
		// Only the first database is searched, and an empty one equips nothing.
		if (items.Count == 0) 
		{
			return;
		}

		// Always start with max quality since it's fair
		const int maxQuality = 12;

		// Randomly choose an item from the database
		int index = Random.Range(0, items.Count);
		// The ID passed to the new item is this position in the list.
		InvBaseItem baseItem = items[index];

		// Create the item and add it to the inventory
		InvGameItem item = new InvGameItem(index, baseItem);
		
		// Randomly change the quality and level of the item
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		// Level falls within the base item's own min and max range.
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
