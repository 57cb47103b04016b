/*
 * Links an inventory slot widget to one slot of an InvEquipment; with no equipment assigned, it
 * shows no item and hands back any item offered.
 */
using UnityEngine;

/// <summary>
/// Inventory slot capable of modifying InvEquipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
