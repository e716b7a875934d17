using UnityEngine;

/// <summary>
/// This is a simple test script that will associate an inventory after the game starts.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// List of item IDs to instantiate.
	/// </summary>

	public int[] itemIDs;

	void Start ()
	{
		// A null or empty list skips equipping but still reaches the Destroy below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Get a reference to the inventory component
			InvEquipment inv = GetComponent<InvEquipment>();

			// Ensure that there is a proper inventory
			if (inv == null) inv = gameObject.AddComponent<InvEquipment>();

			// Always start with max quality since it's fair
			const int maxQuality = 12;

			// Instantiate all items from the list and equip them
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				// An unknown ID is logged and skipped, and the rest of the list is still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					// The int Random.Range excludes 12, so quality runs from 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					inv.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// No need to keep this script around
		Destroy(this);
	}
}
