/*
 * Builds one row for each member of the player's team. OnEnable clears the rows and requests team
 * data; buildGrid then runs with teamMemList filled. For each member it writes the name, role, VIP
 * level, last login date and TP, and passes the ids to that row's AcceptMemberManager. The kick
 * and lead controls appear only when the local player has office 1.
 */
using UnityEngine;
using System.Collections.Generic;
using gnet;

public class MyTeamListGrid : MonoBehaviour {
	public List<TeamMem> teamMemList = new List<TeamMem>();
	public GameObject TeamMemPrefab;
	public UIGrid grid;
	public void ClearChild ()
	{
		while(grid.transform.childCount > 0)
		{
			// The child is detached before Destroy because Destroy takes effect only at the end of
			// the frame; without the detach, childCount would never drop and the loop would not
			// end.
			Transform tempChild = grid.transform.GetChild(0);
			tempChild.parent = null;
			Destroy(tempChild.gameObject);
		}
	}
	public void OnEnable ()
	{
		if(GameStart.CDMPanel != null) 
		{
			ClearChild();   
			MainStart.manager.SendProtocol(new RequestGetTeamRed());
			MainStart.manager.SendProtocol(new RequestGetTeamMemList(Singleton<GameUser>.Instance.myTeamInfo.teamid));		
		}
	}
	public void buildGrid()
	{
		ClearChild();

		foreach(TeamMem mem in teamMemList)
		{
			Transform teamItem= NGUITools.AddChild(grid.gameObject,TeamMemPrefab).transform;
			FuckUtils.FetchControl<UILabel>(teamItem,"playername").text = mem.nickname;
			FuckUtils.FetchControl<UILabel>(teamItem,"leadmember").text = (mem.office==1)?NoteDB.GetNote(100).text:NoteDB.GetNote(101).text;
			FuckUtils.FetchControl<UILabel>(teamItem,"VIP").text = mem.vip +string.Empty;

			// logintime counts seconds from the 1970 epoch, which is first converted to local
			// time; for example, 86400 gives the local time one day after the epoch.
			System.DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970,1,1));
			time = time.AddSeconds(mem.logintime);
			string strTime = time.ToString("yyyy/MM/dd");
			FuckUtils.FetchControl<UILabel>(teamItem,"logintime").text = strTime;

			FuckUtils.FetchControl<UILabel>(teamItem,"TP").text = mem.tp+string.Empty;

			FuckUtils.FetchControl<UILabel>(teamItem,"info/wanjiaming").text = mem.nickname;

			bool isMyLeader = Singleton<GameUser>.Instance.myTeamMem.office == 1;
			NGUITools.SetActive(teamItem.Find(@"info/kaichu").gameObject,isMyLeader);
			NGUITools.SetActive(teamItem.Find(@"info/renming").gameObject,isMyLeader);

			AcceptMemberManager tempAccept = teamItem.GetComponent<AcceptMemberManager>();
			// When both this member and the local player hold office 1, the whole info block is
			// hidden, so a leader's own row offers no actions.
			if(mem.office == 1 && Singleton<GameUser>.Instance.myTeamMem.office == 1) {
				NGUITools.SetActive(teamItem.Find(@"info").gameObject,false);
			}
			tempAccept.teamId = Singleton<GameUser>.Instance.myTeamInfo.teamid;
			tempAccept.uid = mem.uid;
			tempAccept.nickname = mem.nickname;
		}
		grid.repositionNow = true;
		UIPanel table = grid.transform.parent.GetComponent<UIPanel>();
		Vector2 clipV = table.clipOffset;
		Vector3 v = grid.transform.localPosition;
		// Uses the same alignment as AddTeamGrid, with an offset of 50 units.
		v.y = clipV.y+50;
		grid.transform.localPosition = v;
	}
}
