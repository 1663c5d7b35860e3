/*
 * On click, stores at in the static TeamRankAwardView.atype, activates CDMPanel's jiangliAllType
 * and plays its UIPlayTween forward if it has one.
 */
using UnityEngine;

public class changeAType: MonoBehaviour {
	public TeamRankAwardView.AType at = TeamRankAwardView.AType.ziyuan;
	
	public void OnClick() {
	 TeamRankAwardView.atype = at;
	 UIPlayTween uiPlay = null;
	 GameObject mp = GameStart.CDMPanel.transform.Find("jiangliAllType").gameObject;
	 NGUITools.SetActive(mp,true);
	 if (mp != null) {
	  uiPlay = mp.GetComponent<UIPlayTween>();
	 }
	
	 if (uiPlay != null) {
	  uiPlay.playDirection = AnimationOrTween.Direction.Forward;
	  uiPlay.Play(true);
	 }
	}
}
