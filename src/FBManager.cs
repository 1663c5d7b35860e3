/*
 * Wraps the Facebook SDK in a singleton: it makes sure the SDK is initialized, checks any saved
 * access token against the Graph API, and otherwise starts an interactive login whose result is
 * stored in PlayerPrefs. Callers set checkCall, loginCall or SCall before starting a flow, and a
 * flow that succeeds runs the matching callbacks once and then clears them. The server-side
 * methods fill gnet protocol requests with the account and token from Utils and send them through
 * MainStart.manager. Profile pictures come in two steps: an API call returns the image URL, then a
 * WWW download runs as a coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Facebook.MiniJSON;

//-------------------------------------------------------------------
public class FBManager :Singleton<FBManager> {
	//-------------------------------------------------------------------
	public delegate void LoadPictureCallback (Texture texture);
	
	/// <summary>
	/// Runs once after Check confirms that a saved token is valid, then is cleared.
	/// </summary>
	public Callback checkCall;
	/// <summary>
	/// loginCall and then SCall run, in that order, after a successful login has stored the user id
	/// and token; both are then set to null.
	/// </summary>
	public Callback loginCall;
	public Callback SCall;
	
	//-------------------------------------------------------------------
	public void CheckFBState()
	{
		// Initializes the SDK first when needed, so Check runs with FB ready.
		if (FB.IsInitialized) {
			Check ();
		} else {
			FB.Init(Check);
		}
	}
	
	
	void Check()
	{
		Debug.Log ("Check Tonken State...");
		// A saved token is validated with a /me request; with no token saved, the code goes
		// straight to login.
		if (PlayerPrefs.HasKey ("fb_token")) {
			FB.API ("/me?access_token="+Utils.GetFBToken(), HttpMethod.GET, (FBResult result) => {
				if(result.Error != null)
				{
					Debug.Log ("Tonken is bad.");
					checkCall = null;
					FaceBookConnect();
				}
				else
				{
					Debug.Log ("Tonken is OK.");
					if(checkCall != null)
						checkCall();
					// Cleared on both paths; when the token is bad, checkCall is dropped and is not
					// invoked by the login that follows.
					checkCall = null;
				}
			}, null);
		} else {
			Debug.Log ("Tonken isnot exist.");
			FaceBookConnect ();
		}
	}
	
//-------------------------------------------------------------------
	public void FaceBookConnect()
	{
		Debug.Log ("Facebook Connect...");
		if (FB.IsInitialized) {
			SetInit ();
		} else {
			FB.Init (SetInit);
		}	
	}
	
	private void SetInit() 
	{
		Debug.Log ("SetInit");
		// The permissions are one comma-separated string; success and failure both arrive in
		// LoginCallback.
		FB.Login("public_profile,publish_actions,user_friends,user_games_activity", LoginCallback);
	}
	
	private void LoginCallback_tai(FBResult result) 
	{
		string email=string.Empty;
		Debug.Log("LoginCallback");
		if (FB.IsLoggedIn)
		{
			Debug.LogError("result received");
			FBUserInfo _FBUserInfo = GetUserInfo(result.Text); 
			PlayerPrefs.SetString("fbuser_id", _FBUserInfo.userId);
			PlayerPrefs.SetString("fb_token", _FBUserInfo.token);
			PlayerPrefs.SetString("expires_token", _FBUserInfo.expiresToken);  
			
			FB.API ("/me", HttpMethod.GET, (FBResult response) => {
				Debug.Log ("response"+response.Text);
				
				FBResponse fbResponse = new FBResponse(response.Text);
				
				Debug.Log ("email:"+fbResponse.email);
				email = fbResponse.email;
				
				email = email.Replace ("\\u0040", "@");
				Debug.Log ("email:"+email);
				Utils.SetFBEmail(email);
				//已经取过FB邮箱，则重新连进游戏还进行第三方登录
				Net.Instance.CanReconnect = true;
				if(loginCall != null)
					loginCall();
				if(SCall != null)
					SCall();
				SCall = null;
				loginCall = null;
			},null);
		}
		else
			Debug.LogError(result.Error);
	}
	
	/// <summary>
	/// These getters read PlayerPrefs and return an empty string when the key was never saved.
	/// </summary>
	public string FBId
	{
		get{
			return PlayerPrefs.GetString("fbuser_id");
		} 
	}
	
	public string Token
	{
		get{
			return PlayerPrefs.GetString("fb_token");
		} 
	}
	
	public string FBEmail
	{
		get{
			return PlayerPrefs.GetString("fb_email");
		} 
	}
	
	private void LoginCallback(FBResult result) 
	{
		Debug.Log("LoginCallback");
		// Acts only when the SDK reports a logged-in user; on failure nothing is stored and the
		// pending callbacks stay set for a later attempt.
		if (FB.IsLoggedIn)
		{
			// The login result text is parsed by FBUserInfo, and the saved fb_token is what Check
			// validates next time.
			FBUserInfo _FBUserInfo = GetUserInfo(result.Text);
			Debug.LogError("result received");
			PlayerPrefs.SetString("fbuser_id", _FBUserInfo.userId);
			PlayerPrefs.SetString("fb_token", _FBUserInfo.token);
			PlayerPrefs.SetString("expires_token", _FBUserInfo.expiresToken);
			
			Net.Instance.CanReconnect = true;
			if(loginCall != null)
				loginCall();
			if(SCall != null)
				SCall();
			
			SCall = null;
			loginCall = null;
		}
	}
	
	public FBUserInfo GetUserInfo(string info)
	{
		FBUserInfo mInfo = new FBUserInfo (info);
		return mInfo;
	}
	
	//-------------------------------------------------------------------
	public void SendLogin()
	{
		Utils.SetLoginType (LoginType.FaceBook);
		
		gnet.RequestThirdPartyLogin xReq = new gnet.RequestThirdPartyLogin ();
		xReq.thirdpartyid = Utils.GetFBAccount();
		xReq.token = Utils.GetFBToken ();
		xReq.thirdpartytype = 1;
		MainStart.manager.SendProtocol(xReq);

		Debug.Log ("HK FaceBook Send Login...");
	}
	
	//-------------------------------------------------------------------
	public void GetFriendList()
	{
		gnet.RequestGetFriendList xReq = new gnet.RequestGetFriendList ();
		xReq.thirdpartyid = Utils.GetFBAccount ();
		xReq.token = Utils.GetFBToken ();
		MainStart.manager.SendProtocol(xReq); //请求第三方好友列表

		Debug.Log ("GetFriendList:"+xReq.thirdpartyid);
	}
	
	//-------------------------------------------------------------------
	public void ServerBinding()
	{
		gnet.RequestThirdPartyBinding xReq = new gnet.RequestThirdPartyBinding ();
		xReq.thirdpartyid = Utils.GetFBAccount ();
		xReq.token = Utils.GetFBToken ();
		xReq.thirdpartytype = 1;
		xReq.bindingtype = 3;
		MainStart.manager.SendProtocol(xReq);
		Debug.Log ("Request HK FB Binding...");
	}
	
	//-------------------------------------------------------------------
	public void CheckBindingState()
	{
		// A connection is requested first if none is open; the binding request is then sent in the
		// same call.
		if (!Net.Instance.IsConnected) {
			Net.Instance.Connect();
		}
		
		gnet.RequestGetBindingStatus xReq = new gnet.RequestGetBindingStatus ();
		xReq.thirdpartyid = Utils.GetFBAccount ();
		MainStart.manager.SendProtocol(xReq);
		Debug.Log ("Check FaceBook Binding State...");
	}
	
//-------------------------------------------------------------------
	public void LoadPicture(string facebookID, LoadPictureCallback callback) {
		// Asks for a 150 by 150 image; the callback is only called if the API request succeeds.
		LoadPictureAPI(GetPictureURL(facebookID, 150, 150), callback);
	}
	
	private IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		WWW www = new WWW(url);
		// Yielding the WWW waits for the download to finish before the texture is read.
		yield return www;

		callback(www.texture);
	}
	
	private void LoadPictureAPI(string url, LoadPictureCallback callback)
	{
		FB.API (url, HttpMethod.GET, (FBResult result) => {
			if (result.Error != null)
			{
				Debug.Log (result.Error);
				return;
			}
			string _url = DeserializePictureURLString (result.Text);
			// The download runs as a coroutine started on Utils.rm.
			Utils.rm.StartCoroutine(LoadPictureEnumerator(_url, callback));
		});
	}
	
    public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
    {
        // For id 42 with width and height 150 and no type, this builds
        // /42/picture?g&width=150&height=150&redirect=false; redirect=false makes the API return
        // JSON that holds the image URL instead of the image itself.
        string url = string.Format("/{0}/picture", facebookID);
        string query = width != null ? "&width=" + width.ToString() : "";
        query += height != null ? "&height=" + height.ToString() : "";
        query += type != null ? "&type=" + type : "";
        query += "&redirect=false";

        if (query != "") url += ("?g" + query);

        return url;
    }

    public static string DeserializePictureURLString(string response)
    {
        return DeserializePictureURLObject(Json.Deserialize(response));
    }

    public static string DeserializePictureURLObject(object pictureObj)
    {
        // Expects a top-level data object; the casts throw if the parsed JSON has another shape,
        // and a missing url gives null.
        var picture = (Dictionary<string, object>)(((Dictionary<string, object>)pictureObj)["data"]);

        object urlH;
        if (picture.TryGetValue("url", out urlH))
        {
            return (string)(urlH);
        }

        return null;
    }
}

/// <summary>
/// Parses a flat JSON object by hand: the outer braces are dropped, the text is split on commas,
/// each item is split on colons, and one character is trimmed from each end of key and value. For
/// {"user_id":"42","access_token":"ab"} this yields userId 42 and token ab.
/// </summary>
public class FBUserInfo : Model
{
	public string userId;
	public string token;
	public string expiresToken;
	
	public FBUserInfo(string info)
	{
		info = info.Substring(1,info.Length - 2);
		var slot = info.Split(',');
		foreach(var item in slot)
		{
			var pair = item.Split(':');
			var key = pair[0].Substring(1,pair[0].Length - 2);
			switch(key)
			{
			case "user_id":
				userId = pair[1].Substring(1,pair[1].Length - 2);
				Debug.Log("userid:"+userId);
				break;
			case "access_token":
				token = pair[1].Substring(1,pair[1].Length - 2);
				Debug.Log("token received");
				break;
			case "access_token_expires_at":
				DateTime now = DateTime.Now;
				// The received expiry value is not read; expiresToken is set to one month from now
				// as a local short date string.
				expiresToken = now.AddMonths(1).ToShortDateString();
				Debug.Log ("expires:"+expiresToken);
				break;
			}
		}
	}
}

/// <summary>
/// Uses the same hand split as FBUserInfo and keeps only the email value, which stays empty if the
/// key is absent.
/// </summary>
public class FBResponse : Model
{
	public string email;
	
	public FBResponse(string info)
	{
		email = string.Empty;
		info = info.Substring(1,info.Length - 2);
		var slot = info.Split(',');
		foreach(var item in slot)
		{
			var pair = item.Split(':');
			var key = pair[0].Substring(1,pair[0].Length - 2);
			switch(key)
			{
			case "email":
				email = pair[1].Substring(1,pair[1].Length - 2);
				break;
			}
		}
	}
}
