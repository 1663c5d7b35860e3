/*
 * Fills the seven-day logon-award panel from a NotifyLogonAwards message and copies the chosen
 * day's coin sprite and amount into the confirmation dialog. Disabling the panel hides that dialog
 * and drops the stored message.
 */
using UnityEngine;

public class logonaward : MonoBehaviour {
	public gnet.NotifyLogonAwards m_nla;

	public void Run(gnet.NotifyLogonAwards nla)
	{
		m_nla = nla;

		string str = "day";
		Transform trans = null;
		
		Debug.Log ("nla logdays:" + nla.logdays);
		
		for (int i = 1; i <= 7; ++i) 
		{
			string path = "center/" + str + i;

			// Days before logdays show only ylq, and the first day at or after logdays becomes the
			// chosen one. Example: logdays 3 gives ylq on days 1-2, yilingqu on day 3, and plain
			// amounts on days 4-7.
			if (i < nla.logdays) 
			{
				FuckUtils.FetchControl<UISprite> (transform, path + "/yilingqu").gameObject.SetActive(false);
				FuckUtils.FetchControl<UILabel> (transform, path + "/shuliang").gameObject.SetActive(false);
				FuckUtils.FetchControl<UILabel> (transform, path + "/ylq").gameObject.SetActive(true);
			} else
			{
				 if(trans == null)
				 {
				 	trans = transform.Find(path);

					FuckUtils.FetchControl<UISprite> (transform, path + "/yilingqu").gameObject.SetActive(true);
				 }
				 else
				 {
					FuckUtils.FetchControl<UISprite> (transform, path + "/yilingqu").gameObject.SetActive(false);
				 }

				FuckUtils.FetchControl<UILabel> (transform, path + "/ylq").gameObject.SetActive(false);
				FuckUtils.FetchControl<UILabel> (transform, path + "/shuliang").gameObject.SetActive(true);
			}
		}

		Transform hhh = GameStart.logonawardPanel.transform.Find ("center/queren");
	    // With logdays above 7 no day is chosen, so the dialog keeps its earlier contents.
	    if(trans!=null)
		{
		hhh.Find ("Sprite/Sprite").GetComponent<UISprite> ().spriteName =  trans.Find("coin").GetComponent<UISprite>().spriteName;
		hhh.Find ("Sprite/Label").GetComponent<UILabel> ().text = trans.Find("shuliang").GetComponent<UILabel>().text;
		}
	}
	
	void OnDisable()
	{
		transform.Find ("center/queren").gameObject.SetActive (false);
		m_nla = null;
	}
}
