using UnityEngine;

/// <summary>
/// One instance of T in the scene, found there or created on first access, as MissionControl.Instance does.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T mInstance = null;

    public static T Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = (T)FindObjectOfType(typeof(T));

                if (mInstance == null) {
                    var instanceName = typeof(T).ToString();
                    var instanceGO = GameObject.Find(instanceName);

                    if (instanceGO == null) {
                        instanceGO = new GameObject();
                        instanceGO.name = instanceName;
                    }

                    mInstance = instanceGO.AddComponent<T>();
                }
            }

            return mInstance;
        }
    }
}
