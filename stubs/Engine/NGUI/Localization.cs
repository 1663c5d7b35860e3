// Stand-in for NGUI's Localization: a CSV of keys by language (first row "KEY,lang1,lang2,...",
// then one row per key) loaded into a dictionary, and the current language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages = new string[0];
	static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
	static string mLanguage;

	public static string language
	{
		get
		{
			if (mLanguage == null && mLanguages.Length > 0) mLanguage = mLanguages[0];
			return mLanguage;
		}
		set { mLanguage = value; }
	}

	/// <summary>
	/// Reads the CSV; false when there is none or it has no header row.
	/// </summary>
	public static bool LoadCSV(TextAsset asset)
	{
		if (asset == null || string.IsNullOrEmpty(asset.text)) return false;
		List<List<string>> rows = ParseCsv(asset.text);
		if (rows.Count == 0 || rows[0].Count < 2) return false;
		mLanguages = rows[0].GetRange(1, rows[0].Count - 1).ToArray();
		for (int i = 1; i < rows.Count; ++i)
		{
			List<string> row = rows[i];
			if (row.Count == 0 || string.IsNullOrEmpty(row[0])) continue;
			mDictionary[row[0]] = row.GetRange(1, row.Count - 1).ToArray();
		}
		return true;
	}

	/// <summary>
	/// The key's text in the current language; the key itself when it has none.
	/// </summary>
	public static string Get(string key)
	{
		string[] vals;
		int index = System.Array.IndexOf(mLanguages, language);
		if (key != null && index >= 0 && mDictionary.TryGetValue(key, out vals) && index < vals.Length) return vals[index];
		return key;
	}

	// Comma-separated fields; a field in double quotes may hold commas, line breaks and "" for ".
	static List<List<string>> ParseCsv(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (quoted)
			{
				if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); ++i; }
				else if (c == '"') quoted = false;
				else field.Append(c);
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { row.Add(field.ToString()); field.Length = 0; }
			else if (c == '\n' || c == '\r')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ++i;
				row.Add(field.ToString());
				field.Length = 0;
				rows.Add(row);
				row = new List<string>();
			}
			else field.Append(c);
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
