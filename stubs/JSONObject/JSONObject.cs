// Stand-in for the JSONObject library: parsing and values come from System.Text.Json.
using System;
using System.Globalization;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL, BAKED }
	public delegate void FieldNotFound(string name);

	JsonElement element;
	bool bHasValue;

	JSONObject(JsonElement e) { element = e; bHasValue = true; }
	public JSONObject() { }

	/// <summary>Text that is not JSON gives a NULL object.</summary>
	public static JSONObject Create(string val, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		// This stub ignores maxDepth, storeExcessLevels and strict, which the library uses to
		// control how deep and how strictly it parses. Here the only depth limit is
		// System.Text.Json's own default, and text nested deeper than that throws JsonException,
		// so it ends as a NULL object.
		if (string.IsNullOrEmpty(val))
			return new JSONObject();
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(val))
				return new JSONObject(doc.RootElement.Clone());
		}
		catch (JsonException)
		{
			return new JSONObject();
		}
	}

	public Type type
	{
		get
		{
			if (!bHasValue)
				return Type.NULL;
			switch (element.ValueKind)
			{
				case JsonValueKind.Object: return Type.OBJECT;
				case JsonValueKind.Array: return Type.ARRAY;
				case JsonValueKind.String: return Type.STRING;
				case JsonValueKind.Number: return Type.NUMBER;
				case JsonValueKind.True:
				case JsonValueKind.False: return Type.BOOL;
				default: return Type.NULL;
			}
		}
	}

	public bool IsNull { get { return type == Type.NULL; } }

	/// <summary>Elements of an array, or property values of an object.</summary>
	public int Count
	{
		get
		{
			switch (type)
			{
				case Type.ARRAY: return element.GetArrayLength();
				case Type.OBJECT:
					int iCount = 0;
					foreach (JsonProperty p in element.EnumerateObject())
						iCount++;
					return iCount;
				default: return 0;
			}
		}
	}

	public JSONObject this[int index]
	{
		get
		{
			if (type == Type.ARRAY)
				return index >= 0 && index < element.GetArrayLength() ? new JSONObject(element[index]) : null;
			if (type == Type.OBJECT)
			{
				int i = 0;
				foreach (JsonProperty p in element.EnumerateObject())
				{
					if (i++ == index)
						return new JSONObject(p.Value);
				}
			}
			return null;
		}
	}

	/// <summary>Null when the field is missing.</summary>
	public JSONObject GetField(string name)
	{
		JsonElement e;
		if (type == Type.OBJECT && element.TryGetProperty(name, out e))
			return new JSONObject(e);
		return null;
	}

	// The GetField(ref x, name) overloads leave x unchanged when the field is missing or unreadable;
	// a number sent as a JSON string is parsed.
	bool TryDouble(string name, FieldNotFound fail, out double d)
	{
		d = 0;
		JsonElement e;
		if (type == Type.OBJECT && element.TryGetProperty(name, out e))
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Number: return e.TryGetDouble(out d);
				case JsonValueKind.String: return double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
				case JsonValueKind.True: d = 1; return true;
				case JsonValueKind.False: d = 0; return true;
			}
		}
		if (fail != null)
			fail(name);
		return false;
	}

	bool TryLong(string name, FieldNotFound fail, out long l)
	{
		l = 0;
		JsonElement e;
		if (type == Type.OBJECT && element.TryGetProperty(name, out e))
		{
			if (e.ValueKind == JsonValueKind.Number && e.TryGetInt64(out l))
				return true;
			if (e.ValueKind == JsonValueKind.String && long.TryParse(e.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				return true;
		}
		double d;
		if (!TryDouble(name, fail, out d))
			return false;
		l = (long)d;
		return true;
	}

	public bool GetField(ref long field, string name, FieldNotFound fail = null)
	{
		long l;
		if (!TryLong(name, fail, out l))
			return false;
		field = l;
		return true;
	}

	public bool GetField(ref int field, string name, FieldNotFound fail = null)
	{
		long l;
		if (!TryLong(name, fail, out l))
			return false;
		field = (int)l;
		return true;
	}

	public bool GetField(ref short field, string name, FieldNotFound fail = null)
	{
		long l;
		if (!TryLong(name, fail, out l))
			return false;
		field = (short)l;
		return true;
	}

	public bool GetField(ref double field, string name, FieldNotFound fail = null)
	{
		double d;
		if (!TryDouble(name, fail, out d))
			return false;
		field = d;
		return true;
	}

	public bool GetField(ref float field, string name, FieldNotFound fail = null)
	{
		double d;
		if (!TryDouble(name, fail, out d))
			return false;
		field = (float)d;
		return true;
	}

	/// <summary>true/false, or a number (non-zero is true).</summary>
	public bool GetField(ref bool field, string name, FieldNotFound fail = null)
	{
		JsonElement e;
		if (type == Type.OBJECT && element.TryGetProperty(name, out e) && (e.ValueKind == JsonValueKind.True || e.ValueKind == JsonValueKind.False))
		{
			field = e.GetBoolean();
			return true;
		}
		double d;
		if (!TryDouble(name, fail, out d))
			return false;
		field = d != 0;
		return true;
	}

	/// <summary>A string, or the text of a number.</summary>
	public bool GetField(ref string field, string name, FieldNotFound fail = null)
	{
		JsonElement e;
		if (type == Type.OBJECT && element.TryGetProperty(name, out e))
		{
			if (e.ValueKind == JsonValueKind.String)
			{
				field = e.GetString();
				return true;
			}
			if (e.ValueKind == JsonValueKind.Number)
			{
				field = e.GetRawText();
				return true;
			}
		}
		if (fail != null)
			fail(name);
		return false;
	}

	/// <summary>Compact JSON.</summary>
	public override string ToString()
	{
		return bHasValue ? JsonSerializer.Serialize(element) : "null";
	}
}
