/*
 * Sets up MyCard purchases. Start caches the MyCard_SDK_Plugin on this GameObject and fills
 * PlayTools.map with price-to-gem amounts, so it must run before BuyGem. BuyGem sets the realm and
 * the character on that plugin, then starts a transaction labelled with the gems for that price.
 * Update shows a quit confirmation on Android back.
 */
using UnityEngine;


public class MaCardManager : MonoBehaviour {
	
	
	public static MyCard_SDK_Plugin msp;
	private static Callback nu;
	
	void Start(){
		msp = this.gameObject.GetComponent<MyCard_SDK_Plugin>();
		// 50==100   150=>340  300=>750  350=>870  400==1000  450==1130  500==1260 
		//通过mycard充值时，客户端不能根据支付金额匹配对应的宝石数量，需要根据支付金额向mycard定制，并设定mycard加密私钥内容
		PlayTools.map ["50"] = "100";
		PlayTools.map ["150"] = "340";
		PlayTools.map ["300"] = "750";
		PlayTools.map ["350"] = "870";
		PlayTools.map ["400"] = "1000";
		PlayTools.map ["450"] = "1130";
		PlayTools.map ["500"] = "1260";
		PlayTools.map ["1000"] = "2550";
		PlayTools.map ["1150"] = "2940";
		PlayTools.map ["2000"] = "5200";
		PlayTools.map ["3000"] = "7800";
		PlayTools.map ["5000"] = "13000";
	}
	public static void BuyGem(string id, string roleId, string price,string serviceId){
		// A result of 0 means no recent server, so serviceId is parsed instead. ChangeRealm still
		// receives serviceId, and only the realm name comes from the looked-up server.
		int z = Utils.GetRecentServer();
		if(z==0)
			z = int.Parse(serviceId);
        ServerInfo info = ServerInfoDB.GetServerInfo(z);
		
		string gameUserName = Singleton<GameUser>.Instance.GetBasicRole.nickname;
		//裁剪掉角色名的&符号，解决由此引发的支付失败的问题
		string ss = SystemPropertyDB.getValue(60);
		// Trim removes those characters only at the ends of the nickname, not inside it.
		gameUserName = gameUserName.Trim(ss.ToCharArray());
		msp.ChangeRealm(serviceId,info.name);
		msp.ChangeCharacter(roleId,gameUserName);
		// The price must be a key set in Start: "150" gives "gem:340", and any other price throws
		// KeyNotFoundException.
		msp.MakeTransaction(id,price,"gem:"+PlayTools.map[price]);
		
	}
	void Update () {
		// GetKey stays true on every frame while the key is held, so the dialog can be requested
		// on several frames.
		if (Input.GetKey(KeyCode.Escape)&&Application.platform==RuntimePlatform.Android)
		{
			Debug.LogError("!!!!!!!!!!!!点击返回");
			string info = ServerCodeDB.GetCodeInfo(20018);
			
			MainStart.ShowError(info, ()=>{
				Debug.LogError("!!!!!!!!!!@!@!@!@!@!@!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
				Application.Quit();
			});
		}
	}
}
