/*
 * Tracks which board, fins and clothing the player wears, as texture and type strings, and saves
 * them as attributes of one XML element. Callers equip or remove items through
 * SetProductIDForProductType and TakeOffProduct. These route by product type and subtype to the
 * protected setters, and IsProductEquipped answers from the same fields. Equipping a wetsuit turns
 * the boardshort off and the reverse, while the T-shirt has its own flag and board and fins have
 * no flag at all.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

public class UserCustomization : IXmlSerializable {

	protected string	__bodyTex ;
	protected string 	__boardType ;
	protected string 	__boardTex ;
	protected string 	__finsType ;
	protected string 	__finsTex ;
	protected string 	__tshirtTex ;
	protected string 	__boardshortTex ;

	protected bool 		__wetsuitEquipped ;
	protected bool 		__tshirtEquipped ;
	protected bool 		__boardshortEquipped ;
	
	public UserCustomization () {
	}

	public string GetBodyTex () {
		return __bodyTex;
	}

	public string GetBoardType () {
		return __boardType;
	}

	public string GetBoardTex () {
		return __boardTex;
	}

	public string GetFinsType () {
		return __finsType;
	}

	public string GetFinsTex () {
		return __finsTex;
	}

	public string GetTShirtTex () {
		return __tshirtTex;
	}

	public string GetBoardshortTex () {
		return __boardshortTex;
	}

	public bool IsWetsuitEquipped () {
		return __wetsuitEquipped;
	}

	public bool IsBoardshortEquipped () {
		return __boardshortEquipped;
	} 

	public bool IsTShirtEquipped () {
		return __tshirtEquipped;
	}

	/// <summary>
	/// Board and fins match whenever their texture equals the id, since they have no on/off flag.
	/// The body texture counts only with the wetsuit on, and the boardshort texture only with the
	/// boardshort on. Equals is called on the stored
	/// strings, so the board and fins textures must have been set first.
	/// </summary>
	public bool IsProductEquipped (string _productId) {
		if (this.__boardTex.Equals (_productId)) {
			return true;
		}

		if (this.__finsTex.Equals (_productId)) {
			return true;
		}

		if (__wetsuitEquipped && this.__bodyTex.Equals (_productId)) {
			return true;
		}

		if (__boardshortEquipped && this.__boardshortTex.Equals (_productId)) {
			return true;
		}

		if (__tshirtEquipped && this.__tshirtTex.Equals (_productId)) {
			return true;
		}

		return false;
	}

	// Equips the wished product based on its type
	public void SetProductIDForProductType (string _type, string _subType, string _productID) {
		// Board and fins types are stored as type, underscore, subtype: type "bodyboard" with
		// subtype "pro" gives board type "bodyboard_pro". All four wetsuit cut subtypes write the
		// same body texture.
		switch (_type) {

			case "wetsuit":
				switch (_subType) {
					case "fullsuit":
					case "fullsuit_shortsleeve":
					case "springsuit":
					case "springsuit_longsleeve":
						SetWetSuitTexture (_productID);			
						break;
					case "tshirt":
						SetTShirtTexture (_productID);			
						break;
					case "boardshort":
						SetBoardshortTexture (_productID);			
						break;
					default :
						Debug.LogWarning ("[UserCustomization] Product Type : " + _type.ToString () + " unknown. ProductID not set.");
						break;
				}
				break;
			case "bodyboard":
				EquipBoard (_type + "_" + _subType, _productID);	
				break;
			case "bodyboard_fins":
				EquipFins (_type + "_" + _subType, _productID);				
				break;
			default :
				Debug.LogWarning ("[UserCustomization] Product Type : " + _type.ToString () + " unknown. ProductID not set.");
				break;

		}
	}

	// Takes off the wished product based on its type
	public void TakeOffProduct (string _type, string _subType) {
		// Only wetsuit-family items can be removed. Removing only clears the flag and keeps the
		// texture id, so IsProductEquipped stops matching while the id is still saved.
		switch (_type) {
			case "wetsuit":
				switch (_subType) {
					case "fullsuit":
					case "fullsuit_shortsleeve":
					case "springsuit":
					case "springsuit_longsleeve":
						RemoveWetSuit ();
						break;
					case "tshirt":
						RemoveTShirt ();
						break;
					case "boardshort":
						RemoveBoardshort ();
						break;
					default :
						Debug.LogWarning ("[UserCustomization] Product Type : " + _type.ToString () + " unknown. ProductID not set.");
						break;
				}
				break;
			default :
				Debug.LogWarning ("[UserCustomization] Product Type : " + _type.ToString () + " unknown. ProductID not set. Or you tried to take off something not takeoffable");
				break;
		}
	}

	/// <summary>
	/// With _equip false only the texture changes; with it true the wetsuit displaces the
	/// boardshort.
	/// </summary>
	protected void SetWetSuitTexture (string _wetSuitTex, bool _equip = true) {
		__bodyTex = _wetSuitTex;
		if (_equip) {
			__wetsuitEquipped = true;
			__boardshortEquipped = false;
		}
		return;
	}

	protected void SetTShirtTexture (string _tshirtTex, bool _equip = true) {
		__tshirtTex = _tshirtTex;
		if (_equip) {
			__tshirtEquipped = true;
		}
		return;
	}

	protected void SetBoardshortTexture (string _boardshortTex, bool _equip = true) {
		__boardshortTex = _boardshortTex;
		if (_equip) {
			__boardshortEquipped = true;
			__wetsuitEquipped = false;
		}
	}

	protected void EquipBoard (string _boardType, string _boardTex) {
		__boardType = _boardType;
		__boardTex = _boardTex;
	}

	protected void EquipFins (string _finsType, string _finsTex) {
		__finsType = _finsType;
		__finsTex = _finsTex;
	}

	/// <summary>
	/// Does not switch the boardshort back on, so wetsuit and boardshort can both end up off.
	/// </summary>
	protected void RemoveWetSuit () {
		__wetsuitEquipped = false;
	}

	protected void RemoveBoardshort () {
		__boardshortEquipped = false;
	}

	protected void RemoveTShirt () {
		__tshirtEquipped = false;
	}

	/*XML Ser/Deser*/
	public XmlSchema GetSchema () {
		return null;
	}
	
	public void ReadXml (XmlReader _reader) {

		// Every field comes from attributes of the current element. The three *_on attributes must
		// be present as True/False text, since bool.Parse throws otherwise. ReadStartElement then
		// moves past the element, which WriteXml leaves without child content.
		_reader.MoveToContent();
		this.__bodyTex = _reader.GetAttribute("body");
		this.__boardType = _reader.GetAttribute("board_type");
		this.__boardTex = _reader.GetAttribute("board");
		this.__finsType = _reader.GetAttribute("fins_type");
		this.__finsTex = _reader.GetAttribute("fins");
		this.__boardshortTex = _reader.GetAttribute("boardshort");
		this.__tshirtTex = _reader.GetAttribute("tshirt");
		this.__wetsuitEquipped = bool.Parse(_reader.GetAttribute("wetsuit_on"));
		this.__boardshortEquipped = bool.Parse(_reader.GetAttribute("boardshort_on"));
		this.__tshirtEquipped = bool.Parse(_reader.GetAttribute("tshirt_on"));
		_reader.ReadStartElement();
	}
	
	/// <summary>
	/// Attribute names must match the ones ReadXml looks up. Booleans are written as True or False,
	/// which bool.Parse reads back.
	/// </summary>
	public void WriteXml (XmlWriter _writer) {
		_writer.WriteAttributeString("body", this.__bodyTex);
		_writer.WriteAttributeString("board_type", this.__boardType);
		_writer.WriteAttributeString("board", this.__boardTex);
		_writer.WriteAttributeString("fins_type", this.__finsType);
		_writer.WriteAttributeString("fins", this.__finsTex);
		_writer.WriteAttributeString("boardshort", this.__boardshortTex);
		_writer.WriteAttributeString("tshirt", this.__tshirtTex);
		_writer.WriteAttributeString("wetsuit_on", this.__wetsuitEquipped.ToString ());
		_writer.WriteAttributeString("boardshort_on", this.__boardshortEquipped.ToString ());
		_writer.WriteAttributeString("tshirt_on", this.__tshirtEquipped.ToString ());
	}
}
