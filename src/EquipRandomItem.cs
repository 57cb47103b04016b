using UnityEngine;

/// <summary>
/// Simple example script of an "equip" button that will create and equip a new item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Find all item IDs
		var baseItems = InvDatabase.list[0].items;
		// An empty list returns early, because any index into it would be out of range.
		if (baseItems.Count == 0) return;

		// This calculation influences the maximum rarity of the item
		var maxQuality = 12;

		// Randomly select an item
		int id = Random.Range(0, baseItems.Count);
		// Random.Range excludes Count, so the index is always valid. The same index is passed as
		// the item ID.
		var baseItem = baseItems[id];

		// Randomly create the item and make it equippable
		var gi = new InvGameItem(id, baseItem);
		gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		gi.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(gi);
	}
}
