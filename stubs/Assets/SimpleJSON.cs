// Stand-in for SimpleJSON (a JSON script): JSONNode.Parse reads the text through System.Text.Json;
// a node gives its members by name and its items by index (a missing one is an empty node), Count
// (items of an array or members of an object, else 0), Value (a string's text, a number's or bool's
// literal, "" for objects, arrays and missing nodes) and converts to string as SimpleJSON does (null
// for JSON null and missing nodes).
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		private static readonly JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true };

		private readonly JsonElement element;

		private JSONNode(JsonElement element)
		{
			this.element = element;
		}

		public static JSONNode Parse(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json, options))
			{
				return new JSONNode(document.RootElement.Clone());
			}
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonElement member;
				if (this.element.ValueKind == JsonValueKind.Object && this.element.TryGetProperty(key, out member))
				{
					return new JSONNode(member);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				if (this.element.ValueKind == JsonValueKind.Array && index >= 0 && index < this.element.GetArrayLength())
				{
					return new JSONNode(this.element[index]);
				}
				return new JSONNode(default(JsonElement));
			}
		}

		public int Count
		{
			get
			{
				if (this.element.ValueKind == JsonValueKind.Array)
				{
					return this.element.GetArrayLength();
				}
				int count = 0;
				if (this.element.ValueKind == JsonValueKind.Object)
				{
					foreach (JsonProperty member in this.element.EnumerateObject())
					{
						count++;
					}
				}
				return count;
			}
		}

		public string Value
		{
			get
			{
				switch (this.element.ValueKind)
				{
				case JsonValueKind.String:
					return this.element.GetString();
				case JsonValueKind.Number:
				case JsonValueKind.True:
				case JsonValueKind.False:
				case JsonValueKind.Null:
					return this.element.GetRawText();
				default:
					return "";
				}
			}
		}

		public static implicit operator string(JSONNode node)
		{
			if (node == null || node.element.ValueKind == JsonValueKind.Null || node.element.ValueKind == JsonValueKind.Undefined)
			{
				return null;
			}
			return node.Value;
		}
	}
}
