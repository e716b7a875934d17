using UnityEngine;

/// <summary>
/// Storage slot extends the UI Item Slot by tying it to an Item Storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Item storage tied to this storage slot.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// The item slot that this component will be observing.
	/// </summary>

	public int slot;

	/// <summary>
	///  Returns the item inside the storage slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the item in the observed inventory slot.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
