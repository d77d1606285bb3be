using UnityEngine;

/// <summary>
/// Example script showing how items can be equipped using drag & drop onto item slots.
/// Attach it to an item slot, then use the item's name as its tag, for example "Amulet" or "Axe".
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Without equipment, the slot shows nothing and hands a dropped item back unchanged.
	/// </summary>
	public InvEquipment equipment;
	/// <summary>
	/// The equipment slot that this shows and replaces.
	/// </summary>
	public InvBaseItem.Slot slot;

	// Gets the observed item from inventory
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Item has been dropped onto this slot. Replace the equipment.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
