using UnityEngine;

/// <summary>
/// Simple script that will randomly equip the game object that has this script with
/// items, given the list of item IDs found in the inventory database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	/// <summary>
	/// Runs once. Unresolved IDs only log a warning, and afterwards only this script is removed,
	/// not the object.
	/// </summary>
	void Start()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();
			// Adds InvEquipment if the object has none, so the items have somewhere to go.
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();

			// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(id, bi);
					gi.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equip.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Remove this script, we don't need it anymore
		Destroy(this);
	}
}
