/*
 * Handles the back button. For task ids up to 3 it first notifies a component chosen by edition,
 * then cleans up for whichever GameStart.curr view is open, and finally pops the panel.
 */
using UnityEngine;

public class zuchebackbuttonEvents : MonoBehaviour
{
	public Vector3 pt = new Vector3(1.33f, 0.83f, 3.06f);

	public void OnClick()
	{
		if (Singleton<GameUser>.Instance.taskid <= 3)
		{
			// Editions 0 and 1 call checkState and edition 2 calls ToNext; any other edition skips
			// this step.
			if (Utils.Edition == 0 || Utils.Edition == 1)
			{
				xinshouyindaoPanelEvents component = GameStart.xinshouyindao.GetComponent<xinshouyindaoPanelEvents>();
				component.checkState();
			}
			else if (Utils.Edition == 2)
			{
				xinshouHKEvents component2 = GameStart.xinshouHK.GetComponent<xinshouHKEvents>();
				component2.ToNext();
			}
		}
		if (GameStart.curr == ViewIndex.ZUCHEVIEW)
		{
			Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
			Singleton<GameUser>.Instance.CloseAnimation();
			// Stops the orbit spin so that jump2DisplayEvents.Update no longer moves the camera.
			GameStart.zuchePanel.GetComponentInChildren<jump2DisplayEvents>().slerp = false;
		}
		if (GameStart.curr == ViewIndex.ROLEVIEW)
		{
			Singleton<GameUser>.Instance.SetRacerToServer();
		}
		if (GameStart.curr == ViewIndex.DISPLAYVIEW)
		{
			GameStart.displayPanel.SendMessage("closeDisplay");
			if (Singleton<GameUser>.Instance.previousVehicle != null)
			{
				// The previous vehicle's object is destroyed before the current display vehicle's
				// holder is shown again.
				Object.Destroy(Singleton<GameUser>.Instance.previousVehicle.m_holder);
			}
			Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_holder.SetActive(value: true);
			FuckUtils.FetchControl<UISprite>(GameStart.displayPanel.gameObject, "Sprite").gameObject.SetActive(value: true);
			FuckUtils.FetchControl<UIAnchor>(GameStart.topbar.gameObject, "bottom/a").gameObject.SetActive(value: true);
		}
		if (GameStart.curr == ViewIndex.CDMPanel)
		{
			Utils.resourcesFlag = false;
		}
		if (GameStart.curr == ViewIndex.RISAIVIEW)
		{
			Utils.dailyFlag = false;
		}
		if (GameStart.curr == ViewIndex.BOSSVIEW)
		{
			Utils.bossFlag = false;
		}
		// While the egg menu is open, a back press rebuilds the egg panel and returns without
		// popping; if niudanpanel isn't found, it falls through to PopPanel.
		if (GameStart.curr == ViewIndex.STOREVIEW && Utils.eggMenu)
		{
			Utils.eggMenu = false;
			niudanpanelInit niudanpanelInit2 = FuckUtils.FetchControl<niudanpanelInit>(GameStart.shangchengPanel.transform, "niudanpanel");
			if (niudanpanelInit2 != null)
			{
				niudanpanelInit2.InitEggPanel();
				return;
			}
		}
		GameStart.PopPanel();
	}
}
