/*
 * Tests the world map screen. It covers lock states read from the saved profile, navigation and
 * lookups by list position, keeping an unlock across Engine.Reset, and JSON export and reimport
 * into the region panels. It also covers the import helper's material cache and the ambiance
 * sound's response to the setting and to app focus. Screen builds the map and runs one frame
 * before any assertions.
 */
using System.IO;
using System.Linq;
using Enumerations;
using UnityEngine;
using Xunit;

public class WorldMapTests : SceneTest
{
	static WorldMap Screen()
	{
		WorldMap map = WorldMapScreen.Build();
		Frames(1);
		return map;
	}

	[Fact]
	public void RegionsAreNumberedAndLockedFromTheProfile()
	{
		WorldMap map = Screen();
		// Region IDs start at 1, and only the first region is open. The user XML file exists after
		// startup.
		Assert.Equal(new[] { 1, 2, 3 }, map.m_Regions.Select(r => r.RegionID));
		Assert.Equal(new[] { false, true, true }, map.m_Regions.Select(r => r.IsLocked));
		Assert.True(File.Exists(GameConfig.GetUserXMLPath()));
		Assert.Equal(GameConfig.ADJUST_APPTOKEN_IOS, Adjust.AppToken);

		// In the first region only spot 0 is open once the spot locks are refreshed.
		map.UpdateSpotLocksForEachRegion();
		Assert.Equal(new[] { false, true, true }, map.m_Regions[0].m_Spots.Select(s => s.IsLocked));
	}

	[Fact]
	public void NavigationAnswersByListPosition()
	{
		WorldMap map = Screen();
		RegionMap[] r = map.m_Regions.ToArray();
		// Next and previous follow list order and return null past either end, with no
		// wrap-around.
		Assert.Same(r[1], map.GetNextRegion(r[0]));
		Assert.Null(map.GetNextRegion(r[2]));
		Assert.Null(map.GetPreviousRegion(r[0]));
		Assert.Same(r[1], map.GetPreviousRegion(r[2]));
		Assert.Same(r[0], map.GetLatestUnlockedRegion());
		Assert.Same(r[0].m_Spots[0], map.GetLatestUnlockedSpot());
		// With a region, spot 4 is r02's second entry. With the ID alone, 7 is the third region's
		// second spot. An unknown ID logs an error and returns null.
		Assert.Same(r[1].m_Spots[1], map.GetSpotFromID(RegionID.r02_europe_westcoast, 4));
		Assert.Same(r[2].m_Spots[1], map.GetSpotFromID(7));
		Assert.Null(map.GetSpotFromID(99));
		Assert.True(Logged(LogType.Error, "[WorldMap] Can't find spot with id : 99"));
		// The complete ID counts from 1: region index 1 and spot index 2 give R2S3.
		Assert.Equal("R2S3", map.GetSpotCompleteId(r[1].m_Spots[2]));

		map.HideWorldMapPins();
		Assert.All(r, region => Assert.False(region.RegionPin.gameObject.activeSelf));
		map.ShowWorldMapPins();
		Assert.All(r, region => Assert.True(region.RegionPin.gameObject.activeSelf));
	}

	[Fact]
	public void UnlockNextRegionIsSavedAndShownOnTheNextStart()
	{
		WorldMap map = Screen();
		// Only the region after the given one opens.
		map.UnlockNextRegion(map.m_Regions[0]);
		Assert.False(map.m_Regions[1].IsLocked);
		Assert.True(map.m_Regions[2].IsLocked);

		// After Engine.Reset the map is built again, so the unlock must come back from saved data.
		Engine.Reset();
		map = Screen();
		Assert.Equal(new[] { false, false, true }, map.m_Regions.Select(r => r.IsLocked));
		Assert.Same(map.m_Regions[1], map.GetLatestUnlockedRegion());
	}

	[Fact]
	public void ExportedJsonLoadsBackIntoThePanels()
	{
		WorldMap map = Screen();
		string path = Application.persistentDataPath + "/fetchedWorldMap";
		// No fetched file exists yet, so loading only warns with the path.
		map.LoadWorldMapFromJson();
		Assert.True(Logged(LogType.Warning, "[WorldMap] File not found at path : " + path));

		// The exported JSON is edited, written to the fetched path, and loaded back so the edits
		// can be checked on the live objects.
		JSONObject json = map.ToJson();
		JSONObject second = json.GetField("Regions").list[1];
		second.GetField("RegionNameKey").str = "REGION_RENAMED";
		second.GetField("Spots").list[2].GetField("x").n = 1530;
		File.WriteAllText(path, json.ToString());
		map.LoadWorldMapFromJson();

		RegionMap region = map.m_Regions[1];
		Transform panel = region.transform.FindChild("Panel");
		Assert.Equal("REGION_RENAMED", region.m_RegionNameKey);
		Near(new Vector3(5000, -8000, 0.15f), panel.position);
		BoxCollider box = (BoxCollider)panel.collider;
		Near(new Vector3(1024, 512, 0), box.center);
		Near(new Vector3(2048, 1024, 0), box.size);
		Assert.Equal(1530f, region.m_Spots[2].transform.localPosition.x);
		// 836 from the spot before, 20.9 dot spacings: rounded to 21 dots.
		Material longPath = region.m_Spots[1].m_PathToNextSpot.material;
		Assert.Equal("DotLineMat21", longPath.name);
		Assert.Equal(21f, longPath.mainTextureScale.x);
		Assert.Equal("Dot", longPath.mainTexture.name);
		// The last spot of a region has no path to a next spot.
		Assert.Null(region.m_Spots[2].m_PathToNextSpot);
	}

	[Fact]
	public void ImportHelperCachesOneMaterialPerDotCount()
	{
		// One material is kept per dot count. The same count returns the same instance, and
		// another count returns a new one, tiled that many times along x with the dashed-line
		// texture.
		WorldmapImportHelper helper = Make<WorldmapImportHelper>();
		helper.LoadAssets();
		Material five = helper.GetLineMaterial(5);
		Assert.Same(five, helper.GetLineMaterial(5));
		Assert.NotSame(five, helper.GetLineMaterial(6));
		Assert.Same(helper.dashedLineTexture, five.mainTexture);
		Assert.Equal(5f, five.mainTextureScale.x);
		Assert.Equal(1f, five.mainTextureScale.y);
	}

	[Fact]
	public void AmbianceFollowsTheSettingAndTheFocus()
	{
		// The ambiance source does not play on awake, yet it is playing once the map has started.
		Screen();
		AudioSource sound = Object.FindObjectOfType<AudioSource>();
		Assert.False(sound.playOnAwake);
		Assert.True(sound.isPlaying);

		GameManager.Instance.AmbianceAndMusicActivated = false;
		// With the setting off it stops within a few frames, and regaining focus does not restart
		// it.
		Frames(5);
		Assert.False(sound.isPlaying);
		sound.gameObject.SendMessage("OnApplicationFocus", true);
		Assert.False(sound.isPlaying);

		GameManager.Instance.AmbianceAndMusicActivated = true;
		// With the setting back on, losing focus keeps it stopped and regaining focus starts it
		// again.
		sound.gameObject.SendMessage("OnApplicationFocus", false);
		Assert.False(sound.isPlaying);
		sound.gameObject.SendMessage("OnApplicationFocus", true);
		Assert.True(sound.isPlaying);
	}
}
