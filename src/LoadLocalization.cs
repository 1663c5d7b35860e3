/*
 * On Awake, loads the localization table and applies the saved language.
 */
using UnityEngine;

public class LoadLocalization : MonoBehaviour {

	void Awake ()
	{
		Localization.LoadCSV ( Resources.Load ("Localization_Config") as TextAsset );

		Localization.language = PlayerPrefs.GetString ("language", "中文");
	}
}
