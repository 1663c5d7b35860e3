/*
 * Runs resource matches from ziyuantab. getRGType requests the match type, startRGM acts on the
 * type that comes back, and toGamestart sends the start request. Type 6 opens the opponent
 * selection dialog, whose SelectPeerId buttons set peerid and then call toGamestart. Type 5 starts
 * the match at once. The cishu label serves as both the display and the counter of remaining
 * attempts.
 */
using UnityEngine;
using gnet;

public class StartRGMatch : MonoBehaviour {
	public ReturnGetMatchType rgmt;
	
	public int peerid;
	
	public RequestStartResourceMatch rsrm = new RequestStartResourceMatch();
	
	/// <summary>
	/// Cleared when a type request is sent; while it is false, further calls to getRGType only show
	/// an error.
	/// </summary>
	public static bool returnGetRGType = true;
	public void startRGM ()
	{
		UILabel times = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/kaishi/cishu");
		if(rgmt.matchtype == 6)
		{
			GameObject pvp = GameStart.CDMPanel.transform.Find(@"ziyuantab/PVP/tankuang").gameObject;
			NGUITools.SetActive(pvp,true);
			UIPlayTween tween = null;
			if(pvp != null ) { tween = pvp.GetComponent<UIPlayTween>(); } 
			if(tween != null ) {
				tween.playDirection = AnimationOrTween.Direction.Forward;
				tween.Play(true);             
			}
			SelectPeerView spv = FuckUtils.FetchControl<SelectPeerView>(GameStart.CDMPanel.transform,@"ziyuantab/PVP/tankuang");
			spv.buildView(rgmt);
			FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,@"ziyuantab/PVP/tankuang/mytime").text = Utils.FormatTime(rgmt.score/1000f);
		}
		if(rgmt.matchtype == 5)
		{
			toGamestart();
		}
		// int.Parse throws if the label is not numeric.
		int timeCount = int.Parse(times.text.Trim());
		// At 1 or less, the server is asked for fresh resource info instead of counting down.
		// Above 1, the label drops by one; for example, 3 becomes 2.
		if(timeCount <= 1)
		{
			MainStart.manager.SendProtocol(new RequestGetResourceInfo(Singleton<GameUser>.Instance.myTeamInfo.teamid));
		}
		else
		{
			times.text = ((timeCount == 0?1:timeCount) -1)+string.Empty;
		}
	}

	public void toGamestart ()
	{
		// mapid is not set here; whatever value rsrm already holds is both sent and copied to
		// lastMapid.
		rsrm.flag = (short)rgmt.matchtype;
		rsrm.mid = Singleton<GameUser>.Instance.MatchID(0);
		rsrm.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
		Singleton<GameUser>.Instance.lastMapid = rsrm.mapid;
		rsrm.peerid = this.peerid;
		MainStart.manager.SendProtocol(rsrm);
	}

	public void getRGType()
	{
		UILabel times = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/kaishi/cishu");
		Debug.LogError("!!!!!!!!!!!!!!!!cishu ="+times.text+".");
		// A blank cishu label ends the call without sending anything or showing an error.
		if(times.text.Trim()==string.Empty) { return;}
		if(returnGetRGType)
		{
			returnGetRGType = false;
			MainStart.manager.SendProtocol(new RequestGetMatchType());		
		}
		else
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(50044),null);
		}
	}
}
