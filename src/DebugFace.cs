/*
 * Reads four vertices of the attached mesh each frame, turns them into world points and builds a
 * quad from them, with pt1 and pt4 as opposite corners. ComputeFace then sets an averaged unit
 * normal and a unit x-direction, which draw and getInclinaison read, so it must run first in
 * Update. The position helpers and tilt getters use the points and normal left by the last Update.
 */
using UnityEngine;

/*
 * Debug plan
 * 
*/

public class DebugFace:MonoBehaviour {

	public MeshFilter meshfilter;

	public Mesh mesh;
	
	protected Vector3 __normal;
	protected Vector3 __xDirector;
	protected Vector3 __pt1;
	protected Vector3 __pt2;
	protected Vector3 __pt3;
	protected Vector3 __pt4;
	
	public DebugFace()
	{
	}
	
	
	void Start () {
		// Update reads vertices 0 to 3 of this mesh, so meshfilter must be set and its mesh must
		// have at least four vertices.
		mesh = meshfilter.mesh;
	}
	
	void Update () {
		// The Vector3 is widened to a Vector4 with w of 0, so the matrix applies only rotation and
		// scale, and the position is added separately.
		__pt1 = (Vector3)(transform.localToWorldMatrix * mesh.vertices[0]) + transform.position;
		__pt2 = (Vector3)(transform.localToWorldMatrix * mesh.vertices[3]) + transform.position;
		__pt3 = (Vector3)(transform.localToWorldMatrix * mesh.vertices[2]) + transform.position;
		__pt4 = (Vector3)(transform.localToWorldMatrix * mesh.vertices[1]) + transform.position;
		
		ComputeFace();
		draw ();
		getInclinaison();
	}
	
	public void ComputeFace()
	{
		// The normal is the sum of the normals of the two triangles on either side of the pt2 to
		// pt3 diagonal. The x-direction is likewise the sum of two cross products with world
		// forward, the first taken from the unnormalized first-triangle normal.
		Vector3 a1 = __pt2 - __pt1;
		Vector3 b1 = __pt3 - __pt1; 
		__normal = Vector3.Cross(a1,b1);
		
		__xDirector = Vector3.Cross(__normal, Vector3.forward);
		Debug.DrawRay(__pt1, __xDirector *100, Color.clear);
		
		Vector3 a2 = __pt3 - __pt4;
		Vector3 b2 = __pt2 - __pt4; 	
		__normal += Vector3.Cross(a2,b2);
		__normal.Normalize();
		
		
		__xDirector += Vector3.Cross(__normal, Vector3.forward);
		__xDirector.Normalize();
	}

	public Vector3 GetPositionOnPlane(Vector3 worldPosition)
	{
		Vector3 a = __pt2 - __pt1;
		Vector3 b = __pt3 - __pt1;
		Vector3 c = worldPosition - __pt1;
		
		// Solves for the steps along a and b from the y and z offsets only. A zero a.y or b.z
		// makes the float division give infinity or NaN.
		float t = c.y / a.y;
		float w = c.z / b.z;
		Vector3 offset = a*t+b*w;
		return __pt1+offset;
	}
	
	public Vector3 GetProjectedPosition(Vector3 worldPosition)
	{
		Vector3 a = __pt2 - __pt1;
		Vector3 b = __pt3 - __pt1;
		Vector3 c = worldPosition - __pt1;
		
		float t = c.x / a.x;
		float w = c.z / b.z;
		 
		// A = A1 + t*(A2-A1) + w*(A3-A1) + (y0/yA42)*(X-A1)
		Vector3 offset = a*t+b*w + worldPosition.y/__xDirector.y*__xDirector;
		// The result is an offset from __pt1, not a world point.
		return offset;
	}
	
	
	public Vector2 getInclinaison()
	{
		Vector2 ret = new Vector2();
		
		float x = __normal.x;
		float z = __normal.z;
		float y = __normal.y;
		Debug.Log("norml : " + __normal);
		
		// Example: a normal of (0.5, 0.866, 0) gives ret.x = 0 and ret.y = atan2(0.5, 0.866) = 30,
		// which the sign flip below turns into -30.
		ret.x = Mathf.Atan2(z,y) * Mathf.Rad2Deg;
		ret.y = Mathf.Atan2(x,y) * Mathf.Rad2Deg;
		Debug.Log("+0 : " + ret.y + ", -1*y : " + -1f * ret.y + ", 180+ry : " + (ret.y + 180f) + ", 180- : " + (180f-ret.y)); 
		ret.y *= -1f;
		
		return ret;
	}
	
	public Vector3 GetSurfaceTilt()
	{
		Vector3 tilt = new Vector3(Vector3.Angle(__pt2 - __pt1, Vector3.up), 0, Vector3.Angle(__pt3 - __pt1, Vector3.up));
		Debug.Log(tilt);
		return tilt;
	}
	
	public Vector3 GetTilt(Vector3 A)
	{
		var q = Quaternion.Euler(A);
		// The Euler round trip brings angles into the range 0 to 360, so (-30, 0, 0) comes back as
		// (330, 0, 0).
		var e = q.eulerAngles;
		
		return e;
	}

	
	public Vector3 GetXDirector()
	{ return __xDirector; }
	
	public Vector3 getNorm()
	{ return __normal; }
	
	public void draw()
	{
		Debug.DrawLine(__pt1, __pt1+__normal, Color.red);
		Debug.DrawLine(__pt2, __pt2+__normal, Color.green);
		Debug.DrawLine(__pt3, __pt3+__normal, Color.blue);
		Debug.DrawLine(__pt4, __pt4+__normal, Color.yellow);
		
		Debug.DrawLine(__pt1, __pt2, Color.green);
		Debug.DrawLine(__pt2, __pt4, Color.green);
		Debug.DrawLine(__pt4, __pt3, Color.green);
		Debug.DrawLine(__pt3, __pt1, Color.green);
		
		Vector3 center = (__pt1 + __pt2 + __pt3 + __pt4) * 0.25f;
		Debug.DrawLine(center,center+__normal, Color.red);
		Debug.DrawRay(center, Vector3.right * __normal.x, Color.red);
		Debug.DrawRay(center, Vector3.up * __normal.y, Color.green);
		Debug.DrawRay(center, Vector3.forward * __normal.z, Color.blue);
		
	}

	public Vector3 DebugPositionOnPlane(Vector3 worldPosition)
	{
		Vector3 a = __pt2 - __pt1;
		Vector3 b = __pt3 - __pt1;
		Vector3 c = worldPosition - __pt1;
		
		Debug.DrawRay(__pt1+Vector3.up*0.1f, a, Color.red);
		Debug.DrawRay(__pt1+Vector3.up*0.1f, b, Color.red);
		Debug.DrawRay(__pt1, c, Color.yellow);
		
		float t = c.x / a.x; 
		float w = c.z / b.z;
		
		Debug.DrawRay(__pt1+Vector3.up*0.2f, a*t, Color.cyan);
		Debug.DrawRay(__pt1+Vector3.up*0.2f, b*w, Color.cyan);
		
		
		Vector3 offset = a*t+b*w;
		
		
		Debug.DrawRay(__pt1+Vector3.up*0.2f, offset, Color.green);
		
		return offset;
	}
	
	public override string ToString ()
	{
		return "Origin : " + __pt1 + ", Normal : " + __normal;
	}
}
