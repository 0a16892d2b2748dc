// The example scene, built in code on the engine stand-in where the engine would load it from a scene
// file; the objects stand along the x axis, a few units apart.
using UnityEngine;

public static class Scene {
	public static void Build() {
		Make("Player", "Player", 0, 0).AddComponent<Animation>();
		GameObject manager = Make("GameManager", "Untagged", 0, 0);
		manager.AddComponent<ItemData>();
		manager.AddComponent<GlobalVars>();
		Door("Door", 10, 0);
		// KeyReq 1 matches the ItemID of the key made below, so only this door waits for the key.
		Doors locked = Door("LockedDoor", 20, 1);
		locked.DoorOpenSoundID = 6;
		locked.LockedDoorSnd = new AudioClip { name = "locked" };
		locked.PlayTheDoorLockSoundMoustacheEffectForTheLockedDoorInQuestion = true;
		Item("Key", 1, 25);
		Item("FootStool", 7, 30);
		Item("SetStoolTrigger", 12, 34);
		Colliders(34, "stool_top", "stool_ramp4");
		Item("Chair", 6, 40);
		Item("chair_trigger_zone", 13, 44);
		Colliders(44, "chair_top", "chair_ramp1", "chair_ramp2");
		// Six collectables share ID 11; ItemTests expects one press of E here to take all six,
		// into a slot of 5 and a slot of 1.
		for(int i = 0; i < 6; i++)
			Item("Collectable", 11, 50);
		Item("Battery", 10, 55);
		Item("Battery", 10, 55);
		// The pieces that placing the stool and the chair copy, hidden away from the walk.
		Item("Stool", 7, -100).renderer.enabled = false;
		// The chair trigger copies this lower-case "stool", so its copy is named "stool(Clone)",
		// apart from the foot stool's "Stool(Clone)".
		Item("stool", 6, -200).renderer.enabled = false;
		// With a reach of 5 from x 60, the walk's x 56 and 57 are in reach and x 54 is not.
		FearObject fear = Make("Shadow", "Untagged", 60, 0).AddComponent<FearObject>();
		fear.InitialFear = 10;
		fear.FearPerSecond = 2;
		fear.MaxDistance = 5;
		fear.FearSound = new AudioClip { name = "scream" };
		EndGame end = Make("EndTrigger", "Untagged", 70, 0).AddComponent<EndGame>();
		// KeyReqIdThang 1 is the key's ItemID, so the ending needs the key held.
		end.KeyReqIdThang = 1;
		end._endAnimation = "Ending";
		end._endAudioTrack = 30;
		Make("MainMenu", "Untagged", 0, 0).AddComponent<MainMenuGUI>();
	}

	public static void Walk(float x) {
		GameObject.Find("Player").transform.position = new Vector3(x, 0, 0);
	}

	/// <summary>
	/// The GameObject constructor adds the object to the engine's scene, so Find can see it before
	/// this returns.
	/// </summary>
	public static GameObject Make(string name, string tag, float x, float z) {
		GameObject made = new GameObject(name);
		made.tag = tag;
		made.transform.position = new Vector3(x, 0, z);
		return made;
	}

	public static InteractObject Item(string name, int id, float x) {
		GameObject made = Make(name, "Object", x, 0);
		made.AddComponent<Renderer>();
		InteractObject item = made.AddComponent<InteractObject>();
		item.ItemID = id;
		return item;
	}

	private static Doors Door(string name, float x, int keyReq) {
		Doors door = Make(name, "Door", x, 0).AddComponent<Doors>();
		// The hinge is its own object, one unit along z from the door, and the door turns round
		// it.
		door.PivotPoint = Make(name + "Hinge", "Untagged", x, 1).transform;
		door.MaxRot = 270;
		door.MoveSpeed = 45;
		door.KeyReq = keyReq;
		return door;
	}

	/// <summary>
	/// These colliders start disabled; placing the stool or the chair enables them.
	/// </summary>
	private static void Colliders(float x, params string[] names) {
		foreach(string name in names)
			Make(name, "Untagged", x, 0).AddComponent<Collider>().enabled = false;
	}
}
