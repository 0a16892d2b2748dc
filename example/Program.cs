// The start: builds the example scene on the engine stand-in and plays a short walk through it. It
// does only the engine's part (moving the player, the mouse, the E key, the end trigger, a menu click)
// and prints what the scripts do.
using System;
using UnityEngine;

public static class Program {
	public static void Main() {
		// "Show Tooltip" and "PlayPlayerSound" are for the HUD and the player's sound, which are not
		// in this code: print them, a tip when it changes.
		string[] shown = new string[3];
		Messenger<string, int>.AddListener("Show Tooltip", (text, channel) => {
			if((text ?? "") != shown[channel])
				Console.WriteLine("Show Tooltip [" + channel + "] \"" + (shown[channel] = text ?? "") + "\"");
		});
		Messenger<int, bool>.AddListener("PlayPlayerSound", (id, play) => Console.WriteLine("PlayPlayerSound " + id));
		Scene.Build();
		Engine.Frame();

		Step("at the first door, E", 8, "Door");
		Engine.Run(2.5f);
		Console.WriteLine("Door angle " + GameObject.Find("Door").transform.localEulerAngles.y);
		Messenger<float, int>.Broadcast("GetTrackLength", 1.5f, 1);
		Step("at the locked door, E", 18, "LockedDoor");
		Step("looks at the key and takes it", 24, "Key");
		Step("back at the locked door, E", 18, "LockedDoor");
		Engine.Run(2.5f);
		Console.WriteLine("LockedDoor angle " + GameObject.Find("LockedDoor").transform.localEulerAngles.y);
		Step("takes the foot stool", 29, "FootStool");
		Step("sets it down", 33, "SetStoolTrigger");
		Console.WriteLine("Stool(Clone) at x " + GameObject.Find("Stool(Clone)").transform.position.x);

		Console.WriteLine("-- looks at the shadow for 2 seconds");
		Scene.Walk(57);
		GameObject.Find("Shadow").SendMessage("OnMouseEnter");
		Engine.Run(2);
		GameObject.Find("Shadow").SendMessage("OnMouseExit");
		Console.WriteLine("FearLevel " + ((GlobalVars)UnityEngine.Object.FindObjectOfType(typeof(GlobalVars)))._playerD.FearLevel);

		Console.WriteLine("-- walks into the end trigger");
		Scene.Walk(70);
		GameObject.Find("EndTrigger").SendMessage("OnTriggerEnter");
		Console.WriteLine("-- clicks Start in the main menu");
		Engine.Click(Screen.width / 2 - 30, Screen.height / 2 + 20);
		Engine.Frame();
	}

	/// <summary>
	/// Walks to x, points at the object (the doors are told whether it is one of them), then presses E.
	/// </summary>
	private static void Step(string what, float x, string target) {
		Console.WriteLine("-- " + what);
		Scene.Walk(x);
		GameObject aim = GameObject.Find(target);
		Messenger<bool>.Broadcast("InDoorRange", aim.tag == "Door");
		if(aim.tag != "Door") {
			aim.SendMessage("OnMouseOver");
			Engine.Frame();
			aim.SendMessage("OnMouseExit");
		}
		Engine.Frame();
		Engine.Press(KeyCode.E);
		Engine.Run(0.25f);
	}
}
