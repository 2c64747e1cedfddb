// Stand-in for the Unity engine's services (UnityEngine): time, input, scene loading, physics,
// saved settings and resources, as far as the game calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1f;
		public static float time;
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum KeyCode { None, Escape, C }

	public static class Input {
		public static Vector3 acceleration;
		internal static KeyCode keyDown;
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
	}

	public class AsyncOperation {
		public bool isDone;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application {
		// Destroys what is not kept across loads, then builds the scene.
		public static void LoadLevel(string name) {
			foreach (GameObject g in Host.objects.Where(g => g.transform.parent == null && !g.kept).ToList()) g.Kill();
			Host.Build(Host.scenes[name]);
		}
		public static AsyncOperation LoadLevelAdditiveAsync(string name) {
			Host.Build(Host.scenes[name]);
			return new AsyncOperation { isDone = true };
		}
		public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
	}

	public struct RaycastHit {
		public float distance;
	}

	public struct LayerMask {
		public int value;
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	// There are no colliders here, so nothing is ever hit.
	public static class Physics {
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) {
			hit = new RaycastHit();
			return false;
		}
	}

	// Kept as "key=value" lines in a plain file in the working directory, written on Save.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		internal static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				return values ?? (values = File.Exists(FileName)
					? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1])
					: new Dictionary<string, string>());
			}
		}
		public static int GetInt(string key, int defaultValue = 0) {
			return Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	// Art and sound are not shipped: each load gives a blank clip of that name.
	public static class Resources {
		public static Object Load(string path) { return new AudioClip { name = path }; }
	}
}
