/*
 * Each time the object is enabled and CDMPanel exists, sends five requests for team resource info,
 * ranks and team level. myTeamInfo must be set, since its teamid is read without a check.
 */
using UnityEngine;

public class ZhiyuanSai : MonoBehaviour {
	public void OnEnable()
	{
		if(GameStart.CDMPanel != null)
		{
			gnet.RequestGetResourceInfo requestai = new gnet.RequestGetResourceInfo(
				Singleton<GameUser>.Instance.myTeamInfo.teamid);
	        MainStart.manager.SendProtocol(requestai);
			gnet.RequestResourcemRank proto1 = new gnet.RequestResourcemRank(
				Singleton<GameUser>.Instance.myTeamInfo.teamid );
	  	    MainStart.manager.SendProtocol(proto1);
			gnet.RequestResourceMemberRank proto41 = new gnet.RequestResourceMemberRank(
				Singleton<GameUser>.Instance.myTeamInfo.teamid );
	        MainStart.manager.SendProtocol(proto41);
			gnet.RequestGetTeamLv indexp = new gnet.RequestGetTeamLv();
	  	    MainStart.manager.SendProtocol(indexp);
			gnet.RequestResourceRank pp = new gnet.RequestResourceRank();
			MainStart.manager.SendProtocol(pp);
		}
	}
}
