/*
 * Exercises the leaderboard wrapper, the inventory components and the console example against the
 * host's fakes of the platform services. Leaderboard calls sign in first when signed out, and the
 * shown cases all end with fProcessing false, with fProcessSuccess reporting the outcome.
 * Inventory tests build items, an equipment holder and attachment points by hand, then run a frame
 * or send OnClick to move items between hand, bag and slot. The last test runs Program.Main and
 * reads its console output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class ServiceTests {
	[Fact]
	public void SignedOutLeaderboardRequestsSignInFirstAndFailuresClearProcessing() {
		Game.Fresh();
		Debug.messages.Clear();
		GLeaderboard.SubmitScore("YOUR_LEADERBOARD_ID_3", 42);
		// The player starts signed out, so the log shows a sign-in before the submit.
		Assert.Equal(new[] { "SignIn Succes!", "submitScore YOUR_LEADERBOARD_ID_3 42", "Submitting success!" }, Debug.messages);
		Assert.False(GLeaderboard.fProcessing);
		Assert.True(GLeaderboard.fProcessSuccess);
		Assert.Equal(42, PlayGameServices.scores["YOUR_LEADERBOARD_ID_3"]);

		// The ID for level 11, past the ten levels, makes the submit fail, yet the busy flag is
		// still cleared.
		GLeaderboard.SubmitScore(ConstValue.GetLeaderboardID(11), 1);
		Assert.False(GLeaderboard.fProcessing);
		Assert.False(GLeaderboard.fProcessSuccess);

		// Signed out and offline, sign-in fails, so showing the leaderboards reports failure
		// without staying busy.
		PlayGameServices.signedIn = false;
		PlayGameServices.offline = true;
		GLeaderboard.ShowAllLeaderboards();
		Assert.False(GLeaderboard.fProcessing);
		Assert.False(GLeaderboard.fProcessSuccess);
		Assert.False(PlayGameServices.isSignedIn());
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAttachesModelsAndRemovesItself() {
		Game.Fresh();
		GameObject model = new GameObject("Sword");
		Resources.Add("Test/Sword", model);
		GameObject axe = new GameObject("Axe");
		Resources.Add("Test/Axe", axe);
		InvDatabase db = new GameObject("Db").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id = 7, slot = InvBaseItem.Slot.Weapon, minItemLevel = 2, maxItemLevel = 4, attachment = model });
		db.items.Add(new InvBaseItem { id = 8, slot = InvBaseItem.Slot.Weapon, attachment = axe });
		GameObject unit = new GameObject("Unit");
		InvAttachmentPoint hand = new GameObject("Hand").AddComponent<InvAttachmentPoint>();
		hand.transform.parent = unit.transform;
		hand.slot = InvBaseItem.Slot.Weapon;
		EquipItems equip = unit.AddComponent<EquipItems>();
		equip.itemIDs = new[] { 99, 7 };
		Debug.messages.Clear();
		// On its first frame EquipItems logs and skips the unknown 99 and equips 7 at a level
		// within its 2 to 4 range and one of 12 qualities. It places the model at the matching
		// attachment point and then removes itself.
		Host.Frame();
		Assert.Contains("Warning: Can't resolve the item ID of 99", Debug.messages);
		Assert.Null(unit.GetComponent<EquipItems>());
		InvGameItem worn = unit.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal(7, worn.id);
		Assert.InRange(worn.itemLevel, 2, 4);
		Assert.InRange((int)worn.quality, 0, 11);
		Transform child = hand.transform.FindChild("Sword");
		Assert.Equal(hand.transform.position, child.position);

		InvEquipment eq = unit.GetComponent<InvEquipment>();
		// The same base item keeps the attached model, a different one destroys it (a destroyed
		// object tests false) and attaches its own, and null removes it.
		eq.Replace(InvBaseItem.Slot.Weapon, new InvGameItem(7, db.items[0]));
		Assert.Same(child, hand.transform.FindChild("Sword"));
		eq.Replace(InvBaseItem.Slot.Weapon, new InvGameItem(8, db.items[1]));
		Assert.False(child);
		Assert.NotNull(hand.transform.FindChild("Axe"));
		eq.Replace(InvBaseItem.Slot.Weapon, null);
		Assert.Null(hand.transform.FindChild("Axe"));

		EquipRandomItem button = new GameObject("Random").AddComponent<EquipRandomItem>();
		// The first click has no equipment to act on, and once one is set a click equips a random
		// weapon with its model.
		button.gameObject.SendMessage("OnClick");
		button.equipment = eq;
		button.gameObject.SendMessage("OnClick");
		InvGameItem item = eq.GetItem(InvBaseItem.Slot.Weapon);
		Assert.NotNull(hand.transform.FindChild(item.baseItem.attachment.name));
	}

	[Fact]
	public void ClickingASlotSwapsTheItemInHand() {
		Game.Fresh();
		InvBaseItem helm = new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Head };
		InvGameItem a = new InvGameItem(1, helm), b = new InvGameItem(2, helm);
		UIItemStorage storage = new GameObject("Bag").AddComponent<UIItemStorage>();
		storage.Replace(2, a);
		UIStorageSlot slot = new GameObject("BagSlot").AddComponent<UIStorageSlot>();
		slot.storage = storage;
		slot.slot = 2;
		UIItemSlot.itemInHand = b;
		// Clicking a bag slot swaps the held item with the stored one.
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(a, UIItemSlot.itemInHand);
		Assert.Same(b, storage.GetItem(2));

		UIEquipmentSlot head = new GameObject("HeadSlot").AddComponent<UIEquipmentSlot>();
		head.slot = InvBaseItem.Slot.Head;
		// An equipment slot without equipment leaves the hand unchanged, while with equipment it
		// puts the helm on and empties the hand.
		head.gameObject.SendMessage("OnClick");
		Assert.Same(a, UIItemSlot.itemInHand);
		head.equipment = new GameObject("Unit").AddComponent<InvEquipment>();
		head.gameObject.SendMessage("OnClick");
		Assert.Null(UIItemSlot.itemInHand);
		Assert.Same(a, head.equipment.GetItem(InvBaseItem.Slot.Head));
		// A bag slot without storage leaves the held item where it is.
		slot.storage = null;
		UIItemSlot.itemInHand = b;
		slot.gameObject.SendMessage("OnClick");
		Assert.Same(b, UIItemSlot.itemInHand);
	}

	[Fact]
	public void TheExamplePlaysALevelFromTheMenuToTheResults() {
		Game.Fresh();
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is restored in finally, so a failing run can't leave later tests writing
		// into this buffer.
		Console.SetOut(output);
		try {
			Program.Main();
		} finally {
			Console.SetOut(console);
		}
		string text = output.ToString();
		Assert.Contains("Result: Accomplished! coins X 1000, lost X 0", text);
		Assert.Contains("Game Center: Submit Success!", text);
		Assert.Contains("Back in MainMenu: saved coins 3500, exp 1", text);
	}
}
