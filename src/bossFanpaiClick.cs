/*
 * Opens one reward box on click. The first open is free; later ones ask for confirmation and
 * deduct 50 gems times the opens so far. clickEvent then marks the box, increments bf.openTimes
 * and sends RequestOpenAward with that count. isClick and the limit of three opens block repeat
 * opens.
 */
using UnityEngine;

public class bossFanpaiClick : MonoBehaviour {

	public bossFanpai bf;
	public bool isClick;
	public int id;
	
	public void OnClick () {
		if (!isClick && bf.openTimes < 3) {
			if(bf.openTimes >= 1) {	//需扣钻石
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(1008,50*bf.openTimes),delegate{
					// Gems are checked again inside the callback, after the player confirms.
					if(Singleton<GameUser>.Instance.Gem < 50*bf.openTimes) {
						MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM));
						return;
					}
					Singleton<GameUser>.Instance.FlushGem(-50*bf.openTimes);
					clickEvent();
				});
			}
			else{
				clickEvent();
			}
		}
	}

	void clickEvent() {
		isClick = true;
		bf.currId = id;
		bf.openTimes++;
		gnet.RequestOpenAward roa = new gnet.RequestOpenAward ();
		roa.time = bf.openTimes;
		Debug.Log("opentime:"+bf.openTimes);
		MainStart.manager.SendProtocol(roa);

		UIButton ubTemp = base.GetComponent<UIButton> ();
		bf.boxes.Remove (ubTemp);
		FuckUtils.FetchControl<UILabel> (this.transform, "jiage").gameObject.SetActive (false);
	}
}
