/*
 * Handles the drop-down menu entries. closePanel plays this panel's tween forward and enables the
 * top-bar menu button again, which menubuttonClickEvent disabled. Most handlers call closePanel
 * and then open a view through GameStart.Transmit or a dialog through TransmitDlg.
 * OnClickSociality does not call closePanel; it waits one frame before listing game friends.
 */
using UnityEngine;
using System.Collections;

public class menuInit : MonoBehaviour {

	public void closePanel(){
		// With no UIPanel or no UIPlayTween here, the panel is not animated, but the button is
		// still enabled again.
		var panel = gameObject.GetComponent< UIPanel >();
		if(panel != null){
			var playTween = panel.GetComponent< UIPlayTween >();
			
			if(playTween != null){
				playTween.Play( true );
			}
		}
		
		// GameObject.Find must locate the menu button, or GetComponent is called on null.
		var button = GameObject.Find("topbar/bottom/menubutton").GetComponent< UIButton >();
		if(button != null){
			button.isEnabled = true;
		}
	}

	public void OnClickMail(){
		closePanel();
		gnet.RequestMails rMail = new gnet.RequestMails();
		// The mail request uses mailid 0 and is sent before the mail view opens.
		rMail.mailid = 0;
		MainStart.manager.SendProtocol(rMail);
		GameStart.Transmit(ViewIndex.MAILVIEW, null, true);
	}
	
	public void OnClickHuoYueDu(){
	}
	
	public void OnClickVIP(){
		closePanel();
	}
	
	public void OnClickOption(){
		closePanel();
		GameStart.TransmitDlg(GameStart.optionPanel);
	}
	
	public void OnClickArchive(){
		closePanel();
		GameStart.TransmitDlg(GameStart.chengjiuPanel);
	}
	
	public void OnClickHuodong(){
		closePanel();
		GameStart.TransmitDlg(GameStart.huoDongPanel);
	}
	
	public void OnClickStore(){
		
		closePanel();
		// Pending vehicle changes are sent before leaving the vehicle view.
		if (GameStart.curr == ViewIndex.ZUCHEVIEW)
		{
			Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
		}
		GameStart.Transmit(ViewIndex.STOREVIEW);
		// The click is sent to the "left/peijian" toggle and it is marked checked, so the store
		// opens on that tab.
		UIToggle toggle = GameStart.shangchengPanel.transform.Find("left/peijian").GetComponent<UIToggle>();
		toggle.SendMessage("OnClick");
		toggle.isChecked = true;
	}
	
	public void OnClickVehicle(){
		closePanel();
	
		Singleton<GameUser>.Instance.FlushZuChe(0);
		GameStart.Transmit(ViewIndex.ZUCHEVIEW, null, true);
	}
	
	public void OnClickDevelop(){
		closePanel();
		GameStart.Transmit(ViewIndex.DEVELOP, null, true);
	}
	
	public void OnClickHAOYOUCHEDUI(){
		closePanel();
		GameStart.Transmit(ViewIndex.HAOYOUCHEDUI, null, true);
	}
	
	public void OnClickSociality(){
		GameStart.Transmit(ViewIndex.SHEJIAOVIEW);
		StartCoroutine(ShowGameFriend());
	}
	
	private IEnumerator ShowGameFriend()
	{
		// Waits until the end of the frame in which the social view was opened before showing the
		// game friends.
		yield return new WaitForEndOfFrame();
		GameStart.shejiaoPanel.GetComponent<SheJiaoPanel>().ShowGameFriend();
	}
	
	
	
	
}
