/*
 * Gives a MonoBehaviour subclass T static access to one instance. Instance lookup, the existence
 * check and the installing state all come from SA_SingletonHelper<T>. ExecuteInEditMode makes the
 * component run in the editor too.
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////
/// Editor version of the SA_Singleton class
////////////////////////////////////////////////////////////////////////////////


[ExecuteInEditMode]
public class AN_Singleton <T> : MonoBehaviour where T : AN_Singleton <T> {

	
	static T s_Instance;
	
	public static T instance {
		get { 
			return SA_SingletonHelper<T>.instance;
			
		}
	}
	
	public static bool isDestroyed {
		get {
			return !SA_SingletonHelper<T>.HasInstance && !SA_SingletonHelper<T>.isInstalling;
		}
	}
	

	
	public static bool HasInstance {
		get {
			return SA_SingletonHelper<T>.HasInstance;
		}
	}

	public static T TryGetInstance() {	
		// Returns null instead of touching instance when the helper reports none.
		return SA_SingletonHelper<T>.HasInstance ? instance : null;
	}
}
