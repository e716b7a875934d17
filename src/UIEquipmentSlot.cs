using UnityEngine;

/// <summary>
/// Equipment slot extends the UI Item Slot by tying it to the Inventory.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Inventory that will be used to equip this item.
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Equipment slot this object is supposed to be contain. Each item can be worn in the appropriate slot.
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	///  Returns the item that this slot is observing.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the item in the observed inventory slot.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
