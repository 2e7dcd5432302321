/*
 * One region of the world map: its panel, its pin and its spots in path order. WorldMap numbers
 * the regions and sets their locks from the profile; each region sets its spots' locks the same
 * way. ToJson and InitFromJson share one format: the region's id by name, its name key, and its
 * spots, which are matched back by SpotUniqueID. Once the spots are placed, each dashed path gets
 * the material whose dot count fits the distance to the next spot.
 */
using UnityEngine;
using System.Collections.Generic;

public class RegionMap:MonoBehaviour {

	// Distance on the map between two dots of a dashed path.
	public const float DOT_SPACING = 40f;

	public int RegionID;
	public Enumerations.RegionID RegionUniqueID;
	public string m_RegionNameKey;
	public List<Spot> m_Spots = new List<Spot>();
	public Transform RegionPin;

	protected bool m_Locked = true;
	public bool IsLocked {
		get {return m_Locked;}
	}

	private void Awake () {
		foreach (Spot l_Spot in this.m_Spots) {
			l_Spot.Region = this;
		}
	}

	public void SetLock (bool locked) {
		m_Locked = locked;
	}

	public void UpdateSpotLocks () {
		foreach (Spot l_Spot in this.m_Spots) {
			l_Spot.SetLock(!GameManager.Instance.UserProfile.IsSpotUnlocked(l_Spot));
		}
	}

	public Spot GetSpotFromID (int spotID) {
		foreach (Spot l_Spot in this.m_Spots) {
			if (l_Spot.SpotUniqueID == spotID)
				return l_Spot;
		}
		return null;
	}

	public int GetIndexOfSpot (Spot spot) {
		return this.m_Spots.IndexOf(spot);
	}

	public JSONObject ToJson () {
		JSONObject regionJson = new JSONObject ();
		regionJson.AddField ("RegionUniqueID", System.Enum.GetName(typeof(Enumerations.RegionID), RegionUniqueID));
		regionJson.AddField ("RegionNameKey", m_RegionNameKey);
		JSONObject spotsArray = new JSONObject (JSONObject.Type.ARRAY);
		foreach (Spot l_Spot in this.m_Spots) {
			spotsArray.Add (l_Spot.ToJson ());
		}
		regionJson.AddField ("Spots", spotsArray);
		return regionJson;
	}

	public void InitFromJson (JSONObject regionJson, WorldmapImportHelper helper) {
		string regionIDString = System.Enum.GetName(typeof(Enumerations.RegionID), RegionUniqueID);
		regionJson.GetField(ref regionIDString, "RegionUniqueID");
		RegionUniqueID = (Enumerations.RegionID)System.Enum.Parse(typeof(Enumerations.RegionID), regionIDString);
		regionJson.GetField(ref m_RegionNameKey, "RegionNameKey");

		JSONObject spotsArray = regionJson.GetField("Spots");
		if (spotsArray != null) {
			foreach (JSONObject spotJson in spotsArray.list) {
				int spotID = -1;
				spotJson.GetField(ref spotID, "SpotUniqueID");
				Spot l_Spot = GetSpotFromID(spotID);
				if (l_Spot == null) {
					Debug.LogWarning("[RegionMap] " + m_RegionNameKey + " has no spot with id : " + spotID);
					continue;
				}
				l_Spot.InitFromJson(spotJson);
			}
		}

		// The dots keep their spacing: a longer path gets more of them.
		for (int i = 0; i < this.m_Spots.Count - 1; i++) {
			if (this.m_Spots[i].m_PathToNextSpot == null)
				continue;
			float distance = Vector3.Distance(this.m_Spots[i].transform.position, this.m_Spots[i + 1].transform.position);
			int nbDots = Mathf.Max(1, Mathf.RoundToInt(distance / DOT_SPACING));
			this.m_Spots[i].m_PathToNextSpot.material = helper.GetLineMaterial(nbDots);
		}
	}
}
