// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects and the
// components the game uses. Not the engine; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override string ToString() { return name; }

		// Copies the hierarchy with its components' fields, pointing references inside the copy
		// at the copy.
		public static Object Instantiate(Object original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = null;
			Host.Build(() => {
				// Passing a component throws an invalid cast here, unlike Unity, which clones its
				// object and returns the copied component.
				copy = Copy((GameObject)original, null, map);
				copy.name += "(Clone)";
				foreach (Object o in map.Values.Where(o => o is Component)) {
					for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType) {
						foreach (var f in t.GetFields(Host.Declared)) {
							object v = f.GetValue(o);
							if (v is Object r && map.ContainsKey(r)) f.SetValue(o, map[r]);
							if (v is Object[] a) {
								a = (Object[])a.Clone();
								for (int i = 0; i < a.Length; i++) if (a[i] != null && map.ContainsKey(a[i])) a[i] = map[a[i]];
								f.SetValue(o, a);
							}
						}
					}
				}
			});
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map) {
			var c = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf };
			c.transform.parent = parent;
			c.transform.position = g.transform.position;
			c.transform.rotation = g.transform.rotation;
			map[g] = c;
			map[g.transform] = c.transform;
			foreach (Component k in g.components.Skip(1)) {
				var n = (Component)k.MemberwiseClone();
				c.components.Add(n);
				Host.pending.Add(n);
				map[k] = n;
			}
			foreach (Transform child in g.transform.children) Copy(child.gameObject, c.transform, map);
			return c;
		}

		/// <summary>
		/// Only a GameObject is handled: a component becomes a null entry here, while Unity removes
		/// just that component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) { Host.destroys.Add(Tuple.Create(obj as GameObject, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { ((GameObject)obj).Kill(); }
		public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type) {
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name) {
			return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public void SetActiveRecursively(bool value) {
			activeSelf = value;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(value);
		}

		/// <summary>
		/// Awake waits here while a Host.Build is running; Unity runs it at once on AddComponent.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			var c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			Host.pending.Add(c);
			Host.Awaken();
			return c;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		/// <summary>
		/// A method no component has is silently skipped here; Unity by default logs an error when
		/// there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToList()) Host.Call(c, methodName, value);
		}

		internal void Kill() {
			if (destroyed) return;
			foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
			foreach (Component c in components) Host.Call(c, "OnDestroy");
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			transform.parent = null;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public override string ToString() { return gameObject.name; }
	}

	public class Behaviour : Component {
		/// <summary>
		/// Setting this false does not stop Update here, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Host.Step(new Host.Routine { owner = this, body = routine }); }
	}

	public class Transform : Component {
		Vector3 place;
		Transform up;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation = Quaternion.identity;

		// Children move along with their parent.
		public Vector3 position {
			get { return place; }
			set { Vector3 by = value - place; place = value; foreach (Transform c in children) c.position += by; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Transform parent {
			get { return up; }
			set { if (up != null) up.children.Remove(this); up = value; if (up != null) up.children.Add(this); }
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) {
			Vector3 d = point - place;
			if (d.magnitude == 0f) return;
			float h = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation = Quaternion.Euler(-(float)(Math.Atan2(d.y, h) * Mathf.Rad2Deg), (float)(Math.Atan2(d.x, d.z) * Mathf.Rad2Deg), 0f);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public static Camera mainCamera {
			get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
		}
	}

	public class Renderer : Behaviour { }

	public class Animation : Behaviour {
		public string playing;
		public void CrossFade(string animation) { playing = animation; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop, isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class GUISkin : Object { }
}
