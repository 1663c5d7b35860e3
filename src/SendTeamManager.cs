/*
 * Holds a team id, which AddTeamGrid sets for each row, and sends either a join request or a
 * cancel-join request for that team.
 */
using UnityEngine;
using gnet;

public class SendTeamManager : MonoBehaviour {
	public int teamId;
	public void add ()
	{
		MainStart.manager.SendProtocol(new RequestAddCarTeam(teamId));
	}
	public void cancel()
	{
		MainStart.manager.SendProtocol(new RequestCancelAddCarTeam(teamId));
	}

}
