using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how to equip the player with a random item from the database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	/// <summary>
	/// Target equipment. Nothing is equipped while this field is empty.
	/// </summary>

	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database is used, and an empty one equips nothing.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Since we don't want to include the Unique qualities, we won't try to equip completely unique
		// items. This allows us to avoid the "Unique variant not found" warning message that appears
		// if the target item has a matching unique variant. Number of Item.Quality enum values.
		int qualityEnumLength = 12;

		// Pick a random item from the item database
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		// The list index is used as the item ID here.
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)(Random.Range(0, qualityEnumLength));
		// The level is drawn between the base item's minimum and maximum.
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip the target item
		equipment.Equip(item);
	}
}
