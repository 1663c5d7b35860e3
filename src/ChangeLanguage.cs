/*
 * Flips the saved "language" preference between 中文 and English on each click and shows the current
 * choice in a child UILabel, with 中文 as the default when nothing has been saved.
 */
using UnityEngine;

public class ChangeLanguage : MonoBehaviour {

	UILabel label;

	void Start()
	{

		label = GetComponentInChildren<UILabel> ();

		if (label != null) 
		{
			label.text = PlayerPrefs.GetString ("language", "中文");
		}
	}

	void OnClick()
	{

		string language = PlayerPrefs.GetString("language", "中文");

		if ("中文" == language) {
			language = "English";
			PlayerPrefs.SetString ("language" ,language);
		} else {
			language = "中文";
			PlayerPrefs.SetString ("language" , language);
		}
	
		
		if (label != null) 
		{
			label.text = language;
		}
	}
}
