/*
 * Handles a click on a chat entry. It plays every mail grid item's tween in reverse, then, if a
 * nickname is set, gives it to the display panel and sends a view request for that player.
 */
using UnityEngine;

public class liaotianinfoclick : MonoBehaviour
{
	public string nickname;
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	public void OnClick ()
	{
		UIGrid mailgrid = FuckUtils.FetchControl<UIGrid> (GameStart.liaotianPanel.gameObject, "kuangti/mailsv/mailgrid");
		foreach (Transform item in mailgrid.transform) {
			UIPlayTween pt = item.gameObject.GetComponentInChildren<UIPlayTween> ();
			if (pt != null)
				pt.Play (false);
		}
		
		if (nickname != null) {
			gnet.RequestViewPeer req = new gnet.RequestViewPeer ();
			req.nickname = nickname;
		
			OnDisplayInit display = GameStart.displayPanel.gameObject.GetComponent<OnDisplayInit> ();
		
			display.nickName = nickname;
	
			MainStart.manager.SendProtocol (req);
		}
	}
}
