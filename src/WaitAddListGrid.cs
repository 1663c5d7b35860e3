/*
 * getWaitList asks the server for players waiting to join the user's team. buildGrid reverses
 * teamMemList and adds one row per member, passing team id, uid and nickname to each row's
 * AcceptMemberManager.
 */
using UnityEngine;
using System.Collections.Generic;

	public class WaitAddListGrid : MonoBehaviour
	{
		public List<gnet.TeamMem> teamMemList = new List<gnet.TeamMem>();
		public GameObject TeamMemPrefab;
		public UIGrid grid;
		public void ClearChild()
		{
			while(grid.transform.childCount > 0)
			{
				Transform tmp = grid.transform.GetChild(0);
				tmp.parent = null;
				GameObject.Destroy(tmp.gameObject);
			}
		}
		
		public void getWaitList()
		{
			// Reads myTeamInfo.teamid directly, so the user must already be in a team.
			gnet.RequestGetAddTeamList proto = new gnet.RequestGetAddTeamList(
				Singleton<GameUser>.Instance.myTeamInfo.teamid,
				Singleton<GameUser>.Instance.m_br.id);
			MainStart.manager.SendProtocol(proto);
		}
		
		public void buildGrid()
		{
			ClearChild();
			// Without a team, shows NOTTEAM and leaves the grid empty.
			if(Singleton<GameUser>.Instance.myTeamInfo == null)
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NOTTEAM),null);
				return;
			}
			int ccount = teamMemList.Count;
			List<gnet.TeamMem> teamMemListNew = new List<gnet.TeamMem>();
			// Replaces the field with a reversed copy. Each call flips the stored order again, so
			// two builds without fresh data show the original order.
			for(int i = ccount - 1 ; i >= 0 ; i --)
			{
				teamMemListNew.Add(teamMemList[i]);
			}
			teamMemList = teamMemListNew;
			foreach(gnet.TeamMem tm in teamMemList)
			{
				Transform trans = NGUITools.AddChild(grid.gameObject,TeamMemPrefab).transform;
				FuckUtils.FetchControl<UILabel>(trans,"playername").text = tm.nickname;
				AcceptMemberManager amm = trans.GetComponent<AcceptMemberManager>();
				amm.teamId = Singleton<GameUser>.Instance.myTeamInfo.teamid;
				amm.uid = tm.uid;
				amm.nickname = tm.nickname;
			}
			grid.repositionNow = true;
			UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
			Vector2 v = panel.clipOffset;
			Vector3 vv = grid.transform.localPosition;
			// Places the grid 50 above the clip offset; for example, clipOffset.y 10 gives y = 60.
			vv.y = v.y + 50;
			grid.transform.localPosition = vv;
			
		}
	}
