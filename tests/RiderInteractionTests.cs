/*
 * Tests that horizontal drags spin the rider with inertia and a speed cap, vertical drags move the
 * camera within clamps, and two-finger pinches or the scroll wheel zoom it within clamps.
 */
using UnityEngine;
using Xunit;

public class RiderInteractionTests : SceneTest
{
	Transform m_Camera, m_Rider;
	RiderInteractionManager m_Manager;

	/// <summary>
	/// Each test starts with the camera at y 1, z -9.7, and a cap of 10, both set before the
	/// manager is enabled.
	/// </summary>
	public RiderInteractionTests()
	{
		m_Camera = Make<Camera>("Camera").transform;
		m_Camera.position = new Vector3(0, 1, -9.7f);
		m_Rider = new GameObject("Rider").transform;
		GameObject go = new GameObject("Rider Interaction");
		go.SetActive(false);
		m_Manager = go.AddComponent<RiderInteractionManager>();
		m_Manager.m_RiderMesh = m_Rider;
		m_Manager.m_MaxRotationSpeed = 10;
		go.SetActive(true);
		Frames(1);
	}

	[Fact]
	public void DragRotatesTheRiderAndInertiaSlowsIt()
	{
		m_Manager.gameObject.SendMessage("OnDrag", new Vector2(-4, 1));
		Engine.Frame(1f);
		Assert.Equal(4f, m_Rider.rotation.eulerAngles.y, 3);
		Engine.Frame(1f);
		// With no new drag the spin decays by 0.95: 4 then 3.8, 7.8 degrees in all.
		Assert.Equal(4f + 4f * 0.95f, m_Rider.rotation.eulerAngles.y, 3);

		Input.SetMouseButton(0, true);
		m_Manager.DelegateDrag(new Vector2(-50, 0));
		Frames(2, 1f);
		// With the button held, a drag of -50 is capped at 10 for the first frame; the second adds
		// 5, to 22.8.
		Assert.Equal(7.8f + 10f + 5f, m_Rider.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void VerticalDragMovesTheCameraWithinItsClamps()
	{
		m_Manager.gameObject.SendMessage("OnDrag", new Vector2(0, 100));
		Engine.Frame(1f);
		Near(new Vector3(0, 0.9f, -9.7f), m_Camera.position);
		Assert.Equal(0f, m_Rider.rotation.eulerAngles.y);

		m_Manager.gameObject.SendMessage("OnDrag", new Vector2(0, 1000));
		Engine.Frame(1f);
		// A large drag stops at the clamp: about 0.891, from 1 - 0.4 × (0.3 / 0.55) × 0.5.
		Assert.Equal(1f - 0.4f * (0.3f / 0.55f) * 0.5f, m_Camera.position.y, 4);
	}

	[Fact]
	public void PinchAndScrollZoomWithinTheClamps()
	{
		Input.touches = new[] {
			new Touch { phase = TouchPhase.Moved, position = new Vector2(200, 0), deltaPosition = new Vector2(50, 0) },
			new Touch { phase = TouchPhase.Moved, position = new Vector2(0, 0), deltaPosition = new Vector2(-50, 0) } };
		m_Manager.gameObject.SendMessage("OnDrag", new Vector2(-4, 0));
		Engine.Frame(1f);
		// The touches move 100 pixels apart, which zooms the camera to -9.45 and leaves the rider
		// unturned.
		Assert.Equal(-9.45f, m_Camera.position.z, 4);
		Assert.Equal(0f, m_Rider.rotation.eulerAngles.y);

		Input.touches = new Touch[0];
		// The expected values fit closing deltaTime times the gap to the -10 clamp each frame: 0.5
		// × 0.55 gives -9.725, 0.5 × 0.275 gives -9.8625, then a full second reaches -10.
		m_Manager.gameObject.SendMessage("OnScroll", -5f);
		Engine.Frame(0.5f);
		Assert.Equal(-9.725f, m_Camera.position.z, 4);
		Engine.Frame(0.5f);
		Assert.Equal(-9.8625f, m_Camera.position.z, 4);
		Engine.Frame(1f);
		Assert.Equal(-10f, m_Camera.position.z, 4);
	}
}
