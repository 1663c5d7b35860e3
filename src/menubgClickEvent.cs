/*
 * Clicking the menu background closes the menu once: it plays the parent panel's tween, enables
 * the menu button again and sets clickFlag. menubuttonClickEvent clears clickFlag when the menu
 * reopens.
 */
using UnityEngine;


public class menubgClickEvent : MonoBehaviour {
	public bool clickFlag;
	
	public void OnClick(){
		if(!clickFlag){
			var panel = NGUITools.FindInParents< UIPanel >( transform );
			if(panel != null){
				var playTween = panel.GetComponent< UIPlayTween >();
				
				if(playTween != null){
					playTween.Play( true );
				}
			}
			
			var button = GameObject.Find("topbar/bottom/menubutton").GetComponent< UIButton >();
			if(button != null){
				button.isEnabled = true;
			}

			clickFlag = true;
		}
	}
	
}
