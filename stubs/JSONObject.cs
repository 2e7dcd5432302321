// Stand-in for JSONObject, the JSON library the game bundles: only the members the game calls.
// Parsing is handed on to System.Text.Json; ToString prints JSON that Create reads back.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public delegate void FieldNotFound(string name);

	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	public double n;
	public bool b;

	public JSONObject() { }
	public JSONObject(Type t) { type = t; }
	/// <summary>
	/// Malformed text throws a JsonException from JsonDocument.Parse here, while the bundled
	/// JSONObject library parses without throwing.
	/// </summary>
	public JSONObject(string json) : this(JsonDocument.Parse(json).RootElement) { }

	JSONObject(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				type = Type.OBJECT;
				foreach (JsonProperty p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); }
				break;
			case JsonValueKind.Array:
				type = Type.ARRAY;
				list.AddRange(e.EnumerateArray().Select(x => new JSONObject(x)));
				break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = e.GetDouble(); break;
			case JsonValueKind.True:
			case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
		}
	}

	public static JSONObject Create(string json) { return new JSONObject(json); }

	public void AddField(string name, string val) { AddField(name, val == null ? new JSONObject() : new JSONObject(Type.STRING) { str = val }); }
	public void AddField(string name, int val) { AddField(name, new JSONObject(Type.NUMBER) { n = val }); }
	public void AddField(string name, float val) { AddField(name, new JSONObject(Type.NUMBER) { n = val }); }

	/// <summary>A NULL object becomes an OBJECT.</summary>
	public void AddField(string name, JSONObject obj)
	{
		if (type == Type.NULL) type = Type.OBJECT;
		keys.Add(name);
		list.Add(obj ?? new JSONObject());
	}

	/// <summary>A NULL object becomes an ARRAY.</summary>
	public void Add(JSONObject obj)
	{
		if (type == Type.NULL) type = Type.ARRAY;
		list.Add(obj ?? new JSONObject());
	}

	/// <summary>The value of that field, or null.</summary>
	public JSONObject GetField(string name)
	{
		int i = type == Type.OBJECT ? keys.IndexOf(name) : -1;
		return i < 0 ? null : list[i];
	}

	public bool GetField(ref string field, string name, FieldNotFound fail = null)
	{
		JSONObject v = Found(name, fail);
		if (v != null) field = v.str;
		return v != null;
	}

	public bool GetField(ref int field, string name, FieldNotFound fail = null)
	{
		JSONObject v = Found(name, fail);
		if (v != null) field = (int)v.n;
		return v != null;
	}

	public bool GetField(ref float field, string name, FieldNotFound fail = null)
	{
		JSONObject v = Found(name, fail);
		if (v != null) field = (float)v.n;
		return v != null;
	}

	JSONObject Found(string name, FieldNotFound fail)
	{
		JSONObject v = GetField(name);
		if (v == null && fail != null) fail(name);
		return v;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Print(sb);
		return sb.ToString();
	}

	void Print(StringBuilder sb)
	{
		switch (type)
		{
			case Type.STRING: sb.Append(JsonSerializer.Serialize(str)); break;
			case Type.NUMBER: sb.Append(n.ToString("R", CultureInfo.InvariantCulture)); break;
			case Type.BOOL: sb.Append(b ? "true" : "false"); break;
			case Type.NULL: sb.Append("null"); break;
			case Type.ARRAY:
			case Type.OBJECT:
				bool obj = type == Type.OBJECT;
				sb.Append(obj ? '{' : '[');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					if (obj) sb.Append(JsonSerializer.Serialize(keys[i])).Append(':');
					list[i].Print(sb);
				}
				sb.Append(obj ? '}' : ']');
				break;
		}
	}
}
