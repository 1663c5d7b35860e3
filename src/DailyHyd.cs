/*
 * Drives a button that opens the daily panel and shows a tips marker when DailyHYDView.GetState is
 * true. Start stores the instance in gi, enabling refreshes the marker, and a click opens the
 * panel with GameUser's daily data.
 */
using UnityEngine;
using System.Collections;
using gnet;

public class DailyHyd : MonoBehaviour
{
	public static DailyHyd gi = null;

	void Start()
	{
		gi = this;
	}

	public void OnEnable()
	{
		if(GameStart.dailyHYDPanel == null)
		{
			return ;
		}

		CheckDailyTask();
	}

	void OnClick()
	{
		GameStart.TransmitDlg(GameStart.dailyHYDPanel);
		DailyHYDView _view = GameStart.dailyHYDPanel.GetComponent<DailyHYDView>();
		_view.SetData(Singleton<GameUser>.Instance.GetDaily());
	}

	IEnumerator __SetData(DailyHYDView view)
	{
		yield return new WaitForSeconds(3*Time.timeScale);
		view.SetData(Singleton<GameUser>.Instance.GetDaily());
	}

	public void CheckDailyTask()
	{
		Daily _daily = Singleton<GameUser>.Instance.GetDaily();
		// Nothing changes unless the daily record has status entries; HYDState and the marker are
		// reset before GetState can set them, then the top bar runs FlushMark to show the new
		// state.
		if(_daily.status.Count>0)
		{
			if(transform==null)
				return;
			Transform icon = transform.Find("tips");
			topbarpanel.HYDState = 0;
			icon.active = false;
			if(DailyHYDView.GetState())
			{
				topbarpanel.HYDState = 1;
				icon.active = true;
			}
			GameStart.topbar.SendMessage("FlushMark");
		}
	}

}
