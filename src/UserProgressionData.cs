/*
 * Holds the player's progression: unlocked regions in unlock order, one result per unlocked spot,
 * finished tutorial keys, and markers for the last region and spot unlocked and played. A spot
 * counts as unlocked exactly when it has an entry in __spotResults, so unlocking a spot and
 * recording its results share one dictionary. The object saves as one XML element: marker
 * attributes, then Tutorials, Regions and SpotResults children. ReadXml must consume these in that
 * same order.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

public class UserProgressionData : IXmlSerializable {
	
	protected Enumerations.RegionID				__lastRegionUnlocked;
	protected int								__lastSpotUnlocked;

	protected Enumerations.RegionID				__lastRegionPlayed;
	protected int								__lastSpotPlayed;
	
	protected List<Enumerations.RegionID>		__regions;
	/// <summary>
	/// Keyed by spot id alone, so two regions' spots with the same id would share one entry.
	/// </summary>
	protected IDictionary<int, SpotResult>		__spotResults;
	protected List<string>						__tutorials;

	public UserProgressionData () {
		__lastRegionUnlocked 	= Enumerations.RegionID.undefined;
		__lastSpotUnlocked 	 	= 0;
		__regions 	 			= new List<Enumerations.RegionID>();
		__spotResults			= new Dictionary<int, SpotResult>();
		__tutorials 			= new List<string>();
	}

	/// <summary>
	/// Calling it again changes nothing, since both unlock methods skip ids already present.
	/// </summary>
	public void InitNewPlayer () {
		UnlockRegion (Enumerations.RegionID.r01_usa_eastcoast);
		UnlockSpot (0);
	}
	
	/// <summary>
	/// The last-unlocked marker moves only when the region is new, so unlocking an earlier region
	/// again leaves it pointing at the newest one.
	/// </summary>
	public void UnlockRegion (Enumerations.RegionID _regionId) {
		if (!IsRegionUnlocked (_regionId)) {
			__regions.Add (_regionId);
			__lastRegionUnlocked = _regionId;
		}
		return;
	}

	public bool IsRegionUnlocked (Enumerations.RegionID _regionId) {
		return __regions.Contains (_regionId);
	}

	public void UnlockSpot (int _spotId) {
		if (!IsSpotUnlocked (_spotId)) {
			__spotResults.Add (_spotId, new SpotResult (_spotId));
			__lastSpotUnlocked = _spotId;
		}
		return;
	}

	public bool IsSpotUnlocked (int _spotId) {
		return __spotResults.ContainsKey (_spotId);
	}

	/// <summary>
	/// Returns 0 both for a locked spot and for an unlocked spot whose entry is null;
	/// GetScoreForSpot does the same.
	/// </summary>
	public int GetNbStarsForSpot (int _spotId) {
		SpotResult		vSpotResult;

		vSpotResult = GetSpotResult (_spotId);
		if (null != vSpotResult) {
			return vSpotResult.Stars;
		}
		return 0;
	}

	public int GetScoreForSpot (int _spotId) {
		SpotResult		vSpotResult;
		
		vSpotResult = GetSpotResult (_spotId);
		if (null != vSpotResult) {
			return vSpotResult.Score;
		}
		return 0;
	}

	/// <summary>
	/// There are three cases. A spot not yet unlocked gets _result as is, without moving the
	/// last-unlocked marker. An existing result is combined with the new one through SpotResult's +
	/// operator. A null entry is replaced. The region is used only for the last-played marker.
	/// </summary>
	public void SetSpotResult (Enumerations.RegionID _regionId, int _spotId, SpotResult _result) {
		if (!IsSpotUnlocked (_spotId)) {
			__spotResults.Add (_spotId, _result);
		} else if (null != __spotResults[_spotId]) {
			__spotResults[_spotId] += _result;
		} else {
			__spotResults[_spotId] = _result;
		}
		__lastRegionPlayed = _regionId;
		__lastSpotPlayed = _spotId;
	}

	public SpotResult GetSpotResult (int _spotId) {
		if (IsSpotUnlocked (_spotId)) {
			return this.__spotResults[_spotId];
		}
		return null;
	}

	public void FinishTutorial (string _tutoKey) {
		if (!IsTutorialRead (_tutoKey)) {
			this.__tutorials.Add (_tutoKey);
		}
		return;
	}

	public bool IsTutorialRead (string _tutoKey) {
		return this.__tutorials.Contains (_tutoKey);
	}

	public Enumerations.RegionID GetLastRegionUnlocked () {
		return this.__lastRegionUnlocked;
	}

	public int GetLastSpotUnlocked () {
		return this.__lastSpotUnlocked;
	}

	public Enumerations.RegionID GetLastRegionPlayed () {
		return this.__lastRegionPlayed;
	}

	public int GetLastSpotPlayed () {
		return this.__lastSpotPlayed;
	}

	/*XML Ser/Deser*/
	public XmlSchema GetSchema() {
		return null;
	}
	
	public void ReadXml (XmlReader _reader) {
		
		_reader.MoveToContent();
		// Enum.Parse expects the member names WriteXml produced with ToString, and Int32.Parse
		// needs both spot attributes present.
		this.__lastRegionUnlocked = (Enumerations.RegionID)Enum.Parse (typeof(Enumerations.RegionID), _reader.GetAttribute("last_region_unlocked"));
		this.__lastSpotUnlocked = Int32.Parse(_reader.GetAttribute("last_spot_unlocked"));
		this.__lastRegionPlayed = (Enumerations.RegionID)Enum.Parse (typeof(Enumerations.RegionID), _reader.GetAttribute("last_region_played"));
		this.__lastSpotPlayed = Int32.Parse(_reader.GetAttribute("last_spot_played"));
		_reader.ReadStartElement();

		XmlSerializer	vSerClassesTutos = new XmlSerializer(typeof(List<string>));
		_reader.ReadStartElement("Tutorials");
		this.__tutorials = (List<string>) vSerClassesTutos.Deserialize(_reader);
		
		_reader.ReadEndElement();

		XmlSerializer	vSerClassesRegs = new XmlSerializer(typeof(List<Enumerations.RegionID>));
		_reader.ReadStartElement("Regions");
		this.__regions = (List<Enumerations.RegionID>) vSerClassesRegs.Deserialize(_reader);
		
		_reader.ReadEndElement();

		SpotResult		vLoadedData		= null;
		XmlSerializer	vSerData		= new XmlSerializer(typeof(SpotResult));
		_reader.ReadStartElement("SpotResults");
		// Results are appended with Add, keyed by each one's SpotUniqueID, so the dictionary must
		// not already hold those ids or Add throws. The two lists above are replaced rather than
		// merged.
		while (_reader.IsStartElement("SpotResult")) {
			vLoadedData = (SpotResult) vSerData.Deserialize(_reader);
			this.__spotResults.Add(vLoadedData.SpotUniqueID, vLoadedData);
		}
		_reader.ReadEndElement();
	}
	
	public void WriteXml (XmlWriter _writer) {
		_writer.WriteAttributeString("last_region_unlocked", this.__lastRegionUnlocked.ToString ());
		_writer.WriteAttributeString("last_spot_unlocked", this.__lastSpotUnlocked.ToString ());
		_writer.WriteAttributeString("last_region_played", this.__lastRegionPlayed.ToString ());
		_writer.WriteAttributeString("last_spot_played", this.__lastSpotPlayed.ToString ());

		XmlSerializer	vSerClassesTutos = new XmlSerializer(typeof(List<string>));
		_writer.WriteStartElement("Tutorials");
		vSerClassesTutos.Serialize(_writer, this.__tutorials);
		_writer.WriteEndElement();
		
		XmlSerializer	vSerClassesRegs = new XmlSerializer(typeof(List<Enumerations.RegionID>));
		_writer.WriteStartElement("Regions");
		vSerClassesRegs.Serialize(_writer, this.__regions);
		_writer.WriteEndElement();

		XmlSerializer	vSerData	= new XmlSerializer(typeof(SpotResult));
		_writer.WriteStartElement("SpotResults");
		// Only values are written. On load the key is rebuilt from SpotUniqueID, so it must equal
		// the key each result was stored under.
		foreach (KeyValuePair<int, SpotResult> vKP in this.__spotResults) {
			vSerData.Serialize(_writer, vKP.Value);
		}
		_writer.WriteEndElement();
	}
}
