/*
 * On click, sends the vehicle's modifications when on ZUCHEVIEW, then switches to HCVIEW.
 */
using UnityEngine;

public class HCView : MonoBehaviour {
	
	void OnClick() {
		if(GameStart.curr == ViewIndex.ZUCHEVIEW)
		{
			Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
		}
		GameStart.Transmit(ViewIndex.HCVIEW, null, true);
	}
}
