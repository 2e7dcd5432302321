/*
 * Runs the name check in Awake and removes the object at once with DestroyImmediate, rather than
 * at the end of the frame.
 */
using UnityEngine;

// Destroys the GameObject immediately if another GameObject with its name is found.
public class DestroyIfExists : MonoBehaviour {
    void Awake()
    {
        if (GameObject.Find(gameObject.name) != gameObject)
            DestroyImmediate(this.gameObject);
    }
}
