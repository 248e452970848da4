using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the chosen language, read from Resources/Text/Dict[EN|PL] (key=value lines).
/// </summary>
public static class Dict
{
	private static Dictionary<string, string> dictionary;
	private static string lang;

	public static string GetFromDictionary(string key)
	{
		if (dictionary == null || lang != Saver.GetLang())
			RefreshDict();
		string value;
		if (key != null && dictionary.TryGetValue(key, out value))
			return value;
		return key;
	}

	public static void RefreshDict()
	{
		lang = Saver.GetLang();
		dictionary = new Dictionary<string, string>();
		TextAsset file = Resources.Load("Text/Dict" + lang, typeof(TextAsset)) as TextAsset;
		if (file == null)
			return;
		foreach (string line in file.text.Split('\n'))
		{
			int separator = line.IndexOf('=');
			if (separator > 0)
				dictionary[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
		}
	}
}
