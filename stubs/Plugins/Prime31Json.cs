// Stand-in for Prime31's JSON string extension (dictionaryFromJson), handing on to
// System.Text.Json: objects as Dictionary<string, object>, arrays as List<object>, strings and
// numbers as their text, null when the text is not a JSON object.
using System.Collections.Generic;
using System.Text.Json;

namespace Prime31
{
    public static class JsonExtensions
    {
        public static Dictionary<string, object> dictionaryFromJson(this string json)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                {
                    return ToObject(doc.RootElement) as Dictionary<string, object>;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object ToObject(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) dict[p.Name] = ToObject(p.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in e.EnumerateArray()) list.Add(ToObject(item));
                    return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetRawText();
                default: return null;
            }
        }
    }
}
