/*
 * One spot of a region on the world map. Its region sets Region and its lock state. Its part of
 * the region's JSON is its id and its place on the region's panel.
 */
using UnityEngine;

public class Spot:MonoBehaviour {

	public int SpotUniqueID;
	public RegionMap Region;
	// The dashed line from this spot to the next spot of its region, if it has one.
	public Renderer m_PathToNextSpot;

	protected bool m_Locked = true;
	public bool IsLocked {
		get {return m_Locked;}
	}

	public void SetLock (bool locked) {
		m_Locked = locked;
	}

	public JSONObject ToJson () {
		JSONObject spotJson = new JSONObject ();
		spotJson.AddField ("SpotUniqueID", SpotUniqueID);
		spotJson.AddField ("x", transform.localPosition.x);
		spotJson.AddField ("y", transform.localPosition.y);
		spotJson.AddField ("z", transform.localPosition.z);
		return spotJson;
	}

	public void InitFromJson (JSONObject spotJson) {
		Vector3 l_Position = transform.localPosition;
		spotJson.GetField (ref l_Position.x, "x");
		spotJson.GetField (ref l_Position.y, "y");
		spotJson.GetField (ref l_Position.z, "z");
		transform.localPosition = l_Position;
	}
}
