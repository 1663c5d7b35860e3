/*
 * With no box opened yet, the confirm button opens box 1 for free, the same way a box click does.
 * Otherwise it shows the waiting area, quits the match and hides the reward screen.
 */
using UnityEngine;

public class bossFanpai_OK : MonoBehaviour {
	public GameMatch gameMatch;
	public bossFanpai bf;

	void OnClick () {
		if (bf.openTimes == 0) {
			bf.currId = 1;
			bf.openTimes++;
			bossFanpaiClick bc = FuckUtils.FetchControl<bossFanpaiClick>(base.transform.parent.transform,"baoxian"+bf.currId);
			if(null != bc)
			{
				bc.isClick = true;
			}
			gnet.RequestOpenAward roa = new gnet.RequestOpenAward ();
			roa.time = bf.openTimes;
			MainStart.manager.SendProtocol(roa);
			UIButton ubTemp = FuckUtils.FetchControl<UIButton> (base.transform.parent.transform, "baoxian"+bf.currId);
			bf.boxes.Remove (ubTemp);
		} else {
			GameMatch.waiting.active = true;	//等待区

			gameMatch.QuitMatch (false);	//退出比赛
			base.transform.parent.active = false;	//摇奖机退出
		}
	}
}
