/*
 * gotoTeam sets sendFlag and requests team info. toTeam acts only while the flag is set and clears
 * it: it opens cheduiPanel when the user has no team, otherwise CDMPanel with mainButtontab
 * selected.
 */
using UnityEngine;

public class ToTeam:MonoBehaviour{
	public bool sendFlag = false;
    public void gotoTeam()
    {
		sendFlag = true;
        gnet.RequestGetTeamInfo proto = new gnet.RequestGetTeamInfo(0);
        MainStart.manager.SendProtocol(proto);
    }
	public void toTeam()
	{
		if(sendFlag)
		{
			sendFlag = false;
			if(Singleton<GameUser>.Instance.myTeamInfo == null)
			{
				GameStart.Transmit(ViewIndex.cheduiPanel);
			}
			else
			{
				GameStart.Transmit(ViewIndex.CDMPanel);
				FuckUtils.FetchControl<UIToggle>(GameStart.CDMPanel.transform,"rightBar/mainButtontab").value = true;
			}
		}
	}
}
