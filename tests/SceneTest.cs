using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the Messenger are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new example scene, as the start builds it, after its first frame; it
/// records the tips and player sounds that the scripts broadcast, and what the engine prints.
/// </summary>
public abstract class SceneTest {
	protected List<(string text, int channel)> tips = new List<(string, int)>();
	protected List<int> sounds = new List<int>();
	protected StringWriter printed = new StringWriter();

	protected SceneTest() {
		Clear();
		Messenger<string, int>.AddListener("Show Tooltip", (text, channel) => tips.Add((text, channel)));
		Messenger<int, bool>.AddListener("PlayPlayerSound", (id, play) => sounds.Add(id));
		Scene.Build();
		Engine.Frame();
	}

	/// <summary>
	/// Drops the scene and every listener, and records what the engine prints from here on.
	/// </summary>
	protected void Clear() {
		Engine.Reset();
		MessengerInternal.eventTable.Clear();
		Console.SetOut(printed);
	}

	protected static T Find<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static void PressE() {
		Engine.Press(KeyCode.E);
		Engine.Run(0.25f);
	}
}
