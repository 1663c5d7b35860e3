/*
 * Sends a team list request in mode 2 with the typed name, which is sent untrimmed. Shows an error
 * instead when the label is missing or blank.
 */
using UnityEngine;
using gnet;

public class FindTeam : MonoBehaviour {
	public UILabel teamNameLab;
	public void sendFindTeam ()
	{
		if(teamNameLab != null && teamNameLab.text.Trim() != string.Empty) {

			MainStart.manager.SendProtocol(new RequestCarTeamList(2,teamNameLab.text));
		}
		else
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(98),null);
		}
	}
}
