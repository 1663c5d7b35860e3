// Stand-in for the Facebook Unity SDK's Facebook.MiniJSON.Json, handed on to Newtonsoft.Json.
// Deserialize gives the plain shapes MiniJSON callers cast to: Dictionary<string, object> for an
// object, List<object> for an array, and string, long, double, bool or null for a value.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			if (json == null)
				return null;
			using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
			{
				// Strings that look like dates stay strings.
				reader.DateParseHandling = DateParseHandling.None;
				reader.FloatParseHandling = FloatParseHandling.Double;
				return ToPlain(JToken.ReadFrom(reader));
			}
		}

		static object ToPlain(JToken token)
		{
			switch (token.Type)
			{
			case JTokenType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JProperty property in ((JObject)token).Properties())
					dict[property.Name] = ToPlain(property.Value);
				return dict;
			case JTokenType.Array:
				List<object> list = new List<object>();
				foreach (JToken item in (JArray)token)
					list.Add(ToPlain(item));
				return list;
			default:
				return ((JValue)token).Value;
			}
		}
	}
}
