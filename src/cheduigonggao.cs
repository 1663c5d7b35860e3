/*
 * On click, opens the name panel inside the chat panel's notice area. OnClickgonggao checks the
 * typed notice, sends it as a RequestUpDateTeamNotice for the user's team, and then closes that
 * panel.
 */
using UnityEngine;

public class cheduigonggao : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		FuckUtils.FetchControl<UIPanel>(GameStart.liaotianPanel.transform,"kuangti/gonggao/namepanel").gameObject.SetActive(true);
	}
	
	public void OnClickgonggao(){
		string info =FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/gonggao/namepanel/input/idinput/account/Label").text.Trim();
        // The text is trimmed first, so input made only of spaces counts as empty and shows server
        // code 98.
        if (info == string.Empty)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(98), null);
			return ;
        }

            // Notices are capped at 51 characters after trimming. When too long, the notice field
            // is cleared.
            if (info.Length > 51)
            {
                MainStart.ShowError("输入内容超过指定长度,请重新输入!", null);
                FuckUtils.FetchControl<UIInput>(GameStart.liaotianPanel.transform, "kuangti/gonggao/namepanel/input/idinput/account").value = string.Empty;
                FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform, "kuangti/gonggao/namepanel/input/idinput/account/Label").text = string.Empty;
                return ;
            }
			if(info.Length<=0){
				return;
			}
        // The notice is sent for the team id in myTeamInfo. The panel is hidden only after
        // sending.
        gnet.RequestUpDateTeamNotice rc = new gnet.RequestUpDateTeamNotice();
		rc.team_id=Singleton<GameUser>.Instance.myTeamInfo.teamid;
        rc.team_notice = info;
        MainStart.manager.SendProtocol(rc);
		FuckUtils.FetchControl<UIPanel>(GameStart.liaotianPanel.transform,"kuangti/gonggao/namepanel").gameObject.SetActive(false);
	}
}
