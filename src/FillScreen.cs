/*
 * Every frame places this object just past the main camera's near plane and scales it to cover the
 * whole view.
 */
using UnityEngine;

public class FillScreen : MonoBehaviour
{
	public FillScreen()
	{
	}
	
	void Update()
	{
		Camera cam = Camera.main;
		float dist = cam.nearClipPlane + 0.01f;
		transform.position = cam.transform.position + cam.transform.forward * dist;
		// Frustum height is 2·dist·tan(fov/2); with a 60° view and dist 0.31 that is about 0.358.
		float height = Mathf.Tan(cam.fieldOfView * Mathf.Deg2Rad * .5f) * dist * 2;
		transform.localScale = new Vector3(height * cam.aspect, height, 0);
	}
}
