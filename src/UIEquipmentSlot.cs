/*
 * Binds an item slot widget to one slot of an InvEquipment. With no equipment assigned, it shows
 * nothing and Replace hands the given item straight back.
 */
using UnityEngine;

/// <summary>
/// Inventory slot class specialized specifically for equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
