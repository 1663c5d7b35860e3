/*
 * On click, sends a read-mail request for this item's mail, if one is set.
 */
using UnityEngine;

public class mailItemClickEvent : MonoBehaviour {
	
	public gnet.MH mail;

	public void OnClick()
	{
		if (mail != null)
		{
			gnet.RequestReadMail req = new gnet.RequestReadMail ();
			
			req.mailid = mail.id;
			MainStart.manager.SendProtocol (req);
		}
	}	
	
	
}
