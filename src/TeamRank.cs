/*
 * On enable, asks the server for the team ranking and the member ranking of the current user's
 * team, but only while GameStart.CDMPanel exists.
 */
using UnityEngine;
using gnet;

public class TeamRank : MonoBehaviour {

    public ReturnTeamRank mReturnTeamRank;
    public ReturnTeamMemberRank mReturnTeamMemberRank;

    void OnEnable()
    {
        if (GameStart.CDMPanel != null)
        {
            MainStart.manager.SendProtocol(new RequestTeamRank(Singleton<GameUser>.Instance.myTeamInfo.teamid));
            MainStart.manager.SendProtocol(new RequestTeamMemberRank(Singleton<GameUser>.Instance.myTeamInfo.teamid));
        }
    }
}
