/*
 * Acts as the single world map in the scene. It holds the ordered list of RegionMap entries,
 * numbers them, and answers navigation questions by list position. Lock state comes from the user
 * profile through GameManager, at Start and on demand. The map can also be rebuilt from a JSON
 * file in persistent storage. There each entry is matched to a child RegionMap by its
 * RegionUniqueID name, its panel is laid out and its collider resized, and then the region reads
 * its own fields.
 */
using UnityEngine;
using Enumerations;
using System.Collections.Generic;
using System.IO;


public class WorldMap:MonoBehaviour {
	
	public static WorldMap Instance;
	protected User			m_UserCopy;

	public List<RegionMap> m_Regions = new List<RegionMap>();

	protected Bounds						m_Bounds;
	public Bounds Bounds  { 
		get {return m_Bounds;}
	}

	private void Awake () {
		
		// A second map entering the scene wins: the older instance's whole GameObject is destroyed
		// before Instance is replaced.
		if (Instance!=null) {
			Debug.LogError("Bug");
			DestroyImmediate(Instance.gameObject);
		}
		Instance = this;

		// -----------------------------------------------------------------------
		// Détection des infos de chaque case du monde

		int regionID =  1;
		// RegionID is the 1-based list position, so the third region gets 3; it is separate from
		// RegionUniqueID.
		foreach(RegionMap region in this.m_Regions) {
			region.RegionID = regionID;
			regionID++;
		}

		// Bounds are taken once, here, from this object's collider.
		m_Bounds = this.collider.bounds;
	}

	// Use this for initialization
	private void Start () {
		UpdateRegionLocksForEachRegion ();
	}

	/// <summary>
	/// A region is locked exactly when the profile does not list its RegionUniqueID as unlocked.
	/// </summary>
	public void UpdateRegionLocksForEachRegion () {
		bool l_Lock = false;
		foreach (RegionMap l_Region in this.m_Regions) {
			l_Lock = !GameManager.Instance.UserProfile.IsRegionUnlocked(l_Region.RegionUniqueID);
			l_Region.SetLock( l_Lock);
		}
	}
	
	public void UpdateSpotLocksForEachRegion () {
		foreach (RegionMap l_Region in this.m_Regions) {
			l_Region.UpdateSpotLocks();
		}
	}
	
	/// <summary>
	/// Looks the region up by RegionUniqueID first, so any RegionMap carrying the same id resolves
	/// to the list entry. Returns null for an unknown id and for the last region, e.g. index 2 of
	/// 3.
	/// </summary>
	public RegionMap GetNextRegion (RegionMap givenRegion) {

		RegionMap l_GivenRegionMap = GetRegionMapFromID (givenRegion.RegionUniqueID);
		if (l_GivenRegionMap == null) {
			return null;
		}

		int l_IndexGivenRegion = this.m_Regions.IndexOf (l_GivenRegionMap);
		if (l_IndexGivenRegion == -1) {
			Debug.LogError("[WorldMap] RegionMap : " + l_GivenRegionMap.m_RegionNameKey + " can't be found in WorldMap");
			return null;
		}

		if (l_IndexGivenRegion < this.m_Regions.Count - 1) {
			return this.m_Regions[l_IndexGivenRegion + 1];
		}

		return null;
	}

	/// <summary>
	/// Keeps the last match in list order, so the result is the unlocked region furthest along the
	/// list, not the one unlocked most recently. Undefined ids are skipped. With no match it logs
	/// and returns the first region.
	/// </summary>
	public RegionMap GetLatestUnlockedRegion () {

		RegionMap l_LatestUnlockedRegionMap = null;
		foreach (RegionMap l_Region in this.m_Regions) {
			if (GameManager.Instance.UserProfile.IsRegionUnlocked(l_Region.RegionUniqueID) && l_Region.RegionUniqueID != Enumerations.RegionID.undefined) {
				l_LatestUnlockedRegionMap = l_Region;
			}
		}
		if (l_LatestUnlockedRegionMap == null) {
			Debug.LogError("[WorldMap] Error Getting latest Unlocked Region");
			l_LatestUnlockedRegionMap = this.m_Regions[0];
		}
		return l_LatestUnlockedRegionMap;
	}

	/// <summary>
	/// Applies the same rule inside the chosen region: the unlocked spot furthest along its
	/// m_Spots, or null after logging if none is unlocked.
	/// </summary>
	public Spot GetLatestUnlockedSpot () {
		Spot l_LatestUnlockedSpot = null;
		RegionMap l_LatestUnlockedRegionMap = GetLatestUnlockedRegion ();
		if(l_LatestUnlockedRegionMap == null)
		{
			Debug.LogError ("[WorldMap] Error Getting latest unlocked spot");
			return null;
		}
		foreach (Spot l_Spot in l_LatestUnlockedRegionMap.m_Spots) {
			if(GameManager.Instance.UserProfile.IsSpotUnlocked(l_Spot))
			{
				l_LatestUnlockedSpot = l_Spot;
			}
		}
		if(l_LatestUnlockedSpot == null)
		{
			Debug.LogError ("[WorldMap] Error Getting latest unlocked spot");
		}
		return l_LatestUnlockedSpot;
	}

	public int GetIndexOfRegion (RegionMap region) {
		return this.m_Regions.IndexOf(region);
	} 
	
	/// <summary>
	/// Matches by reference, unlike GetNextRegion, and returns null for the first region.
	/// </summary>
	public RegionMap GetPreviousRegion (RegionMap region) {
		
		int l_IndexRegion = this.m_Regions.IndexOf (region);
		if (l_IndexRegion == -1) {
			Debug.LogError("[WorldMap] RegionMap : " + region.m_RegionNameKey + " can't be found in WorldMap");
			return null;
		}
		
		if (l_IndexRegion > 0) {
			return this.m_Regions[l_IndexRegion - 1];
		}
		
		return null;
	}
	
	public void UnlockNextRegion (RegionMap region) {
		
		RegionMap l_NextRegion = GetNextRegion (region);
		
		if (l_NextRegion == null) {
			return;
		}

		// The unlock goes through GameManager, not straight to the profile.
		GameManager.Instance.UnlockRegion(l_NextRegion.RegionUniqueID);
	}

	public RegionMap GetRegionMapFromID (Enumerations.RegionID regionID) {
		foreach (RegionMap l_Region in this.m_Regions) {
			if (l_Region.RegionUniqueID.Equals(regionID))
				return l_Region;
		}
		Debug.LogWarning ("[WorldMap] No Region Map found for this ID : " + regionID);
		return null;
	}

	public Spot GetSpotFromID (Enumerations.RegionID regionID, int spotID) {

		RegionMap l_RegionMap = GetRegionMapFromID (regionID);
		if (l_RegionMap != null) {
			return l_RegionMap.GetSpotFromID(spotID);
		}

		return null;
	}

	/// <summary>
	/// Searches every region in list order and returns the first spot with that id, so it relies on
	/// spot ids differing across regions.
	/// </summary>
	public Spot GetSpotFromID (int spotID) {
		
		foreach (RegionMap l_Region in this.m_Regions) {
			foreach (Spot l_Spot in l_Region.m_Spots) {
				if(l_Spot.SpotUniqueID == spotID)
				{
					return l_Spot;
				}
			}
		}
		Debug.LogError ("[WorldMap] Can't find spot with id : " + spotID);

		return null;
	}

	public void HideWorldMapPins () {

		foreach (RegionMap l_Region in this.m_Regions) {
			l_Region.RegionPin.gameObject.SetActive(false);
		}
	}

	public void ShowWorldMapPins () {
		
		foreach (RegionMap l_Region in this.m_Regions) {
			l_Region.RegionPin.gameObject.SetActive(true);
		}
	}

	public string GetSpotCompleteId (Spot spot) {

		RegionMap l_Region = spot.Region;
		int l_IndexRegion = GetIndexOfRegion (l_Region);
		int l_IndexSpot = l_Region.GetIndexOfSpot(spot);
		if (l_IndexRegion == -1 || l_IndexSpot == -1) {
			Debug.LogError ("[WorldMap] Error getting Spot Complete Id "); // peut arriver lors de la création des spots dans la fenêtre de dialogue
			return null;
		}

		// Positions become 1-based: region index 1 and spot index 2 give "R2S3".
		string idString = "R" + (l_IndexRegion+1).ToString () + "S" + (l_IndexSpot+1).ToString ();
		return idString;
	}

	public void LoadWorldMapFromJson () {
		// A missing file only logs a warning, and any exception while reading or initialising is
		// caught and logged.
		string filePath = Application.persistentDataPath + "/fetchedWorldMap";
		try {
			Debug.Log ("[WorldMap] Reading Fetched World Map at : " + filePath);
			
			if (!File.Exists (filePath)) {
				Debug.LogWarning ("[WorldMap] File not found at path : " + filePath);
				return;
			}
			
			JSONObject worldMapJson = null;
			using (StreamReader sr = new StreamReader(filePath))
			{
				worldMapJson = JSONObject.Create (sr.ReadToEnd());
			}
			InitFromJson (worldMapJson);
		} catch (System.Exception e) {
			Debug.LogError("[WorldMap] LoadWorldMapFromJson : The process failed : " + e.Message);
		}
	}
	
	/// <summary>
	/// Writes one "Regions" array holding each region's JSON in list order, the same field
	/// InitFromJson reads.
	/// </summary>
	public JSONObject ToJson () {
		
		JSONObject worldMapJson	= new JSONObject ();
		
		JSONObject regionsArray = new JSONObject ();
		foreach (RegionMap region in this.m_Regions) {
			regionsArray.Add(region.ToJson());
		}
		
		worldMapJson.AddField ("Regions", regionsArray);

		return worldMapJson;
	}
	
	public void InitFromJson(JSONObject worldMapJson) {
		
		Debug.Log ("[WorldMap] Init from JSON ...");
		// Initializing all spots/regions
		
		// Preparing data structures

		WorldmapImportHelper helper = gameObject.GetComponent<WorldmapImportHelper> ();
		// The helper is created if absent and its assets loaded before any region reads its JSON,
		// since each region receives it.
		if (helper == null) {
			helper = gameObject.AddComponent<WorldmapImportHelper>();
		}
		helper.LoadAssets ();

		List<JSONObject> regionsJsonArray =  worldMapJson.GetField("Regions").list;
		List<RegionMap> l_RegionComponents = new List<RegionMap> ();
		l_RegionComponents.AddRange (gameObject.GetComponentsInChildren<RegionMap> ());

		Dictionary<string, int> regionsMap = new Dictionary<string, int>();

		// Maps each child region's RegionUniqueID name to its index in the children list; two
		// children with the same id make Add throw.
		for (int i = 0; i < l_RegionComponents.Count; i++) {
			Debug.Log("Traitement " + l_RegionComponents[i].gameObject.name);
			string regionIDString = System.Enum.GetName(typeof(Enumerations.RegionID), l_RegionComponents[i].RegionUniqueID);
			regionsMap.Add(regionIDString, i);
		}

		// recuperation des champs du fichier json et association / initialisation
		int x = 0;
		// x counts every JSON entry, matched or not, so panels are placed by JSON position. The
		// third entry goes to (10000, -8000, 0.15) even if the second had no matching region.
		foreach (JSONObject regionJson in regionsJsonArray) {
			string defaultValue = System.Enum.GetName(typeof(Enumerations.RegionID), Enumerations.RegionID.undefined);
			string regionIDString = defaultValue;

			// regionIDString starts as the name of RegionID.undefined and keeps it unless GetField
			// overwrites it.
			regionJson.GetField(ref regionIDString, "RegionUniqueID", null);

			if (regionsMap.ContainsKey(regionIDString)) {
				// Each matched region must have a child named Panel, which in turn holds a child
				// named Region Texture.
				RegionMap l_Region = l_RegionComponents[regionsMap[regionIDString]];

				// placement automatique dans la hierarchie unity
				Transform worldMapPanel = l_Region.transform.FindChild("Panel");
				worldMapPanel.position = new Vector3 (5000f*x, -8000f, 0.15f);
				
				Transform worldMapTexture = worldMapPanel.FindChild("Region Texture");
				worldMapTexture.localPosition = Vector3.zero;

				// re calcul des dimensions du collider
				float width = worldMapTexture.localScale.x*0.5f;
				float height = worldMapTexture.localScale.y*0.5f;

				BoxCollider collider = worldMapPanel.collider as BoxCollider;
				if (collider == null) {
					collider = worldMapPanel.gameObject.AddComponent<BoxCollider>();
				}
				// The box runs from the panel origin to the texture's full scale. A texture scaled
				// 2048 by 1024 gives center (1024, 512) and size (2048, 1024), with zero depth.
				collider.center = new Vector3 (width, height, 0f);
				collider.size = new Vector3 (width*2, height*2, 0f);

				l_Region.InitFromJson(regionJson, helper);
			}
			x++;
		}
		Debug.Log ("[WorldMap] Initialisation complete !");
	}
}
