// Stand-in for the outside Google.Translator JSON decoder: objects become Hashtable, arrays
// ArrayList, numbers double, and true/false bool. The parsing is Newtonsoft.Json's.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Google.Translator
{
    internal static class JSON
    {
        /// <summary>
        /// Returns null when the text is not valid JSON.
        /// </summary>
        public static object JsonDecode(string json)
        {
            try
            {
                // Dates stay strings, as the decoder has no date type.
                var reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None };
                return Convert(JToken.ReadFrom(reader));
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static object Convert(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    var table = new Hashtable();
                    foreach (var property in (JObject)token)
                        table[property.Key] = Convert(property.Value);
                    return table;
                case JTokenType.Array:
                    var list = new ArrayList();
                    foreach (var item in (JArray)token)
                        list.Add(Convert(item));
                    return list;
                case JTokenType.Integer:
                case JTokenType.Float:
                    return token.Value<double>();
                case JTokenType.Boolean:
                    return token.Value<bool>();
                case JTokenType.Null:
                case JTokenType.Undefined:
                    return null;
                default:
                    return token.ToString();
            }
        }
    }
}
