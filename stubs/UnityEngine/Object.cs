// Stand-in for the Unity engine, not a renderer: the scene objects and components that src/ calls,
// written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			Engine.destroyed.Add((GameObject)obj);
		}

		/// <summary>
		/// Copies a GameObject with its components to a position; the copies wake as new ones do.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = position;
			foreach(Component c in source.components)
				if(!(c is Transform))
					copy.Add(c.Copy());
			return copy;
		}

		public static Object FindObjectOfType(Type type) {
			foreach(GameObject o in Engine.objects)
				foreach(Component c in o.components)
					if(type.IsInstanceOfType(c))
						return c;
			return null;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add(new T());
		}

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			// The engine gives a script's public lists an empty list.
			foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if(f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			if(c is MonoBehaviour script) {
				script.started = false;
				Engine.Call(script, "Awake");
				if(script.enabled)
					Engine.Call(script, "OnEnable");
			}
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		/// <summary>
		/// Calls the method of that name, public or private, on each of the object's scripts.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach(Component c in components.ToArray())
				if(c is MonoBehaviour)
					Engine.Call(c, methodName, value);
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }

		internal virtual Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		private bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if(_enabled != value) {
					_enabled = value;
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Runs the routine to its first yield at once; the frame loop resumes it.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localEulerAngles;

		/// <summary>
		/// Turns the position round the point, and the angles about the axis (exact for the x, y
		/// and z axes, which are all that src/ turns about), keeping them within 0 to 360.
		/// </summary>
		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			float length = Vector3.Distance(axis, new Vector3(0, 0, 0));
			float kx = axis.x / length, ky = axis.y / length, kz = axis.z / length;
			float vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
			double radians = angle * Math.PI / 180;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			float along = (kx * vx + ky * vy + kz * vz) * (1 - cos);
			position = new Vector3(point.x + vx * cos + (ky * vz - kz * vy) * sin + kx * along,
				point.y + vy * cos + (kz * vx - kx * vz) * sin + ky * along,
				point.z + vz * cos + (kx * vy - ky * vx) * sin + kz * along);
			localEulerAngles = new Vector3(Wrap(localEulerAngles.x + kx * angle), Wrap(localEulerAngles.y + ky * angle), Wrap(localEulerAngles.z + kz * angle));
		}

		private static float Wrap(float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();

		internal override Component Copy() {
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material();
			copy.material.colors = new Dictionary<string, Color>(material.colors);
			return copy;
		}
	}

	public class Material {
		internal Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Color GetColor(string propertyName) {
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}

		public void SetColor(string propertyName, Color color) {
			colors[propertyName] = color;
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class Animation : Behaviour {
		public void Play(string animation) {
			Console.WriteLine("Animation.Play " + animation + " on " + gameObject.name);
		}
	}
}
