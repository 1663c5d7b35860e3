/*
 * On start, this asks the server for the player's VIP level, if a manager exists. A click opens
 * the VIP panel at the current level. flushVipLevel recomputes the level from the user's VIP
 * experience, applies that level's stamina and bag limits, writes the level into two labels and
 * redraws the recharge view.
 */
using UnityEngine;

public class ToVIPPanel : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if(MainStart.manager!=null) {
			gnet.RequestGetVipLevel rvl = new gnet.RequestGetVipLevel();
			MainStart.manager.SendProtocol(rvl);
		}
	}
	
	void OnClick () {
		GameStart.TransmitDlg(GameStart.VIPPanel);
		GameStart.VIPPanel.GetComponent<VIPView>().showVipView();
	}

	public void flushVipLevel() {
		// The level is derived from experience on every call, so the limits follow the latest
		// vipExp.
		int level = VIPDetailDB.currentVipLevel(Singleton<GameUser>.Instance.vipExp).level;
		GameUser.SPLIMIT = VIPAuthorityDB.GetValueByLevelAndType(level, VIPAuthorityDB.AuthorityType.JINGLIMAX);
		BeibaoPanel.bagMaxCount =  VIPAuthorityDB.GetValueByLevelAndType(level, VIPAuthorityDB.AuthorityType.BAGMAXCOUNT);
		FuckUtils.FetchControl<UILabel>(GameStart.chongzhiPanel.gameObject, "title/VIP").text = level+"";
		FuckUtils.FetchControl<UILabel>(GameStart.mainPanel.gameObject, "left/vip/VIP").text = level +"";
		Debug.LogError("!!!!! "+FuckUtils.FetchControl<UILabel>(GameStart.mainPanel.gameObject, "left/vip/VIP").text);
		FuckUtils.FetchControl<VIPView>(GameStart.chongzhiPanel.gameObject, "title").showVipView();
	}



}
