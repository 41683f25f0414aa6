using Newtonsoft.Json.Linq;

namespace Wombat
{
	public static class JsonHelpers
	{
		/// <summary>The value as a JSON object; throws when it is not one.</summary>
		public static JObject ReadObjectFromValue(object jsonValue)
		{
			return (JObject)jsonValue;
		}

		/// <summary>The string under the key, or null when it is missing or null.</summary>
		public static string ReadNullableStringFromJsonObject(JObject obj, string key)
		{
			return (string)obj[key];
		}
	}
}
