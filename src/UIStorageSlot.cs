using UnityEngine;

/// <summary>
/// Example script showing how items can be swapped between storage and player,
/// or dropped if not dragged over any other slots.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Without storage, the slot shows nothing and hands a dropped item back unchanged.
	/// </summary>
	public UIItemStorage storage;
	/// <summary>
	/// Index of the storage slot that this shows and replaces.
	/// </summary>
	public int slot;

	// Gets the observed item from inventory
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Item has been dropped onto this slot. Replace the equipment.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
