/*
 * Checks level 3's equipment, attachment points, item slots and camera viewport, mixing host
 * commands with direct calls on the scene's components. Changes made between commands take effect
 * at the next wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static InvBaseItem.Slot;

// Level 3: the NGUI inventory example.
public class InventoryTests : GameTest
{
	/// <summary>
	/// Looked up on each use, since a load or a Destroy can leave a different InvEquipment on
	/// Character.
	/// </summary>
	static InvEquipment Equipment => Find<InvEquipment>("Character");

	[Fact]
	public void EquipItemsEquipsTheListedIdsAndRemovesItself()
	{
		Run("load 3");
		// ID 9 has no item, so it is logged and skipped, while 1 and 3 equip the sword and the
		// armor.
		Find<EquipItems>("Character").itemIDs = new[] { 1, 9, 3 };
		Assert.Contains("Can't resolve the item ID of 9", Run("wait 0.1"));
		InvGameItem sword = Equipment.GetItem(Weapon);
		Assert.Equal("Sword", sword.name);
		Assert.InRange(sword.itemLevel, 1, 5);
		Assert.Equal("Armor", Get("BodySlot", "text"));
		Assert.Null(Find<EquipItems>("Character"));
		Run("load 3");
		// Even with the equipment destroyed before the first wait, the sword is equipped, so a new
		// InvEquipment turns up on Character.
		Object.Destroy(Equipment);
		Run("wait 0.1");
		Assert.Equal("Sword", Equipment.GetItem(Weapon).name);
	}

	[Fact]
	public void AttachmentPointsHoldACopyOfTheEquippedPrefab()
	{
		Run("load 3", "wait 0.1");
		Transform point = Find<Transform>("WeaponPoint");
		GameObject sword = point.children.Single().gameObject;
		Assert.Equal("SwordModel(Clone)", sword.name);
		Assert.Equal(point.position, sword.transform.position);
		Assert.Equal(Vector3.one, sword.transform.localScale);
		InvBaseItem[] items = Find<InvDatabase>("Database").items.ToArray();
		// The same base item keeps the existing model; a different one destroys it, which the bool
		// operator shows as false.
		Equipment.Replace(Weapon, new InvGameItem(1, items[0]));
		Assert.Same(sword, point.children.Single().gameObject);
		Equipment.Replace(Weapon, new InvGameItem(2, items[1]));
		Assert.False(sword);
		Assert.Equal("AxeModel(Clone)", point.children.Single().name);
		Equipment.Replace(Weapon, null);
		Assert.Empty(point.children);
	}

	[Fact]
	public void RandomItemIsEquippedOnClick()
	{
		Run("load 3", "wait 0.1");
		InvGameItem weapon = Equipment.GetItem(Weapon), body = Equipment.GetItem(Body);
		Run("send EquipRandom OnClick");
		Assert.True(Equipment.GetItem(Weapon) != weapon || Equipment.GetItem(Body) != body);
		weapon = Equipment.GetItem(Weapon);
		body = Equipment.GetItem(Body);
		Find<EquipRandomItem>("EquipRandom").equipment = null;
		Run("send EquipRandom OnClick");
		Find<EquipRandomItem>("EquipRandom").equipment = Equipment;
		Find<InvDatabase>("Database").items.Clear();
		// Neither the missing equipment nor the empty database may change the items or throw.
		Run("send EquipRandom OnClick");
		Assert.Same(weapon, Equipment.GetItem(Weapon));
		Assert.Same(body, Equipment.GetItem(Body));
	}

	[Fact]
	public void SlotsShowTheirItemAndSwapWithTheCursor()
	{
		Run("load 3", "wait 0.1", "send WeaponSlot OnClick");
		Assert.Equal("Sword", Get("UIItemSlot", "held.name"));
		Run("send StorageSlot0 OnClick");
		Assert.Equal("null", Get("UIItemSlot", "held"));
		Assert.Equal("", Get("WeaponSlot", "text"));
		Assert.Equal("Sword", Get("StorageSlot0", "text"));
		Find<UIStorageSlot>("StorageSlot0").storage = null;
		Run("send BodySlot OnClick", "send StorageSlot0 OnClick");
		Assert.Equal("", Get("StorageSlot0", "text"));
		Assert.Equal("Armor", Get("UIItemSlot", "held.name"));
	}

	[Fact]
	public void ViewportFollowsTheAnchors()
	{
		Run("load 3", "wait 0.1");
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), Find<Camera>("ViewCamera").rect);
		Assert.Equal(120, Find<Camera>("ViewCamera").orthographicSize);
		// On the 800 x 480 screen x 200 is the old right edge (600 / 800 = 0.75) and y -240 is the
		// bottom, so the rect grows down to height 0.75, and the size becomes half of 0.75 x 480,
		// which is 180.
		Run("set bottomRight transform.position 200 -240 0", "wait 0.02");
		Assert.Equal(new Rect(0.25f, 0, 0.5f, 0.75f), Find<Camera>("ViewCamera").rect);
		Assert.Equal(180, Find<Camera>("ViewCamera").orthographicSize);
	}
}
