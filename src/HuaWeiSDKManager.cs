/*
 * Connects the game to the Android payment activity. toPlay calls the activity's ToPay method, and
 * the results are handled by back, returnplay and setPrice. Prices arrive as one string that is
 * split into priceMap, which HuaWeiPlayItem reads. Order ids of payments reported as done are kept
 * in PlayerPrefs as one '-'-joined string, which RecoverBuy reads through getOrderIds to request
 * the gems again.
 */
using UnityEngine;
using System.Collections.Generic;

public class HuaWeiSDKManager : MonoBehaviour {
	public static string HWProducts="HWProducts";
	public static string orderid=string.Empty;//订单号
	
	public static Dictionary<string, string[]> priceMap = new Dictionary<string, string[]>();
	
	//发送支付请求
	private static string HuaWeiOrderIdKey = "HuaWeiOrderIdKey";
	/// <summary>
	/// Always returns null, because the call itself gives back no payment result.
	/// </summary>
	public static string toPlay( string orderInfo) {
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{//获取到这个类，通过调用其静态成员变量currentActivity可以获取到当前上下文
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("ToPay",orderInfo);
			}
		}
		return null;
	}
	//支付失败返回
	public void back(string info){

		MainStart.Loading (false);
		MainStart.ShowError( ServerCodeDB.GetCodeInfo(20019) );
	}
	//支付sdk返回结果
	public void returnplay(string resultInfo) {
		// Every result, failures included, appends "_" plus the current product id, so an empty
		// value becomes "_p1" and then "_p1_p2".
		string value = PlayerPrefs.GetString(HWProducts, string.Empty);
		value+="_"+HuaWeiPlayItem.currentProductId;
		PlayerPrefs.SetString(HWProducts,value);
        
		// Codes "11" and "21" both fetch the bill's gems for orderid and save that id, and differ
		// only in the message shown. "00" shows the same message as back, and any other code shows
		// 50002.
		if (resultInfo == "11"){
			MainStart.manager.SendProtocol(new gnet.RequestUzoneGetBillGem(orderid));
			saveOrderId(orderid);
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(20020));
		}
		else if (resultInfo == "21"){
			MainStart.manager.SendProtocol(new gnet.RequestUzoneGetBillGem(orderid));
			saveOrderId(orderid);
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(20021));
		} else if (resultInfo == "00"){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(20019));
		} else{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(50002));
		}
	}
    public void setPrice(string priceStr)
    {
        Debug.LogError("@@@@@@@@@@@@@@@@@@@@+ "+priceStr);
        // For input "a|x|y|z;b|u|v|w", priceMap["a"] becomes {x,y,z}. A later entry with the same
        // id overwrites an earlier one, and every entry needs at least four '|' fields or the
        // indexing throws.
        string[] s = priceStr.Split(';');
        foreach (string p in s)
        {
            string[] pp = p.Split('|');
            priceMap[pp[0]] = new string[3] { pp[1], pp[2], pp[3] };
        }
    }
	
	public static void removeOrderId(string orderId){
		string orderIdStr = PlayerPrefs.GetString(HuaWeiOrderIdKey,string.Empty);
		// Replace removes every occurrence, so an id saved twice is removed in full.
		orderIdStr = orderIdStr.Replace("-" + orderId, string.Empty);
		PlayerPrefs.SetString(HuaWeiOrderIdKey, orderIdStr);
	}
	
	public static void saveOrderId(string orderId){
		
		string orderIdStr = PlayerPrefs.GetString(HuaWeiOrderIdKey,string.Empty);
		// The stored string always starts with '-': "" becomes "-A" and then "-A-B".
		PlayerPrefs.SetString(HuaWeiOrderIdKey, orderIdStr + "-" + orderId);
	
	}
	public static bool containOrderId(string orderId) {
		// This is a substring test on the whole stored string.
		return PlayerPrefs.GetString(HuaWeiOrderIdKey,string.Empty).Contains(orderId);
	}
	
	public static string[] getOrderIds(){
		string orderIdStr = PlayerPrefs.GetString(HuaWeiOrderIdKey,string.Empty);
		// Because of the leading '-', the first element is always empty: "-A-B" gives ["", "A",
		// "B"].
		string[] arr = orderIdStr.Split('-');
		return arr;
	}
}
