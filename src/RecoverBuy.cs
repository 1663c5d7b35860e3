/*
 * Restores purchases. It shows loading, then, by RecoverBuyType, queries the Google inventory
 * through OpenIAB, asks the server for MyCard bills, or requests gems again for each order id that
 * HuaWeiSDKManager stored.
 */
using UnityEngine;
using gnet;

public class RecoverBuy : MonoBehaviour {
	public RB_type RecoverBuyType;

	void OnClick(){
		MainStart.Loading(true);
		if(RecoverBuyType==RB_type.google){
			//恢复google购买
			recoverBuyAsGoogle();
			// Only the Google path closes loading by timer. cloceLoad cancels itself, so it runs
			// once, after 30 times the timeScale.
			InvokeRepeating("cloceLoad",30 * Time.timeScale,30 * Time.timeScale);
		}else if(RecoverBuyType==RB_type.mycard){
			//恢复mycardg购买
			recoverBuyAsMycard();
		}else if(RecoverBuyType==RB_type.intouch){
			//恢复华为
			recoverBuyIntouch();
		}
	}

	private void cloceLoad(){	
		MainStart.Loading(false, 0);
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(60013), null);
		CancelInvoke("cloceLoad");
	}
	private void recoverBuyAsMycard(){
		MainStart.manager.SendProtocol(new RequestGetNgBill());
	}

	private void recoverBuyAsGoogle(){
		OnePF.OpenIAB.queryInventory();
	}
	
	
	private void recoverBuyAsIOS(){
		OnePF.OpenIAB.restoreTransactions();
	}
	
	private void recoverBuyIntouch(){
		string[] ids  = HuaWeiSDKManager.getOrderIds();
		foreach(string id in ids){
			
			// Empty entries show message 60013 and are skipped. The leading '-' always gives one,
			// so "-A" shows the message once and sends a request for A, and an empty store shows
			// only the message.
			if(id == null || id.Trim() == string.Empty){
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(60013), null);
				continue;
			}
			MainStart.manager.SendProtocol(new gnet.RequestUzoneGetBillGem(id));
		}

	}
	
	 public enum RB_type{
		google,
		mycard,
		intouch	
	}
}
