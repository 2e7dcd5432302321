/*
 * Unity keeps only root objects across scene loads, so this must sit on a root GameObject.
 */
using UnityEngine;

// Flags a GameObject as don't destroy on load (on scene changes)
public class DontDestroyOnLoad : MonoBehaviour {

    void Awake() 
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
