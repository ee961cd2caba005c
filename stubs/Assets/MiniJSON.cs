// Stand-in for MiniJSON (a small JSON script): Json.Deserialize reads the text through
// System.Text.Json and gives what MiniJSON gives: Dictionary<string, object>, List<object>, string,
// long (a number without '.' or exponent), double, bool or null; null for text that is not JSON.
// Json.Serialize writes such values (dictionaries, lists, strings, numbers, bools, null; anything
// else as its ToString() string) back to JSON text with a Utf8JsonWriter.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		private static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true };

		public static object Deserialize(string json)
		{
			if (json == null)
			{
				return null;
			}
			try
			{
				using (JsonDocument document = JsonDocument.Parse(json, options))
				{
					return ToObject(document.RootElement);
				}
			}
			catch (JsonException)
			{
				return null;
			}
		}

		public static string Serialize(object obj)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
				{
					Write(writer, obj);
				}
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		private static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> table = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
				{
					table[property.Name] = ToObject(property.Value);
				}
				return table;
			case JsonValueKind.Array:
				List<object> list = new List<object>();
				foreach (JsonElement item in element.EnumerateArray())
				{
					list.Add(ToObject(item));
				}
				return list;
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				long whole;
				// A number with an exponent but no '.', such as 1e5, gives a double in this stub,
				// unlike MiniJSON, which checks only for '.' and so gives a long (0 when the text
				// does not parse as one).
				if (element.GetRawText().IndexOfAny(new char[] { '.', 'e', 'E' }) == -1 && element.TryGetInt64(out whole))
				{
					return whole;
				}
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}

		private static void Write(Utf8JsonWriter writer, object value)
		{
			if (value == null)
			{
				writer.WriteNullValue();
			}
			else if (value is string || value is char)
			{
				writer.WriteStringValue(value.ToString());
			}
			else if (value is bool)
			{
				writer.WriteBooleanValue((bool)value);
			}
			else if (value is IDictionary)
			{
				writer.WriteStartObject();
				foreach (DictionaryEntry entry in (IDictionary)value)
				{
					writer.WritePropertyName(entry.Key.ToString());
					Write(writer, entry.Value);
				}
				writer.WriteEndObject();
			}
			else if (value is IList)
			{
				writer.WriteStartArray();
				foreach (object item in (IList)value)
				{
					Write(writer, item);
				}
				writer.WriteEndArray();
			}
			else if (value is float)
			{
				writer.WriteNumberValue((float)value);
			}
			else if (value is double || value is decimal)
			{
				writer.WriteNumberValue(System.Convert.ToDouble(value));
			}
			else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long)
			{
				writer.WriteNumberValue(System.Convert.ToInt64(value));
			}
			else if (value is ulong)
			{
				writer.WriteNumberValue((ulong)value);
			}
			else
			{
				writer.WriteStringValue(value.ToString());
			}
		}
	}
}
