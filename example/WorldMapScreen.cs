// The host's part: builds the world map screen in code, as the engine would load it from its
// scene, on the stand-in engine. The tests build the same screen.
using System.Collections.Generic;
using UnityEngine;

public static class WorldMapScreen
{
	public const int RegionCount = 3, SpotsPerRegion = 3;

	/// <summary>The GameManager, a WorldMap of three regions and the ambiance sound, awake in the scene.</summary>
	public static WorldMap Build()
	{
		new GameObject("GameManager").AddComponent<GameManager>();

		// Built inactive, so that every field is set before Awake, as a loaded scene does.
		GameObject mapObject = new GameObject("WorldMap");
		mapObject.SetActive(false);
		BoxCollider mapCollider = mapObject.AddComponent<BoxCollider>();
		mapCollider.size = new Vector3(5000f * RegionCount, 1024f, 1f);
		WorldMap map = mapObject.AddComponent<WorldMap>();
		for (int r = 0; r < RegionCount; r++)
			map.m_Regions.Add(BuildRegion(mapObject.transform, r));
		mapObject.SetActive(true);

		GameObject sound = new GameObject("Ambiance");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<WorldMapAmbiantSound>();
		return map;
	}

	static RegionMap BuildRegion(Transform map, int index)
	{
		GameObject regionObject = new GameObject("Region " + (index + 1));
		regionObject.transform.parent = map;
		RegionMap region = regionObject.AddComponent<RegionMap>();
		region.RegionUniqueID = (Enumerations.RegionID)(index + 1);
		region.m_RegionNameKey = "REGION_" + region.RegionUniqueID.ToString().ToUpper();

		Transform panel = new GameObject("Panel").transform;
		panel.parent = regionObject.transform;
		Transform texture = new GameObject("Region Texture").transform;
		texture.parent = panel;
		texture.localScale = new Vector3(2048f, 1024f, 1f);
		region.RegionPin = new GameObject("Pin").transform;
		region.RegionPin.parent = regionObject.transform;

		for (int s = 0; s < SpotsPerRegion; s++)
		{
			GameObject spotObject = new GameObject("Spot " + (s + 1));
			spotObject.transform.parent = panel;
			spotObject.transform.localPosition = new Vector3(300f + 400f * s, 200f + 100f * s, 0f);
			Spot spot = spotObject.AddComponent<Spot>();
			spot.SpotUniqueID = index * SpotsPerRegion + s;
			if (s < SpotsPerRegion - 1)
			{
				GameObject path = new GameObject("Dashed Path");
				path.transform.parent = spotObject.transform;
				spot.m_PathToNextSpot = path.AddComponent<MeshRenderer>();
			}
			region.m_Spots.Add(spot);
		}
		return region;
	}
}
