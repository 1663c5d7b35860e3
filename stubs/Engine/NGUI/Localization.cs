// Stand-in for NGUI's Localization: the current language and the load of the game's table (a CSV
// of keys by language). Nothing here looks a key up, so the table's texts are not kept.
using UnityEngine;

public static class Localization
{
	public static string language { get; set; }

	/// <summary>
	/// False when there is no table.
	/// </summary>
	public static bool LoadCSV(TextAsset asset)
	{
		return asset != null && !string.IsNullOrEmpty(asset.text);
	}
}
