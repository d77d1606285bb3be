// Small replacement for the NGUI plug-in's inventory example (not NGUI's code): items, databases,
// equipment, storage and item slots, with what the game's example scripts call.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Amulet }

	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	/// <summary>The visual that an InvAttachmentPoint of this slot shows while the item is worn.</summary>
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Junk, Poor, Common, Decent, Good, Fine, Great, Superb, Rare, Exotic, Mythic, Legendary }

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem (int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

	public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>The databases in the scene.</summary>
	public static InvDatabase[] list
	{
		get { return System.Array.ConvertAll(Resources.FindObjectsOfTypeAll(typeof(InvDatabase)), o => (InvDatabase)o); }
	}

	/// <summary>An ID is the item's index in the first database; null when there is none.</summary>
	public static InvBaseItem FindByID (int id)
	{
		InvDatabase[] dbs = list;
		return dbs.Length > 0 && id >= 0 && id < dbs[0].items.Count ? dbs[0].items[id] : null;
	}
}

/// <summary>What a character wears, one item a slot, shown on its InvAttachmentPoint children.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Wears the item in that slot and returns the one it held; an item of another slot is handed back.</summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		// The attachment points are the game's scripts, compiled after this plug-in, so they are reached by name.
		foreach (MonoBehaviour point in GetComponentsInChildren<MonoBehaviour>()) {
			System.Type type = point.GetType();
			if (type.Name == "InvAttachmentPoint" && slot.Equals(type.GetField("slot").GetValue(point)))
				type.GetMethod("Attach").Invoke(point, new object[] { item != null ? item.baseItem.attachment : null });
		}
		return prev;
	}
}

public class UIItemStorage : MonoBehaviour
{
	readonly List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot) { return slot < mItems.Count ? mItems[slot] : null; }

	/// <summary>Puts the item in that place and returns the one it held.</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

/// <summary>A tap swaps the item held by the pointer with the slot's; the label shows the slot's item.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	static InvGameItem mHeld;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick () { mHeld = Replace(mHeld); }

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}
