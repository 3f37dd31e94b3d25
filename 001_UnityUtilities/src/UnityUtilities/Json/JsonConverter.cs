/*
 * Gives read-only views of System.Text.Json's node tree. DeserializeObject parses the text and
 * casts what Read makes of the root to T. Read turns an object or array node into a wrapper, a
 * string value into its text, any other value into its JSON text, and a missing node into null.
 * The wrappers keep the node and call Read again on each index access, so nested values are
 * converted only when reached.
 */
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityUtilities.Json
{
    /// <summary>
    /// Reads JSON into JsonObject / JsonArray. A nested object or array is read as one of those;
    /// a string as its text, any other value as its JSON text; null as null.
    /// </summary>
    public static class JsonConverter
    {
        public static T DeserializeObject<T>(string json)
        {
            // T must match what Read returns for the root, else the cast throws: for "[1]" that is
            // JsonArray, and for "5" it is the string "5".
            return (T)Read(JsonNode.Parse(json));
        }

        internal static object Read(JsonNode node)
        {
            if (node is System.Text.Json.Nodes.JsonObject)
            {
                return new JsonObject((System.Text.Json.Nodes.JsonObject)node);
            }
            if (node is System.Text.Json.Nodes.JsonArray)
            {
                return new JsonArray((System.Text.Json.Nodes.JsonArray)node);
            }
            if (node == null)
            {
                return null;
            }
            // For example 42 gives "42", true gives "true", and the JSON string "a" gives a
            // without quotes.
            return node.GetValueKind() == JsonValueKind.String ? node.GetValue<string>() : node.ToJsonString();
        }
    }

    public class JsonObject
    {
        private readonly System.Text.Json.Nodes.JsonObject _node;

        internal JsonObject(System.Text.Json.Nodes.JsonObject node)
        {
            _node = node;
        }

        public object this[string key]
        {
            // A missing key and a JSON null both come back as null.
            get { return JsonConverter.Read(_node[key]); }
        }

        public override string ToString()
        {
            return _node.ToJsonString();
        }
    }

    public class JsonArray
    {
        private readonly System.Text.Json.Nodes.JsonArray _node;

        internal JsonArray(System.Text.Json.Nodes.JsonArray node)
        {
            _node = node;
        }

        public int Count
        {
            get { return _node.Count; }
        }

        public object this[int index]
        {
            // An index outside 0 to Count - 1 throws.
            get { return JsonConverter.Read(_node[index]); }
        }

        public override string ToString()
        {
            return _node.ToJsonString();
        }
    }
}
