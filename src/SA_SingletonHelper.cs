/*
 * Finds or creates the single component T for AN_Singleton. isInstalling is true while the helper
 * creates the object, and HasInstance tells whether one exists without creating it.
 */
using UnityEngine;

public static class SA_SingletonHelper<T> where T : MonoBehaviour {

	static T s_Instance;

	public static bool isInstalling { get; private set; }

	public static T instance {
		get {
			if (s_Instance == null) {
				s_Instance = Object.FindObjectOfType<T>();
			}
			if (s_Instance == null) {
				isInstalling = true;
				s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
				isInstalling = false;
			}
			return s_Instance;
		}
	}

	public static bool HasInstance {
		get {
			return s_Instance != null || Object.FindObjectOfType<T>() != null;
		}
	}
}
