/*
 * Quits a running match. It hides the pause panel and reports result 0 using the request that fits
 * the match: a boss challenge, a resource match when aid is -2, or otherwise a normal match with
 * its id. It then shows the waiting panel, dispatches REMOVE_LISTENER and quits the match.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
	public GameMatch gameMatch;
	public PausePanel pausePanel;

	void OnClick(){

		
		pausePanel.active = false;

		// 结算 胜负待定
		if(GameMatch.isBoss){
			Debug.Log("quit boss");
			//逃跑
		
			gnet.RequestChallengeBossResult q1 = new gnet.RequestChallengeBossResult();
			q1.challengebossresult = 0;
			MainStart.manager.SendProtocol(q1);
		}
		else if(GameMatch.aid == -2){
			//逃跑
			gnet.RequestFinishResourceMatch q2 = new gnet.RequestFinishResourceMatch();
			q2.result = 0;
			MainStart.manager.SendProtocol(q2);
		}else{
			gnet.RequestFinishMatch qf = new gnet.RequestFinishMatch();
			qf.mid = Singleton<GameUser>.Instance.MatchID ( 1 );
			qf.result = 0;
			MainStart.manager.SendProtocol( qf );
		}

		GameMatch.waiting.active = true;
		Messenger.DispatchEvent(GameMatch.REMOVE_LISTENER);
		gameMatch.QuitMatch(false);

	}
}
