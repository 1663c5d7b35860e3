/*
 * A click returns to the login view through GameStart.Transmit.
 */
using UnityEngine;

public class backEvents : MonoBehaviour {
	public void OnClick(){
		GameStart.Transmit(ViewIndex.LOGINVIEW,null,true);
	}
}
