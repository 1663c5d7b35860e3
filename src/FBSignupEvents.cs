/*
 * Starts Facebook sign-in on click. It raises the shared FB_Login flag and wires FBManager's
 * callbacks so that login leads to a binding check and the check leads to sending the login. It
 * then checks or opens the Facebook connection, depending on the stored login type.
 */
using UnityEngine;

public class FBSignupEvents : MonoBehaviour
{
	public static bool FB_Login = false;

	void OnClick ()
	{
		FBEvent ();
	}
	
	void TestFBEvent ()
	{
		FB_Login = true;
		gnet.RequestGetBindingStatus req = new gnet.RequestGetBindingStatus ();
		req.thirdpartyid = PlayerPrefs.GetString ("fbuser_id");
		MainStart.manager.SendProtocol (req);
		Debug.Log ("GetBindingStatus..." + req.thirdpartyid);
	}
	
	void FBEvent ()
	{
		FB_Login = true;
	
		Singleton<FBManager>.Instance.checkCall = new Callback (Singleton<FBManager>.Instance.SendLogin);
		Singleton<FBManager>.Instance.loginCall = new Callback (Singleton<FBManager>.Instance.CheckBindingState);
	
		if (Utils.GetLoginType () == LoginType.FaceBook.ToString ()) 
			Singleton<FBManager>.Instance.CheckFBState ();
		else
			Singleton<FBManager>.Instance.FaceBookConnect ();
	
	}
}
