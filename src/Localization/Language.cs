/*
 * Holds one language's texts by key, under an upper-cased, trimmed name.
 */
using System.Collections.Generic;

namespace Localization
{
	[System.Serializable]
	public class Language
	{	
		public string name;

		public Dictionary<string, string> keyValuePair = new Dictionary<string, string> ();

		public Language (string languageName)
		{
			name = languageName.ToUpper ().Trim ();
		}
	
		public void SetKeyValue (string key, string value)
		{
			// Dictionary.Add throws on a key already present, so each key can be set only once.
			keyValuePair.Add (key, value);
		}

		public string ValueOfKey (string key)
		{
			// A missing key gives an empty string instead of an error.
			if (keyValuePair.ContainsKey (key))
				return keyValuePair [key];
			return string.Empty;
		}

	}

}
