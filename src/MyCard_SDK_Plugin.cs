/*
 * Collects game, realm and character identity in public fields and passes them, with a
 * transaction's id, amount and description, to a static StartWebView call on an Android Java
 * class. The setters only overwrite those fields, so they must run before MakeTransaction for
 * their values to reach the next call. Start must run first, because it creates the Java class
 * handle that MakeTransaction uses.
 */
using UnityEngine;

public class MyCard_SDK_Plugin : MonoBehaviour {

	AndroidJavaClass MyCardSDKClass;
	
	public string Game_ID = "YOUR_GAME_ID";
	public string Realm_ID = string.Empty;
	public string Realm_Name = string.Empty;
	public string Character_ID = string.Empty;
	public string Character_Name = string.Empty;
	public string CompanySecurityKey = "YOUR_SECURITY_KEY";
	
	public bool showDebugger = true;
	//當在SandBox狀態時會自動顯示Debuuger
	public bool isTestServer = true;
	//是否要使用綠界的測試OTP server
	
	string send_showDebugger = string.Empty;
	string send_isTestServer = string.Empty;
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		}
		else if(Input.GetKeyDown(KeyCode.Home))
		{
		}
	}
	
	void Start () {
		MyCardSDKClass = new AndroidJavaClass("tw.com.mycard.mycardsdk_unity.MainActivity");
	}
	
	public void ChangeCharacter( string New_Character_ID, string New_Character_Name )
	{
		Character_ID = New_Character_ID;
		Character_Name = New_Character_Name;
	}
	
	public void ChangeRealm( string New_Realm_ID, string New_Realm_Name )
	{
		Realm_ID = New_Realm_ID;
		Realm_Name = New_Realm_Name;
	}
	
	public void SetGameIDwithSecurityKey( string New_Game_ID, string New_SecurityKey)
	{
		Game_ID = New_Game_ID;
		CompanySecurityKey = New_SecurityKey;
	}
	
	public void SetTestServer( bool isTest )
	{
		isTestServer = isTest;
	}
	
	public void MakeTransaction(string CP_TXid, string NTD, string Product_Desc)
	{
		// Billing mode is "1" when the caller gives none.
		MakeTransaction ( CP_TXid, NTD, Product_Desc, "1");
	}
	
	/// <summary>
	/// Both flags are sent as the strings "true" or "false", and the argument order in the call
	/// below must match the Java method's parameter order.
	/// </summary>
	public void MakeTransaction(string CP_TXid, string NTD, string Product_Desc, string BillingMode)
	{	
		
		if(showDebugger)
		{
			send_showDebugger = "true";
		}
		else
		{
			send_showDebugger = "false";
		}
		
		if(isTestServer)
		{
			send_isTestServer= "true";
		}
		else
		{
			send_isTestServer = "false";
		}
		
		Debug.Log("Game_ID:" + Game_ID);
		
		MyCardSDKClass.CallStatic( "StartWebView", CP_TXid, Product_Desc, NTD, Game_ID, Realm_ID, Realm_Name, Character_ID, Character_Name, BillingMode, CompanySecurityKey, send_showDebugger, send_isTestServer );
		
	}
}
