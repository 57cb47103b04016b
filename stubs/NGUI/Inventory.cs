// Stand-in for NGUI's example inventory: item templates in databases, items made from them,
// equipment slots, and the UI slot that swaps items on a tap.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Boots }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }
	public readonly int baseItemID;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	public InvGameItem(int id, InvBaseItem bi) { baseItemID = id; baseItem = bi; }
	public string name => quality + " " + baseItem.name;
}

/// <summary>A set of item templates; every enabled database in the scene is in `list`.</summary>
public class InvDatabase : MonoBehaviour
{
	public static readonly List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}

/// <summary>What a character wears: one item in each slot.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item into its base item's slot; gives back the item it replaced.</summary>
	public InvGameItem Equip(InvGameItem item) => Replace(item.baseItem.slot, item);

	/// <summary>Puts the item into the slot and gives back the slot's item; an item of another slot is given back.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		if (item == null) items.Remove(slot); else items[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) => items.TryGetValue(slot, out InvGameItem item) ? item : null;
}

/// <summary>A slot on screen: a tap swaps the item in hand with the slot's; its label names the slot's item.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item picked up by the last tap, if any.</summary>
	public static InvGameItem itemInHand;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { itemInHand = Replace(itemInHand); }

	void Update()
	{
		if (label != null) label.text = observedItem != null ? observedItem.name : "";
	}
}

public static class NGUITools
{
	/// <summary>A whole number from min to max, both included.</summary>
	public static int RandomRange(int min, int max) => min >= max ? min : Random.Range(min, max + 1);
}
