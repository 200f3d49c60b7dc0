// Stand-in for the MiniJSON plugin: objects decode to Hashtable, arrays to ArrayList, numbers to
// double. System.Text.Json does the parsing; text that is not JSON gives null.
using System.Collections;
using System.Text.Json;

public class MiniJSON
{
	public static object jsonDecode(string json)
	{
		try
		{
			return Value(JsonDocument.Parse(json).RootElement);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	static object Value(JsonElement element)
	{
		switch (element.ValueKind)
		{
		case JsonValueKind.Object:
			Hashtable table = new Hashtable();
			foreach (JsonProperty property in element.EnumerateObject())
				table[property.Name] = Value(property.Value);
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList();
			foreach (JsonElement item in element.EnumerateArray())
				list.Add(Value(item));
			return list;
		case JsonValueKind.String:
			return element.GetString();
		case JsonValueKind.Number:
			return element.GetDouble();
		case JsonValueKind.True:
			return true;
		case JsonValueKind.False:
			return false;
		default:
			return null;
		}
	}
}
