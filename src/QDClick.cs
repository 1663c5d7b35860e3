/*
 * Clicking sends a request for sign-in information.
 */
using UnityEngine;
using gnet;

public class QDClick : MonoBehaviour {
	
	void OnClick(){
		RequestGetSignInInfo r = new RequestGetSignInInfo();
		MainStart.manager.SendProtocol(r);   //gnet/RequestGetSignInInfo
		
	}
}
