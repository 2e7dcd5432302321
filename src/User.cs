/*
 * The player's profile as the game reads it: the progression data, with the unlock questions the
 * world map asks. A new user is a new player. It saves as one XML element holding its progression
 * as a child element, Progression.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

public class User : IXmlSerializable {

	protected UserProgressionData			__progression;

	public User () {
		__progression = new UserProgressionData ();
		__progression.InitNewPlayer ();
	}

	public bool IsRegionUnlocked (Enumerations.RegionID _regionId) {
		return __progression.IsRegionUnlocked (_regionId);
	}

	public bool IsSpotUnlocked (Spot _spot) {
		return __progression.IsSpotUnlocked (_spot.SpotUniqueID);
	}

	public void UnlockRegion (Enumerations.RegionID _regionId) {
		__progression.UnlockRegion (_regionId);
	}

	/*XML Ser/Deser*/
	public XmlSchema GetSchema() {
		return null;
	}

	public void ReadXml (XmlReader _reader) {
		_reader.MoveToContent();
		_reader.ReadStartElement();
		// UserProgressionData reads its attributes and children, and leaves its end element.
		__progression = new UserProgressionData ();
		__progression.ReadXml (_reader);
		_reader.ReadEndElement();
		_reader.ReadEndElement();
	}

	public void WriteXml (XmlWriter _writer) {
		_writer.WriteStartElement("Progression");
		__progression.WriteXml (_writer);
		_writer.WriteEndElement();
	}
}
