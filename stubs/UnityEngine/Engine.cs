// Stand-in for the Unity engine, not a renderer: its part of running scripts (the frame loop, time,
// input, coroutines) and the services that src/ calls, which print what the engine would play or
// show. Engine itself is the stand-in's own: Unity has no such class. It holds the scene and lets a
// host step frames, press keys and click, as a player at the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		private static List<(MonoBehaviour owner, IEnumerator routine, float at, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		private static int frameCount;
		private static KeyCode? pressed;
		internal static KeyCode? keyDown, keyUp;
		private static Vector3? clicked;
		internal static Vector3? click;

		/// <summary>
		/// The key goes down in the next frame and up in the one after.
		/// </summary>
		public static void Press(KeyCode key) {
			pressed = key;
		}

		/// <summary>
		/// A mouse click at a point of the screen, in GUI coordinates, in the next frame.
		/// </summary>
		public static void Click(float x, float y) {
			clicked = new Vector3(x, y, 0);
		}

		/// <summary>
		/// Drops the whole scene without calling any script, and starts time again.
		/// </summary>
		public static void Reset() {
			objects.Clear();
			destroyed.Clear();
			routines.Clear();
			pressed = keyDown = keyUp = null;
			clicked = click = null;
			Time.time = 0;
			Application.loadedLevel = 0;
		}

		public static void Run(float seconds) {
			for(float end = Time.time + seconds; Time.time < end; )
				Frame();
		}

		/// <summary>
		/// One frame: Start where due, Update, coroutines whose wait has passed, LateUpdate, OnGUI,
		/// then the objects destroyed in it go.
		/// </summary>
		public static void Frame(float deltaTime = 0.0625f) {
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			keyUp = keyDown;
			keyDown = pressed;
			click = clicked;
			pressed = null;
			clicked = null;
			foreach(MonoBehaviour script in Scripts())
				if(!script.started) {
					script.started = true;
					Call(script, "Start");
				}
			Call("Update");
			foreach(var r in routines.ToArray())
				if(r.frame < frameCount && Time.time >= r.at) {
					routines.Remove(r);
					if(objects.Contains(r.owner.gameObject))
						Resume(r.owner, r.routine);
				}
			Call("LateUpdate");
			Call("OnGUI");
			foreach(GameObject o in destroyed)
				if(objects.Remove(o))
					foreach(Component c in o.components)
						if(c is MonoBehaviour script && script.enabled)
							Call(script, "OnDisable");
			destroyed.Clear();
		}

		private static List<MonoBehaviour> Scripts() {
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject o in objects.ToArray())
				foreach(Component c in o.components)
					if(c is MonoBehaviour script && script.enabled)
						scripts.Add(script);
			return scripts;
		}

		private static void Call(string method) {
			foreach(MonoBehaviour script in Scripts())
				if(script.started)
					Call(script, method);
		}

		internal static void Call(Component target, string method, object value = null) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if(routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds), frameCount));
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { E }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return Engine.keyDown == key;
		}

		public static bool GetKeyUp(KeyCode key) {
			return Engine.keyUp == key;
		}
	}

	public enum ScaleMode { ScaleToFit }

	public class GUIStyle { }

	public class Texture2D : Object { }

	public static class GUI {
		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { }

		/// <summary>
		/// True in the frame of a click that lies in the button's place.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Vector3? c = Engine.click;
			return c.HasValue && c.Value.x >= position.x && c.Value.x < position.x + position.width && c.Value.y >= position.y && c.Value.y < position.y + position.height;
		}
	}

	public static class Screen {
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) {
			loadedLevel = index;
			Console.WriteLine("Application.LoadLevel " + index);
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("Debug.Log " + message);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("AudioSource.PlayClipAtPoint " + (clip == null ? "(no clip)" : clip.name));
		}
	}
}
