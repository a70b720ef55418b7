// Stand-in for the SimpleJSON library, over System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// Parses JSON text into a <see cref="JSONNode"/>.
    /// </summary>
    public static class JSON
    {
        public static JSONNode Parse(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return new JSONNode(document.RootElement.Clone());
            }
        }
    }
}
