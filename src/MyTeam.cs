/*
 * Fills the player's own team view from the team info and membership stored on GameUser, and shows
 * the leader-only buttons only when the player's office is 1. quitTeam shows a confirmation that
 * includes a value read from system property 59, then sends RequestExitTeam with mode 1 for the
 * player's own id. AcceptMemberManager.moveTeam sends the same request with mode 2 for another
 * member.
 */
using UnityEngine;
using gnet;

public class MyTeam : MonoBehaviour {
    private void OnEnable()
    {
        if (GameStart.CDMPanel != null)
        {
            FlushView();
        }
    }
	public void toResoucesMatch ()
	{
		FuckUtils.FetchControl<UIToggle>(transform,"rightBar/saishiButtontab").value = true;
		NGUITools.SetActive(transform.Find("ziyuantab").gameObject,true);
	}
    public void FlushView()
    {
        ReturnGetTeamInfo teamInfo = Singleton<GameUser>.Instance.myTeamInfo;
        TeamMem member = Singleton<GameUser>.Instance.myTeamMem;
        // Both values come from the user singleton; if either one is missing, an error is shown
        // and the view keeps its earlier contents.
        if (teamInfo == null || member == null)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NOTTEAM), null);
            return;
        }
        FuckUtils.FetchControl<UILabel>(gameObject, @"cheduiinfo/cheduiname").text = teamInfo.teamname;
        // This is the same two-part emblem string that CreateTeam builds.
        string[] imageArr = teamInfo.teamimage.Split(CreateTeam.splitChar);
        FuckUtils.FetchControl<UISprite>(gameObject, @"cheduiinfo/cheduiimg1").spriteName = imageArr[0];
        FuckUtils.FetchControl<UISprite>(gameObject, @"cheduiinfo/cheduiimg2").spriteName = imageArr[1];
        bool isLeader = false;
        if (member.office == 1)
        {
            isLeader = true;
        }

        // Only office 1 sees these two buttons; any other office value hides them.
        NGUITools.SetActive(transform.Find("buttonlist/shenqing").gameObject, isLeader);
        NGUITools.SetActive(transform.Find("buttonlist/cheduiList").gameObject, isLeader);
    }
    public void quitTeam()
    {
		int G = int.Parse(SystemPropertyDB.getValue(59));
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(70013,new object[]{G}),()=>{	
				// The team id and the player id are read when the player confirms, not when the
				// dialog opens.
				MainStart.manager.SendProtocol(new RequestExitTeam(Singleton<GameUser>.Instance.myTeamInfo.teamid, 1, Singleton<GameUser>.Instance.m_br.id));
		});

    }

}
