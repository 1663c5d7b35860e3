/*
 * Holds one team member's uid, team id and nickname, and turns button actions on that member into
 * server requests. accept and decline send the same request, with a last argument of 1 or 0.
 * moveTeam and renming each need a confirmation before they send anything. showTeamMemInfo gives
 * the display panel the nickname and then requests the peer view. MyTeamListGrid fills these
 * fields when it builds each member row.
 */
using UnityEngine;
using gnet;

public class AcceptMemberManager : MonoBehaviour {
	public int uid;
	public int teamId;
	public string nickname;
	public void accept ()
	{
		MainStart.manager.SendProtocol(new RequestAcceptTeamMem(teamId,uid,1));
	}
	public void decline ()
	{
		MainStart.manager.SendProtocol(new RequestAcceptTeamMem(teamId,uid,0));
	}
	public void renming()
	{
		
		NGUITools.SetActive(GameStart.CDMPanel.transform.Find("tipspanel").gameObject,true);
		UIPlayTween tween = GameStart.CDMPanel.transform.Find("tipspanel").GetComponent<UIPlayTween>();
		if(tween != null)
		{
			tween.playDirection = AnimationOrTween.Direction.Forward;
			tween.Play(true);
		}
		Callback callback = delegate {
			// The confirm button sends RequestReplaceLead only when both toggles are checked; if
			// either is unchecked, nothing is sent and the tips panel stays open.
			bool isZi = FuckUtils.FetchControl<UIToggle>(GameStart.CDMPanel.transform,@"tipspanel/Toggle1").value;
			bool isYu = FuckUtils.FetchControl<UIToggle>(GameStart.CDMPanel.transform,@"tipspanel/Toggle2").value;
			if(isYu && isZi) {
				MainStart.manager.SendProtocol(new RequestReplaceLead(teamId,uid));
				NGUITools.SetActive(GameStart.CDMPanel.transform.Find("tipspanel").gameObject,false);
			}
		};
		FuckUtils.FetchControl<tipConfirmEventsTeam>(GameStart.CDMPanel.transform,@"tipspanel/confirm").callback = callback;
	}
	public void moveTeam ()
	{
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(70014,new object[] {nickname}),()=>{
			MainStart.manager.SendProtocol(new RequestExitTeam(teamId,2,uid));
		});
	} 

	public void showTeamMemInfo ()
	{
		RequestViewPeer rvp = new RequestViewPeer();
		rvp.uid = this.uid;
		rvp.nickname = this.nickname;
		// The nickname is set on the display panel before the request is sent.
		OnDisplayInit odi = GameStart.displayPanel.gameObject.GetComponent<OnDisplayInit>();
		odi.nickName = nickname;
		MainStart.manager.SendProtocol(rvp);
	}
}
