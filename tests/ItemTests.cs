/*
 * Checks taking, showing and placing items. The player is walked near an item and E is pressed.
 * Results are read from ItemData's inventory slots, the tips and sounds that SceneTest records,
 * and which objects are left in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : SceneTest {
	private ItemData items => Find<ItemData>("GameManager");

	/// <summary>
	/// Each filled slot is encoded as ID times 10 plus count, so 115 is five of ID 11 and 101 is
	/// one of ID 10.
	/// </summary>
	private int[] Held() {
		return items._invData.Where(slot => slot.ID != 0).Select(slot => slot.ID * 10 + slot.Count).ToArray();
	}

	private void Take(float x) {
		Scene.Walk(x);
		PressE();
	}

	[Fact]
	public void HoveringAnItemInReachShowsItsDescriptionUntilLeft() {
		InteractObject key = Find<InteractObject>("Key");
		Color before = key.renderer.material.GetColor("_Color");
		// x 22.9 is 2.1 from the key at 25 and out of reach, so the colour stays the same; at x 24
		// it turns yellow.
		Scene.Walk(22.9f);
		key.OnMouseOver();
		Assert.Equal(before, key.renderer.material.GetColor("_Color"));
		Scene.Walk(24);
		key.OnMouseOver();
		Assert.Equal(Color.yellow, key.renderer.material.GetColor("_Color"));
		Assert.Equal(new[] { ("A Small Gold Key", 1) }, tips);
		key.OnMouseExit();
		Assert.Equal(before, key.renderer.material.GetColor("_Color"));
		Engine.Frame();
		// The tip is cleared by the next frame, with a null text on channel 0.
		Assert.Equal(((string)null, 0), tips.Last());
	}

	[Fact]
	public void AfterAnItemIsTakenTheNextOneHoveredShowsItsOwnDescription() {
		Scene.Walk(24);
		Find<InteractObject>("Key").OnMouseOver();
		PressE();
		Scene.Walk(29);
		Find<InteractObject>("FootStool").OnMouseOver();
		Assert.Equal(("A Foot Stool", 1), tips.Last());
	}

	[Fact]
	public void EInReachTakesTheItemIntoTheFirstFreeSlot() {
		Take(24);
		Assert.Equal(new[] { 11 }, Held());
		Assert.Equal(new[] { 17 }, sounds);
		Assert.Null(GameObject.Find("Key"));
	}

	[Fact]
	public void TheCatalogueRulesDecideWhatIsTaken() {
		Take(50);
		Assert.Equal(new[] { 115, 111 }, Held());
		Assert.Null(GameObject.Find("Collectable"));
		Take(55);
		Assert.Equal(new[] { 115, 111, 101 }, Held());
		Assert.NotNull(GameObject.Find("Battery"));
		// An ItemID of 0 is not taken, and with every slot holding ID 5 the foot stool finds no
		// room.
		Find<InteractObject>("Key").ItemID = 0;
		Take(24);
		Assert.NotNull(GameObject.Find("Key"));
		foreach(Inventory slot in items._invData)
			slot.ID = 5;
		Take(29);
		Assert.Contains(("No room homie", 2), tips);
		Assert.NotNull(GameObject.Find("FootStool"));
	}

	[Fact]
	public void TheFootStoolIsSetDownAtItsTriggerOnlyWhenHeld() {
		// At the trigger without the foot stool held, nothing is placed.
		Take(33);
		Assert.Null(GameObject.Find("Stool(Clone)"));
		Take(29);
		Take(33);
		Assert.Equal(34, GameObject.Find("Stool(Clone)").transform.position.x);
		Assert.True(Find<Collider>("stool_top").enabled && Find<Collider>("stool_ramp4").enabled);
		Assert.Null(GameObject.Find("SetStoolTrigger"));
		Assert.Empty(Held());
		Assert.Contains(("You set the footstool down", 2), tips);
		PressE();
		Assert.NotNull(GameObject.Find("Stool(Clone)"));
	}

	[Fact]
	public void TheChairIsSetDownAtItsTrigger() {
		// x 39 takes the chair at 40, and x 43 reaches its trigger at 44, which copies the hidden
		// "stool".
		Take(39);
		Take(43);
		Assert.Equal(44, GameObject.Find("stool(Clone)").transform.position.x);
		Assert.True(Find<Collider>("chair_top").enabled && Find<Collider>("chair_ramp1").enabled && Find<Collider>("chair_ramp2").enabled);
		Assert.Null(GameObject.Find("chair_trigger_zone"));
		Assert.Empty(Held());
		Assert.Contains(("You set the chair down", 2), tips);
	}

	[Fact]
	public void RemoveItemInvTakesOneFromTheSlot() {
		// Each broadcast takes one from the slot with that ID, so a count of 3 becomes 2 and a
		// count of 1 empties the slot.
		items._invData[0] = new Inventory(5, 3, 100);
		items._invData[1] = new Inventory(8, 1, 100);
		Messenger<int>.Broadcast("RemoveItemInv", 5);
		Messenger<int>.Broadcast("RemoveItemInv", 8);
		Assert.Equal(new[] { 52 }, Held());
	}

	[Fact]
	public void TheEndTriggerEndsTheGameOnlyWithTheKeyHeld() {
		GameObject.Find("EndTrigger").SendMessage("OnTriggerEnter");
		Assert.DoesNotContain("Animation.Play", printed.ToString());
		Take(24);
		GameObject.Find("EndTrigger").SendMessage("OnTriggerEnter");
		Assert.Contains("Animation.Play Ending on Player", printed.ToString());
		Assert.Equal(new[] { 17, 30 }, sounds);
	}
}
