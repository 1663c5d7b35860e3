/*
 * On click, runs the top bar's rmbpanel iapclick handler and plays VIPPanel's UIPlayTween in
 * reverse, if it has one.
 */
using UnityEngine;

public class ToChongzhi : MonoBehaviour {
	
	private void OnClick()
	{
		iapclick ic = GameStart.topbar.Find("bg/b/rmbpanel").GetComponent<iapclick>();
		ic.OnClick();
		UIPlayTween ut = GameStart.VIPPanel.GetComponent<UIPlayTween>();
		if(ut != null)
		{
			ut.Play(false);
		}
	}
}
