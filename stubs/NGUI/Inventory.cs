// Stand-in for the base classes of NGUI's inventory example: items, a database, equipment that
// attaches its items' prefabs, a storage and the slots that show them and swap with the cursor.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Body, Head }
	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 1;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Worn, Plain, Sturdy, Fine, Good, Superior, Rare, Exotic, Epic, Legendary, Mythic }
	public int id;
	public InvBaseItem baseItem;
	public int itemLevel = 1;
	public Quality quality;
	public string name => baseItem.name;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() => list.Add(this);
	void OnDisable() => list.Remove(this);

	public static InvBaseItem FindByID(int id) => list.SelectMany(d => d.items).FirstOrDefault(i => i.id == id);
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) => Replace(item.baseItem.slot, item);

	// Puts the item in the slot and its prefab on the slot's attachment points (InvAttachmentPoint,
	// the game's own class); returns the item it replaces.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem old = GetItem(slot);
		items[slot] = item;
		foreach (dynamic point in gameObject.GetComponentsInChildren<MonoBehaviour>().Where(c => c.GetType().Name == "InvAttachmentPoint"))
			if (point.slot == slot) point.Attach(item?.baseItem.attachment);
		return old;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot) => items.GetValueOrDefault(slot);
}

public class UIItemStorage : MonoBehaviour
{
	public readonly List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) => slot < items.Count ? items[slot] : null;

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem old = items[slot];
		items[slot] = item;
		return old;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The item held on the cursor.
	public static InvGameItem held;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() => held = Replace(held);

	void Update() => label.text = observedItem?.name ?? "";
}
