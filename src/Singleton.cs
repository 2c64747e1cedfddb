using UnityEngine;

/// <summary>
/// One live instance of T, found in the scene or made on first use, kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}

	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
}
