// Stand-in for ANMiniJSON, the MiniJSON copy bundled with an outside plugin that can't be had
// here. A plain stand-in that hands the work on to Newtonsoft.Json.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ANMiniJSON
{
	public static class Json
	{
		// An object gives Dictionary<string, object>, an array List<object>, numbers long or
		// double; text that does not parse gives null.
		public static object Deserialize (string json)
		{
			if (json == null) {
				return null;
			}
			try {
				using (JsonTextReader reader = new JsonTextReader (new StringReader (json))) {
					reader.DateParseHandling = DateParseHandling.None;
					reader.FloatParseHandling = FloatParseHandling.Double;
					JToken token = JToken.ReadFrom (reader);
					if (reader.Read ()) {
						return null;
					}
					return Convert (token);
				}
			} catch (JsonException) {
				return null;
			}
		}

		private static object Convert (JToken token)
		{
			switch (token.Type) {
			case JTokenType.Object:
				Dictionary<string, object> dict = new Dictionary<string, object> ();
				foreach (JProperty property in ((JObject)token).Properties ()) {
					dict [property.Name] = Convert (property.Value);
				}
				return dict;
			case JTokenType.Array:
				List<object> list = new List<object> ();
				foreach (JToken item in (JArray)token) {
					list.Add (Convert (item));
				}
				return list;
			case JTokenType.Integer:
				object value = ((JValue)token).Value;
				if (value is long) {
					return value;
				}
				return (double)token;
			case JTokenType.Null:
				return null;
			default:
				return ((JValue)token).Value;
			}
		}
	}
}
