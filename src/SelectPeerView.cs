/*
 * Fills the opponent selection slots from a match list, and lets the player ask for a refreshed
 * list. Both buildView overloads write each entry's name, time and uid into the slot with the same
 * index. They differ only in the separator placed between the team name and the nickname.
 */
using UnityEngine;
using gnet;

public class SelectPeerView : MonoBehaviour {
	int[] peerid = new int[3];
	public UILabel[] usernameAndTeamName;
	public UILabel[] time;
	public  SelectPeerId[] SelectPeerIds;
	
	private int flushCount = 0;
	
	public void buildView(ReturnGetMatchType rgmt)
	{
		// Slots are filled by list index; any slot past the end of the list keeps what it showed
		// before.
		int count = 0;
		foreach(MatchUser mu in rgmt.matchlist)
		{
			usernameAndTeamName[count].text = Utils.TeamFormat(mu.teamname,mu.nickname,"\n");
			// matchtime is in milliseconds, so dividing by 1000f gives seconds; for example, 65500
			// becomes 65.5.
			time[count].text = Utils.FormatTime(mu.matchtime/1000f);
			SelectPeerIds[count].peerid = mu.uid;
			count++;
		}
	}
	
		
	public void buildView(ReturnRefreshUser rru)
	{
		int count = 0;
		foreach(MatchUser mu in rru.matchlist)
		{
			usernameAndTeamName[count].text = Utils.TeamFormat(mu.teamname,mu.nickname,string.Empty);
			time[count].text = Utils.FormatTime(mu.matchtime/1000f);
			SelectPeerIds[count].peerid = mu.uid;
			count++;
		}
	}
	
	public void flush ()
	{
		// The post-increment sends the current value and then raises it, so the first refresh
		// sends 0.
		MainStart.manager.SendProtocol(new RequestRefreshUser(flushCount++));
		Debug.LogError("!!!flushCount ="+flushCount);
	}
}
