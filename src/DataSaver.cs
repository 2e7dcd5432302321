using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps gameplay objects, such as a mission's challenges, alive across scene loads.
/// </summary>
public class DataSaver : Singleton<DataSaver>
{
    public List<GameObject> m_SavedObjects = new List<GameObject>();

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // The object must be a root: Unity keeps only root objects across scene loads.
    public void Save(GameObject go)
    {
        DontDestroyOnLoad(go);
        if (!m_SavedObjects.Contains(go)) {
            m_SavedObjects.Add(go);
        }
    }
}
