// The example start: plays the world map screen for a few seconds on the stand-in engine and
// prints what it shows. The game's log goes to the error stream, as a player log would.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		WorldMap map = WorldMapScreen.Build();
		string fetched = Application.persistentDataPath + "/fetchedWorldMap";
		if (File.Exists(fetched))
			map.LoadWorldMapFromJson();
		map.UpdateSpotLocksForEachRegion();

		const float seconds = 3f, frame = 1f / 30f;
		for (float t = 0; t < seconds; t += frame)
			Engine.Frame(frame);

		Console.WriteLine("World map screen after " + seconds + " s of play");
		Console.WriteLine("Save file: " + GameConfig.GetUserXMLPath());
		Console.WriteLine("Fetched map: " + fetched + (File.Exists(fetched) ? " (loaded)" : " (none)"));
		foreach (RegionMap region in map.m_Regions)
		{
			string spots = string.Join(", ", region.m_Spots.Select(s => "spot " + s.SpotUniqueID + (s.IsLocked ? " locked" : " unlocked")));
			Console.WriteLine("Region " + region.RegionID + " " + region.RegionUniqueID + " (" + region.m_RegionNameKey + "): "
				+ (region.IsLocked ? "locked" : "unlocked") + ", pin " + (region.RegionPin.gameObject.activeSelf ? "shown" : "hidden") + "; " + spots);
		}
		RegionMap latest = map.GetLatestUnlockedRegion();
		Spot spot = map.GetLatestUnlockedSpot();
		Console.WriteLine("Latest unlocked region: " + latest.RegionUniqueID + ", spot: "
			+ (spot == null ? "none" : spot.SpotUniqueID + " (" + map.GetSpotCompleteId(spot) + ")"));
		Console.WriteLine("Ambiance: " + (UnityEngine.Object.FindObjectOfType<AudioSource>().isPlaying ? "playing" : "paused"));
	}
}
