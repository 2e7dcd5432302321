/*
 * Tests small scene scripts: a debug button swapping menus, removal of a same-named duplicate,
 * survival across a scene load, a quad sized to the camera view and a scrolling water texture.
 */
using UnityEngine;
using Xunit;

public class ScriptTests : SceneTest
{
	[Fact]
	public void DebugToggleMenuShowsTheOtherMenuAndClosesItsOwn()
	{
		GameObject menu = new GameObject("Menu"), other = new GameObject("Other Menu");
		other.SetActive(false);
		// The button sits under Menu, so closing its own menu deactivates that parent.
		DebugToggleMenu button = Make<DebugToggleMenu>("Button", menu);
		button.m_OtherMenu = other;

		button.gameObject.SendMessage("OnClick");

		Assert.True(other.activeSelf);
		Assert.False(menu.activeSelf);
	}

	[Fact]
	public void DestroyIfExistsKeepsTheFirstAndDestroysASecondOfTheSameName()
	{
		DestroyIfExists first = Make<DestroyIfExists>("Music");
		// The second Music object is destroyed as it is created; Sounds, with another name, stays.
		DestroyIfExists second = Make<DestroyIfExists>("Music");
		DestroyIfExists other = Make<DestroyIfExists>("Sounds");
		Assert.True(first != null);
		Assert.True(second == null);
		Assert.True(other != null);
		Assert.Same(first.gameObject, GameObject.Find("Music"));
	}

	[Fact]
	public void DontDestroyOnLoadKeepsItsObjectAcrossScenes()
	{
		DontDestroyOnLoad kept = Make<DontDestroyOnLoad>("Kept");
		GameObject scene = new GameObject("Scene");
		Engine.LoadScene();
		Assert.True(kept != null);
		Assert.True(scene == null);
	}

	[Fact]
	public void FillScreenCoversTheMainCameraView()
	{
		Camera cam = Make<Camera>("Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.aspect = 1.5f;
		FillScreen fill = Make<FillScreen>();
		Frames(1);
		// Expected height of the view 0.31 in front of the camera; the width is that times the 1.5
		// aspect.
		float height = 2 * 0.31f * Mathf.Tan(30 * Mathf.Deg2Rad);
		Near(new Vector3(0, 0, -9.69f), fill.transform.position);
		Near(new Vector3(height * 1.5f, height, 0), fill.transform.localScale);
	}

	[Fact]
	public void WaterAnimationScrollsAndWrapsTheTextureOffset()
	{
		WaterAnimation water = Make<WaterAnimation>();
		MeshRenderer renderer = water.gameObject.AddComponent<MeshRenderer>();
		// Offset grows 0.5 per second: 1.5 s gives 0.75, one more second gives 1.25, which wraps
		// to 0.25.
		Engine.Frame(1.5f);
		Assert.Equal(0.75f, renderer.material.GetTextureOffset("_MainTex").x, 4);
		Engine.Frame(1f);
		Assert.Equal(0.25f, renderer.material.GetTextureOffset("_MainTex").x, 4);
	}
}
