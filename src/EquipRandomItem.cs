using UnityEngine;

/// <summary>
/// Example script showing how potions can be implemented. For every click a random item
/// will be generated with a random level and quality. You can use this code example as
/// a base for random item drops for your RPG.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// Without equipment or items, a click does nothing.
		if (equipment == null) return;

		// Draws only from the first database.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// New instance of this item
		int itemQualityChoices = 12;
		// The top value is excluded, so any index in the list can come up; that index is also used
		// as the item ID.
		int index = Random.Range(0, items.Count);
		InvBaseItem template = items[index];
		InvGameItem item = new InvGameItem(index, template);
		item.quality = (InvGameItem.Quality)Random.Range(0, itemQualityChoices);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
