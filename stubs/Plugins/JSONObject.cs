// Stand-in for the JSONObject class of the OnionElements JSON kit, with the members that Adds reads.
// The text is parsed by System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

namespace OnionElements
{
    public class JSONObject
    {
        public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

        public Type type;
        public List<JSONObject> list = new List<JSONObject>();
        public List<string> keys = new List<string>();
        public string str;
        public float n;
        public bool b;

        /// <summary>
        /// All three options are ignored here and the text is parsed to any depth, whereas the
        /// kit's JSONObject stops parsing at maxDepth.
        /// </summary>
        public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
            : this(JsonDocument.Parse(str).RootElement)
        {
        }

        JSONObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    type = Type.OBJECT;
                    foreach (var property in element.EnumerateObject())
                    {
                        keys.Add(property.Name);
                        list.Add(new JSONObject(property.Value));
                    }
                    break;
                case JsonValueKind.Array:
                    type = Type.ARRAY;
                    foreach (var item in element.EnumerateArray())
                        list.Add(new JSONObject(item));
                    break;
                case JsonValueKind.String:
                    type = Type.STRING;
                    str = element.GetString();
                    break;
                case JsonValueKind.Number:
                    type = Type.NUMBER;
                    n = element.GetSingle();
                    break;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    type = Type.BOOL;
                    b = element.GetBoolean();
                    break;
            }
        }
    }
}
