/*
 * Shows each bargain label only while its egg's sale window is open, and shows the up marker
 * whenever newegg_prob is non-zero.
 */
using UnityEngine;
using gnet;
using UnityEngine.SocialPlatforms;

public class neweggpanel : MonoBehaviour {

	public UILabel newegg_tejia; //新货币彩蛋超值
	public UILabel newten_tejia; //新货币彩蛋超值
	public UISprite newegg_up; //新货币彩蛋up
	
	void Start () {
		
	}

	void Update() {
	}

	/// <summary>
	/// The egg records must be set before this runs, since isOnSale reads their time strings. A
	/// parse failure hides the badge and shows an error.
	/// </summary>
	public void InitPanel()
	{
		if (eggsInfo.isOnSale (eggsInfo.eggNew)) {
			newegg_tejia.gameObject.SetActive(true);
		}
		else {
			newegg_tejia.gameObject.SetActive(false);
		}

		if (eggsInfo.isOnSale (eggsInfo.eggTenNew)) {
			newten_tejia.gameObject.SetActive(true);
		}
		else {
			newten_tejia.gameObject.SetActive(false);
		}

		if (eggsInfo.newegg_prob==0) {
			newegg_up.gameObject.SetActive(false);
		}
		else {
			newegg_up.gameObject.SetActive(true);
		}
	}
}
