// Stand-in for the Unity engine: only what the game's scripts call, plus Host, which does the
// engine's part (Start, FixedUpdate, Update, coroutines) for the example and the tests. Nothing
// is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static implicit operator bool(Object o) {
			return (object)o != null;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Only the flag changes here; Unity would also call OnEnable or OnDisable.
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, which calls Awake at once and OnEnable on an active object, this stub only
		/// attaches the component; Start waits for Host.Run.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		/// <summary>Only an object that is active with all its parents is found.</summary>
		public static GameObject Find(string name) {
			return scene.Find(g => g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component, IEnumerable {
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Returns nothing here, where Unity returns a Coroutine; as in Unity, the routine runs at
		/// once up to its first yield.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Host.Resume(routine);
		}
	}

	public class AudioSource : Component {
		public bool played;

		public void Play() {
			// Only records the call in played; Unity would start the clip.
			played = true;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// The engine's loop: fixed frames of 0.02 s. Each frame calls Start once on every active
	/// behaviour, then FixedUpdate and Update, then resumes the coroutines whose wait is over.
	/// </summary>
	public static class Host {
		public const float Step = 0.02f;
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly List<KeyValuePair<IEnumerator, double>> waiting = new List<KeyValuePair<IEnumerator, double>>();
		private static double now;

		public static void Run(float seconds) {
			for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--) {
				now += Step;
				Time.deltaTime = Step;
				List<MonoBehaviour> active = new List<MonoBehaviour>();
				foreach (GameObject g in GameObject.scene.ToArray())
					if (g.activeInHierarchy)
						active.AddRange(g.components.OfType<MonoBehaviour>());
				foreach (MonoBehaviour b in active)
					if (started.Add(b))
						Call(b, "Start");
				foreach (MonoBehaviour b in active)
					Call(b, "FixedUpdate");
				foreach (MonoBehaviour b in active)
					Call(b, "Update");
				foreach (KeyValuePair<IEnumerator, double> w in waiting.ToArray()) {
					if (w.Value <= now + 1e-6) {
						waiting.Remove(w);
						Resume(w.Key);
					}
				}
			}
		}

		public static void Clear() {
			GameObject.scene.Clear();
			started.Clear();
			waiting.Clear();
		}

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add(new KeyValuePair<IEnumerator, double>(routine, now + (wait == null ? Step : wait.seconds)));
			}
		}

		private static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo m = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(behaviour, null);
		}
	}
}
