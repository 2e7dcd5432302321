/*
 * Records one currency transaction: a type code from the TYPE_ constants, an amount, an item
 * string and a timestamp. It saves as attributes of a single XML element.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

public class UserTransaction : IXmlSerializable {
	
	public const int TYPE_UNKNOWN = 0;
	public const int TYPE_IN_YRCASH = 1;
	public const int TYPE_OUT_QUIVERITEM = 2;
	public const int TYPE_OUT_LIVES = 3;
	public const int TYPE_OUT_BOOST = 4;
	public const int TYPE_OUT_BOSS = 5;
	
	protected DateTime						__date;			// The date of the transaction
	protected int							__amount;		// The amount of yr-cash
	protected int							__type;
	protected string						__item;
	
	public UserTransaction () {
		Init ();
	}

	/// <summary>
	/// A call with no arguments binds to the parameterless constructor, which XmlSerializer also
	/// needs; both reach Init with the same defaults.
	/// </summary>
	public UserTransaction (int _type = TYPE_UNKNOWN, int _amount = 0, string _item = "") {
		Init (_type, _amount, _item);
	}

	protected void Init (int _type = TYPE_UNKNOWN, int _amount = 0, string _item = "") {
		__date = DateTime.Now;
		__type = _type;
		__amount = _amount;
		__item = _item;
		return;
	}

	/*XML Ser/Deser*/
	public XmlSchema GetSchema() {
		return null;
	}
	
	public void ReadXml (XmlReader _reader) {

		_reader.MoveToContent();
		// The date is written with DateTime.ToString and read with DateTime.Parse, both under the
		// current culture. Sub-second precision is not kept across a save.
		__date = DateTime.Parse (_reader.GetAttribute("date_transaction"));
		__type = Int32.Parse (_reader.GetAttribute("type"));
		__amount = Int32.Parse (_reader.GetAttribute("amount"));
		__item = _reader.GetAttribute("item");
		_reader.ReadStartElement();
	}
	
	public void WriteXml (XmlWriter _writer) {
		_writer.WriteAttributeString("date_transaction", __date.ToString ());
		_writer.WriteAttributeString("type", __type.ToString ());
		_writer.WriteAttributeString("amount", __amount.ToString ());
		_writer.WriteAttributeString("item", __item);
	}
}
