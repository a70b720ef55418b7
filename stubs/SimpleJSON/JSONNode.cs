// Stand-in for the SimpleJSON library's node, over System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// One JSON value; a missing key or index gives null.
    /// </summary>
    public class JSONNode
    {
        private readonly JsonElement element;

        internal JSONNode(JsonElement element)
        {
            this.element = element;
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonElement value;
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value))
                {
                    return new JSONNode(value);
                }
                return null;
            }
        }

        public JSONNode this[int index]
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength())
                {
                    return new JSONNode(element[index]);
                }
                return null;
            }
        }

        /// <summary>The number of items of an array or members of an object; 0 for other values.</summary>
        public int Count
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array)
                {
                    return element.GetArrayLength();
                }
                int count = 0;
                if (element.ValueKind == JsonValueKind.Object)
                {
                    foreach (JsonProperty member in element.EnumerateObject())
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        /// <summary>The string for a JSON string, else the JSON text; null for a missing node.</summary>
        public static implicit operator string(JSONNode node)
        {
            if (node is null)
            {
                return null;
            }
            return node.element.ValueKind == JsonValueKind.String ? node.element.GetString() : node.element.GetRawText();
        }
    }
}
