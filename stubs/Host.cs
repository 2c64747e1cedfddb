// Stand-in for the Unity engine's player loop (UnityEngine): the host program registers scenes
// and prefabs and runs the frames; the messages (Awake, Start, Update, ...) are found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Component> pending = new List<Component>();
		internal static readonly List<Tuple<GameObject, float>> destroys = new List<Tuple<GameObject, float>>();
		static readonly List<Routine> routines = new List<Routine>();
		static int building, frame;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
			public int last;
		}

		// Calls the method of that name on the component's type or its base types, private ones too.
		internal static void Call(Component c, string name, object arg = null) {
			for (Type t = c.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(name, Declared);
				if (m != null) {
					object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}

		// Objects made inside build are awakened once it is done, so their fields are in place.
		public static void Build(Action build) {
			building++;
			try { build(); } finally { building--; }
			Awaken();
		}

		internal static void Awaken() {
			while (building == 0 && pending.Count > 0) {
				Component c = pending[0];
				pending.RemoveAt(0);
				if (!c.destroyed) Call(c, "Awake");
			}
		}

		// Takes a built hierarchy out of the running scene, to be instantiated later.
		public static GameObject Prefab(GameObject root) {
			foreach (Component c in root.GetComponentsInChildren()) {
				pending.Remove(c);
				objects.Remove(c.gameObject);
			}
			return root;
		}

		static IEnumerable<Component> GetComponentsInChildren(this GameObject g) {
			return g.components.Concat(g.transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren()));
		}

		internal static void Step(Routine r) {
			r.last = frame;
			routines.Remove(r);
			if (!r.body.MoveNext()) return;
			var wait = r.body.Current as WaitForSeconds;
			r.wakeAt = wait == null ? 0f : Time.time + wait.seconds;
			routines.Add(r);
		}

		static void Each(string message) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour)))
				if (b.started && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
		}

		public static void Frame(KeyCode key = KeyCode.None) {
			Input.keyDown = key;
			foreach (MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) {
				if (!b.started && !b.destroyed) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Each("Update");
			routines.RemoveAll(r => r.owner.destroyed);
			foreach (Routine r in routines.ToList()) if (r.last < frame && Time.time >= r.wakeAt) Step(r);
			Each("LateUpdate");
			foreach (var d in destroys.Where(d => d.Item2 <= Time.time).ToList()) {
				destroys.Remove(d);
				d.Item1.Kill();
			}
			Time.time += Time.deltaTime;
			frame++;
			Input.keyDown = KeyCode.None;
		}

		public static void Reset() {
			foreach (Component c in objects.SelectMany(g => g.components)) c.destroyed = c.gameObject.destroyed = true;
			objects.Clear();
			pending.Clear();
			destroys.Clear();
			routines.Clear();
			scenes.Clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Input.acceleration = Vector3.zero;
			PlayerPrefs.values = null;
		}
	}
}
