/// <summary> 
/// 台湾接入web产品线遵从以下流程: 
/// 1.获取servercode。 
/// 2.服务器建好玩家账户
/// 3.通过接口获取玩家ID
/// 4.Securitycode=MD5(UserId_ServerCode_SecurityKey) 
/// 5.与1一起生成直接登录地址 DirectLogin?UserId={0}&ServerCode={1}&SecurityCode={2}
/// 6.签名规则: UserId_ServerCode_SecurityKey --> MD5加密 
/// </summary>
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

public class TaiPlay : MonoBehaviour {
	/// <summary>
	/// uid stays 0 until it is set, and OpenURL3 uses whatever value uid and ServerCode hold when
	/// it runs.
	/// </summary>
	public static  int uid=0;
	public static string ServerCode;
	
	/// <summary>
	/// Only sends the user-id request; it opens nothing itself.
	/// </summary>
	public static void openPlayUrl(){
		MainStart.manager.SendProtocol(new gnet.RequestThaiGetUserId());
	}
	
	public static void OpenURL2(){

        MainStart.manager.SendProtocol(new gnet.RequestThaiGetServerCode());
	}
	
	public static void  OpenURL3(){
		
		string SecurityKey ="YOUR_SECURITY_KEY";
		int UserID = uid;
		// For uid 42 and server code "S1", the hash input is "42_S1_" followed by the key.
		string Sign = GetMD5(UserID+"_"+ServerCode+"_"+SecurityKey);
		
		string URL = "https://pay.example/MobileRefill/DirectLogin?UserId="+UserID+"&ServerCode="+ServerCode+"&SecurityCode="+Sign;
		Debug.LogError("userid = " + UserID);
		// The built address is passed to that Java class's static StartWebView method.
		AndroidJavaClass clsUnityPlayer = new AndroidJavaClass("com.veltenex.openweb.UnityOpenWebActivity");
		clsUnityPlayer.CallStatic ("StartWebView",URL);
	}
	//直接调用打开网页的方法
	public void OnClick(){
		openPlayUrl();
	}

	
	/// <summary>
	/// Writes each hash byte as two lowercase hex digits, so the result is always 32 characters.
	/// </summary>
	public static string GetMD5(string msg)
	{
		StringBuilder sb = new StringBuilder();
		
		using (MD5 md5Hash = MD5.Create())
		{
			byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(msg));
			
			
			foreach (byte iter in data)
			{
				sb.Append(iter.ToString("x2"));
			}
		}
		return sb.ToString();
	}
}
