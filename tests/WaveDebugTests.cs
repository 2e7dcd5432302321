/*
 * Tests the wave debug helpers. DebugFace derives a normal, an x axis and tilt angles for a quad
 * in world space, and projects points onto its plane. DebugSphere finds the wave face below it
 * each frame, draws that face's normal, and logs NULL when there is no face.
 */
using UnityEngine;
using Xunit;

public class WaveDebugTests : SceneTest
{
	// A unit quad turned -30 degrees about z: its pt1-pt2 side rises along -x, its pt1-pt3 side runs along z.
	static DebugFace TiltedFace()
	{
		GameObject quad = new GameObject("Quad");
		quad.transform.position = new Vector3(2, 1, 0);
		quad.transform.rotation = Quaternion.Euler(0, 0, -30);
		MeshFilter filter = quad.AddComponent<MeshFilter>();
		filter.mesh = new Mesh { vertices = new[] { Vector3.zero, new Vector3(-1, 0, 1), new Vector3(0, 0, 1), new Vector3(-1, 0, 0) } };
		DebugFace face = quad.AddComponent<DebugFace>();
		face.meshfilter = filter;
		// The face is measured only after one frame has run.
		Frames(1);
		return face;
	}

	[Fact]
	public void DebugFaceMeasuresATiltedQuad()
	{
		DebugFace face = TiltedFace();
		// Turning the up normal -30 degrees about z gives (sin 30, cos 30, 0), that is (0.5,
		// 0.866, 0). The x axis turns in the same way to (0.866, -0.5, 0).
		Near(new Vector3(0.5f, 0.866025f, 0), face.getNorm());
		Near(new Vector3(0.866025f, -0.5f, 0), face.GetXDirector());
		Vector2 inclinaison = face.getInclinaison();
		Assert.Equal(0f, inclinaison.x, 3);
		Assert.Equal(-30f, inclinaison.y, 3);
		Near(new Vector3(60, 0, 90), face.GetSurfaceTilt());
	}

	[Fact]
	public void PositionOnPlaneStaysOnTheFace()
	{
		DebugFace face = TiltedFace();
		Vector3 a = new Vector3(-0.866025f, 0.5f, 0), b = Vector3.forward, pt1 = new Vector3(2, 1, 0);
		// a and b span the face plane from pt1, so a point built from them must map to itself.
		Vector3 onPlane = pt1 + a * 0.4f + b * 0.7f;
		Near(onPlane, face.GetPositionOnPlane(onPlane));
		// A point lifted off the plane comes back with no offset from pt1 along the normal.
		Vector3 lifted = face.GetPositionOnPlane(onPlane + Vector3.up);
		Assert.Equal(0f, Vector3.Dot(lifted - pt1, face.getNorm()), 3);
	}

	[Fact]
	public void DebugSphereDrawsTheFaceUnderItAndLogsNullOffTheGrid()
	{
		YRWaveMeshCtrl wave = Make<YRWaveMeshCtrl>("Wave");
		wave.transform.position = new Vector3(0, -1, 0);
		DebugSphere sphere = Make<DebugSphere>("Sphere");
		sphere.waveMeshCtrl = wave;
		sphere.transform.position = new Vector3(2.5f, 3, 3.5f);
		sphere.transform.rotation = Quaternion.Euler(0, 45, 0);

		// With the wave at y -1, the sphere at (2.5, 3, 3.5) projects to a face with origin (2,
		// -1, 3) and normal straight up.
		Assert.Equal("Origin : (2.0, -1.0, 3.0), Normal : (0.0, 1.0, 0.0)", wave.WorldToProjectedFace(sphere.transform.position).ToString());
		Frames(1);
		// The red debug line runs from the face origin one unit along the normal.
		Assert.True(Logged(LogType.Log, "DrawLine (2.0, -1.0, 3.0) (2.0, 0.0, 3.0) RGBA(1.000, 0.000, 0.000, 1.000)"));
		Assert.False(Logged(LogType.Log, "NULL"));
		// After one frame the sphere's 45 degree yaw is gone.
		Near(Vector3.zero, sphere.transform.rotation.eulerAngles);

		// At x -0.5 no face is found, so NULL is logged.
		sphere.transform.position = new Vector3(-0.5f, 0, 3.5f);
		Frames(1);
		Assert.True(Logged(LogType.Log, "NULL"));
	}
}
