/*
 * On click, hands its MH to the myCardEvent on myCardxiangxiPanel and sends
 * RequestGetMycardBillWebStatus; nothing happens when no MH is set.
 */
using UnityEngine;
using gnet;

public class myCardMailClick : MonoBehaviour
{
	public MH mail;
	
	public void OnClick()
	{
		if(mail!=null)
		{
			myCardEvent _event = GameStart.myCardxiangxiPanel.gameObject.GetComponent<myCardEvent>();
			_event.mail = mail;
			
			RequestGetMycardBillWebStatus _reqStatus = new RequestGetMycardBillWebStatus();
			MainStart.manager.SendProtocol(_reqStatus);

		}
	}
}
