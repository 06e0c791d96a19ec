/*
 * The game's language and its strings. useLang follows the system's UI culture. Get looks an id up
 * in Language.txt beside the assembly: tab-separated, a header row "ID" followed by language codes,
 * then one row per id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public static class Language
{
	public static LanguageCode useLang;
	public static string currentCulture;
	private static LanguageCode[] columns = new LanguageCode[0];
	private static Dictionary<string, string[]> strings = new Dictionary<string, string[]>();

	static Language()
	{
		string path = Path.Combine(AppContext.BaseDirectory, "Language.txt");
		if (File.Exists(path))
		{
			string[] lines = File.ReadAllLines(path);
			if (lines.Length > 0)
			{
				string[] header = lines[0].TrimEnd('\r').Split('\t');
				columns = new LanguageCode[header.Length];
				for (int i = 1; i < header.Length; i++)
				{
					columns[i] = (LanguageCode)Enum.Parse(typeof(LanguageCode), header[i]);
				}
			}
			for (int i = 1; i < lines.Length; i++)
			{
				string[] cells = lines[i].TrimEnd('\r').Split('\t');
				if (cells[0].Length > 0)
				{
					strings[cells[0]] = cells;
				}
			}
		}
		Init();
	}

	/// <summary>
	/// Reads the current UI culture again and chooses the language from its language code.
	/// </summary>
	private static void Init()
	{
		currentCulture = CultureInfo.CurrentUICulture.Name;
		string[] parts = currentCulture.Split('-');
		switch (parts[0].ToLowerInvariant())
		{
			case "zh":
				useLang = LanguageCode.SC;
				// Traditional Chinese by script or by region: zh-Hant, zh-TW, zh-HK, zh-MO, zh-CHT.
				foreach (string part in parts)
				{
					string tag = part.ToUpperInvariant();
					if (tag == "HANT" || tag == "TW" || tag == "HK" || tag == "MO" || tag == "CHT")
					{
						useLang = LanguageCode.TC;
					}
				}
				break;
			case "ja": useLang = LanguageCode.JA; break;
			case "ko": useLang = LanguageCode.KO; break;
			case "de": useLang = LanguageCode.DE; break;
			case "fr": useLang = LanguageCode.FR; break;
			case "es": useLang = LanguageCode.ES; break;
			case "it": useLang = LanguageCode.IT; break;
			case "pt": useLang = LanguageCode.PT; break;
			default: useLang = LanguageCode.EN; break;
		}
	}

	public static string Get(string id)
	{
		return strings[id][Array.IndexOf(columns, useLang, 1)];
	}
}
