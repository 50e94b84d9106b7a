/*
 * Parses JSON with System.Text.Json and copies the tree into plain objects, recursing through
 * objects and arrays, all before the parsed document is disposed.
 */
using System.Linq;
using System.Text.Json;

// JSON text to plain objects: objects as Dictionary<string, object>, arrays as List<object>, numbers as long or double.
public static class JSONPlatformHelper
{
	public static T Deserialize<T>(string json)
	{
		using (JsonDocument document = JsonDocument.Parse(json))
		{
			// The cast throws when T doesn't match the root, for example Deserialize<List<object>>
			// on a JSON object.
			return (T)ToObject(document.RootElement);
		}
	}

	private static object ToObject(JsonElement element)
	{
		switch (element.ValueKind)
		{
			case JsonValueKind.Object: return element.EnumerateObject().ToDictionary(p => p.Name, p => ToObject(p.Value));
			case JsonValueKind.Array: return element.EnumerateArray().Select(ToObject).ToList();
			case JsonValueKind.String: return element.GetString();
			case JsonValueKind.Number:
				long number;
				// A number that fits a long, such as 42, comes back as long; 1.5 comes back as
				// double.
				return element.TryGetInt64(out number) ? (object)number : element.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}
