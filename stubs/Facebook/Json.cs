// Stand-in for the Facebook SDK's JSON helper (Facebook.MiniJSON) (shipped with the Facebook SDK,
// which can't run here): Json.Deserialize reads JSON text through Newtonsoft.Json into
// Dictionary<string,object>, List<object>, long, double, string, bool or null; bad JSON gives null.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
            {
                return null;
            }
            try
            {
                using (var reader = new JsonTextReader(new StringReader(json)))
                {
                    reader.DateParseHandling = DateParseHandling.None;
                    reader.FloatParseHandling = FloatParseHandling.Double;
                    if (!reader.Read())
                    {
                        return null;
                    }
                    object value = ReadValue(reader);
                    // Anything after the first value makes the text invalid.
                    return reader.Read() ? null : value;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        // Text that ends inside an object or array is invalid.
        static JsonToken Next(JsonTextReader reader)
        {
            if (!reader.Read())
            {
                throw new JsonReaderException("Unexpected end of JSON");
            }
            return reader.TokenType;
        }

        static object ReadValue(JsonTextReader reader)
        {
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                    var dict = new Dictionary<string, object>();
                    while (Next(reader) != JsonToken.EndObject)
                    {
                        string key = (string)reader.Value;
                        Next(reader);
                        dict[key] = ReadValue(reader);
                    }
                    return dict;
                case JsonToken.StartArray:
                    var list = new List<object>();
                    while (Next(reader) != JsonToken.EndArray)
                    {
                        list.Add(ReadValue(reader));
                    }
                    return list;
                case JsonToken.Integer:
                    // Integers too big for a long come back as BigInteger; MiniJSON reads them as double.
                    return reader.Value is long ? reader.Value : (object)(double)(System.Numerics.BigInteger)reader.Value;
                case JsonToken.Float:
                case JsonToken.String:
                case JsonToken.Boolean:
                    return reader.Value;
                case JsonToken.Null:
                    return null;
                default:
                    throw new JsonReaderException("Unexpected token " + reader.TokenType);
            }
        }
    }
}
