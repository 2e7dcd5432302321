/*
 * Scrolls the renderer's main texture sideways each frame at scrollSpeed, wrapping the offset
 * below 1.
 */
using UnityEngine;

public class WaterAnimation : MonoBehaviour
{
	public float scrollSpeed = 0.5f;
	
	public WaterAnimation ()
	{
	}

	
	void Update ()
	{
		float offset = Time.time * scrollSpeed % 1;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(offset,0));
	}
}
