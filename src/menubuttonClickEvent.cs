/*
 * Opens the menu: sends pending vehicle changes when in the vehicle view, disables this button and
 * re-arms the background's one-time close.
 */
using UnityEngine;


public class menubuttonClickEvent : MonoBehaviour {

	public menubgClickEvent mce;
	
	public void OnClick(){	

		if (GameStart.curr == ViewIndex.ZUCHEVIEW)
		{
			Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
		}
		
		var button = gameObject.GetComponent< UIButton >();
		if(button != null){
			button.isEnabled = false;
		}
		
		mce.clickFlag = false;
	}
	
}
