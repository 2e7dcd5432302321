/*
 * A quad face of the wave's surface, built from four world corners with pt1 and pt4 opposite. The
 * face logic (normal, x-direction, draw, position on the plane) is DebugFace's; this face computes
 * it at once instead of reading a mesh each frame.
 */
using UnityEngine;

public class YRQuadFace3D:DebugFace {

	public YRQuadFace3D(Vector3 pt1, Vector3 pt2, Vector3 pt3, Vector3 pt4)
	{
		__pt1 = pt1;
		__pt2 = pt2;
		__pt3 = pt3;
		__pt4 = pt4;
		ComputeFace();
	}
}
