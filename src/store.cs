/*
 * On click, calls SendModification on the displayed vehicle when in ZUCHEVIEW, then transmits to
 * STOREVIEW.
 */
using UnityEngine;

public class store : MonoBehaviour
{
	private void OnClick()
	{
		if (GameStart.curr == ViewIndex.ZUCHEVIEW)
		{
			Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
		}
		GameStart.Transmit(ViewIndex.STOREVIEW);
	}
}
