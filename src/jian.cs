/*
 * Lowers the quantity shown in the detail panel's label by one, never below 1. Non-numeric label
 * text makes int.Parse throw.
 */
using UnityEngine;
using gnet;
public class jian : MonoBehaviour
{
	private void OnClick()
	{
		
		UILabel go = FuckUtils.FetchControl<UILabel> (GameStart.scdetailPanel.transform, "ietm/shuliang");
		int index = int.Parse (go.text);
		
		if (index <= 1)
		{
			return;
		}
		
		go.text = (index - 1).ToString ();
		
	}
}
