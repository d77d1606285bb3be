using UnityEngine;

/// <summary>
/// Example script showing how new items can be added to your items GameObject.
/// Attach it to the object that has the "Inventory" script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// With no IDs nothing is equipped, but the component is still removed.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int itemQualityChoices = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(id);

				if (template != null)
				{
					InvGameItem item = new InvGameItem(id, template);
					// Random.Range with ints excludes the top value, so quality is 0 to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, itemQualityChoices);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					eq.Equip(item); // Wear the item
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		// Removes only this component, so the items are equipped just once.
		Destroy(this);
	}
}
