/*
 * Tests sharing a best score from the ranking screen, and the inventory example scene. Sharing
 * reads the stored top score of the mode the ranking shows, signs in through the Facebook class
 * and records each post in its request list. The inventory tests load the scene, then reach the
 * equipment on Character, the worn item of each slot and the attachment point named after the slot
 * plus " Point", to check wearing, random changes, models, slot clicks and the viewport.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ShareTests : Game
{
	[Fact]
	public void ShareSignsInThenPostsTheBestScoreOfTheShownMode ()
	{
		// Key mode_N_score_0 holds mode N's top score, 0 being life mode and 1 time mode, so the
		// first post uses 120 and the post after Next uses 75.
		PlayerPrefs.SetInt("mode_0_score_0", 120);
		PlayerPrefs.SetInt("mode_1_score_0", 75);
		Do("click Ranking", "click Share");
		Assert.True(Facebook.GetFacebook().sessionValid);
		Assert.Single(Facebook.requests);
		Assert.StartsWith("facebook POST me/feed message=\"You has reached 120 scores in Life Mode.\" link=\"https://", Facebook.requests[0]);
		Assert.Contains(" picture=\"https://", Facebook.requests[0]);

		Do("click Next - Button", "click Share");
		Assert.Equal(2, Facebook.requests.Count);
		Assert.Contains("You has reached 75 scores in Time Mode.", Facebook.requests[1]);
	}
}

public class InventoryTests : Game
{
	static InvEquipment Equipment { get { return Get<InvEquipment>("Character"); } }
	static InvGameItem Worn (InvBaseItem.Slot slot) { return Equipment.GetItem(slot); }
	static Transform Point (InvBaseItem.Slot slot) { return GameObject.Find(slot + " Point").transform; }

	[Fact]
	public void EquipItemsWearsTheKnownItemsAndWarnsOfTheUnknownOne ()
	{
		StringWriter output = new StringWriter();
		// Console output is caught while the scene loads, then pointed back at standard output
		// with AutoFlush so later writes still show.
		System.Console.SetOut(output);
		Do("load InventoryExample");
		System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Contains("warning: Can't resolve the item ID of 7", output.ToString());
		foreach (InvGameItem item in new[] { Worn(InvBaseItem.Slot.Weapon), Worn(InvBaseItem.Slot.Amulet) }) {
			Assert.InRange((int)item.quality, 0, 11);
			Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		}
		Assert.Equal("Sword", Worn(InvBaseItem.Slot.Weapon).name);
		Assert.Equal("Amulet", Worn(InvBaseItem.Slot.Amulet).name);
		// EquipItems is gone from Character once it has run.
		Assert.Null(Get<EquipItems>("Character"));
	}

	[Fact]
	public void EachClickWearsARandomItemOfTheFirstDatabaseInItsSlot ()
	{
		Do("load InventoryExample");
		var seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 20; ++i) {
			InvGameItem weapon = Worn(InvBaseItem.Slot.Weapon), amulet = Worn(InvBaseItem.Slot.Amulet);
			Do("click Random Item");
			InvGameItem changed = Worn(InvBaseItem.Slot.Weapon) != weapon ? Worn(InvBaseItem.Slot.Weapon) : Worn(InvBaseItem.Slot.Amulet);
			// The exclusive or demands that exactly one of the two slots changed on each click.
			Assert.True(Worn(InvBaseItem.Slot.Weapon) != weapon ^ Worn(InvBaseItem.Slot.Amulet) != amulet);
			Assert.Same(InvDatabase.list[0].items[changed.id], changed.baseItem);
			seen.Add(changed.name);
		}
		Assert.Equal(4, seen.Count);
	}

	[Fact]
	public void AttachmentPointsShowTheWornItem ()
	{
		Do("load InventoryExample");
		Assert.Equal("Sword Model(Clone)", Point(InvBaseItem.Slot.Weapon).GetChild(0).name);
		GameObject sword = Point(InvBaseItem.Slot.Weapon).GetChild(0).gameObject;
		Assert.Equal(Point(InvBaseItem.Slot.Weapon).position, sword.transform.position);

		Equipment.Equip(new InvGameItem(1, InvDatabase.FindByID(1)));
		// Destroy acts at the end of a frame, so one frame must pass before the old sword reads as
		// null and the point holds a single child.
		Engine.Frame();
		Assert.True(sword == null);
		Assert.Equal(1, Point(InvBaseItem.Slot.Weapon).childCount);
		Assert.Equal("Axe", Point(InvBaseItem.Slot.Weapon).GetChild(0).GetComponent<TextMesh>().text);

		Equipment.Replace(InvBaseItem.Slot.Weapon, null);
		Engine.Frame();
		Assert.Equal(0, Point(InvBaseItem.Slot.Weapon).childCount);
	}

	[Fact]
	public void ClicksOnSlotsTakeUpPutDownAndSwapItems ()
	{
		Do("load InventoryExample", "click Weapon Slot");
		Assert.Equal("", Text("Weapon Slot"));
		// The held sword is not placed here: this slot stays blank and Storage 0 takes the sword
		// next.
		Do("click Empty Slot");
		Assert.Equal("", Text("Empty Slot"));
		Do("click Storage 0");
		Assert.Equal("Sword", Text("Storage 0"));
		Do("click Amulet Slot", "click Storage 0");
		Assert.Equal("Amulet", Text("Storage 0"));
		Do("click Weapon Slot");
		Assert.Equal("Sword", Text("Weapon Slot"));
		Do("click Storage 0");
		Assert.Equal("", Text("Storage 0"));
		Do("click Amulet Slot");
		Assert.Equal("Amulet", Text("Amulet Slot"));
	}

	[Fact]
	public void ViewportFollowsItsCornersOnScreen ()
	{
		Do("load InventoryExample");
		Camera view = Get<Camera>("Viewport Camera");
		Assert.Equal(0.25f, view.rect.x, 3);
		Assert.Equal(0.278f, view.rect.y, 3);
		Assert.Equal(0.5f, view.rect.width, 3);
		Assert.Equal(0.556f, view.rect.height, 3);
		Assert.Equal(0.556f, view.orthographicSize, 3);
	}
}
