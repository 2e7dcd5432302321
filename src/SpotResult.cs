/*
 * The player's best result on one spot: stars earned and score. It saves as attributes of a single
 * XML element, SpotResult, which UserProgressionData lists under SpotResults.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

public class SpotResult : IXmlSerializable {

	protected int							__spotUniqueID;
	protected int							__stars;
	protected int							__score;

	public SpotResult () {
		Init (0);
	}

	public SpotResult (int _spotId, int _stars = 0, int _score = 0) {
		Init (_spotId, _stars, _score);
	}

	protected void Init (int _spotId, int _stars = 0, int _score = 0) {
		__spotUniqueID = _spotId;
		__stars = _stars;
		__score = _score;
	}

	public int SpotUniqueID {
		get { return __spotUniqueID; }
	}

	public int Stars {
		get { return __stars; }
	}

	public int Score {
		get { return __score; }
	}

	/// <summary>
	/// Combines two results of one spot, keeping the best stars and the best score.
	/// </summary>
	public static SpotResult operator + (SpotResult _a, SpotResult _b) {
		return new SpotResult (_a.__spotUniqueID, Math.Max (_a.__stars, _b.__stars), Math.Max (_a.__score, _b.__score));
	}

	/*XML Ser/Deser*/
	public XmlSchema GetSchema() {
		return null;
	}

	public void ReadXml (XmlReader _reader) {
		_reader.MoveToContent();
		__spotUniqueID = Int32.Parse (_reader.GetAttribute("spot"));
		__stars = Int32.Parse (_reader.GetAttribute("stars"));
		__score = Int32.Parse (_reader.GetAttribute("score"));
		_reader.ReadStartElement();
	}

	public void WriteXml (XmlWriter _writer) {
		_writer.WriteAttributeString("spot", __spotUniqueID.ToString ());
		_writer.WriteAttributeString("stars", __stars.ToString ());
		_writer.WriteAttributeString("score", __score.ToString ());
	}
}
