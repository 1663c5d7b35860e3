/*
 * Sets up the vehicle panel each time it is enabled. It starts the install animation, refreshes
 * the slot counter and hides a topbar element that OnDisable restores. After one second, Update
 * eases the camera toward a fixed start pose. GotoEnd, called on a press, jumps straight to that
 * pose.
 */
using System.Collections;
using UnityEngine;

public class zuchepanelEvents : MonoBehaviour
{
	private bool initslerp;

	private Vector3 lookposition;

	private Vector3 initposition;

	private void OnEnable()
	{
		// Returns before anything else, since the lookups below go through GameStart.zuchePanel.
		if (GameStart.zuchePanel == null)
		{
			return;
		}
		InstallCarAnime installAnimation = Singleton<GameUser>.Instance.DisplayVehicle.m_installAnimation;
		if ((bool)installAnimation)
		{
			installAnimation.BeginTween();
		}
		lookposition = Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position + new Vector3(-0.3f, -0.05f, 0f);
		initposition = lookposition + Quaternion.Euler(new Vector3(340f, 0f, 0f)) * Vector3.forward * 2f;
		// lookposition first serves as the point the camera is placed from, then is overwritten
		// with the Euler angles the camera ends at.
		lookposition = new Vector3(22f, 180f, 0f);
		FlushLanWei();
		GameStart.topbar.transform.Find("bg/a/jinglizhibg").gameObject.SetActive(value: false);
		StartCoroutine(Later());
		base.transform.Find("right/huishou").GetComponent<UIButton>().isEnabled = true;
		if (Singleton<GameUser>.Instance.GetVehicles.accs.Count <= 0)
		{
			base.transform.Find("right/huishou").GetComponent<UIButton>().isEnabled = false;
		}
		Debug.LogError("初始化 下拉");
		GameStart.zuchePanel.transform.Find("right/fenleiPanel/Popup List/Label").GetComponent<UILabel>().text = SystemPropertyDB.getValue(33);
	}

	private IEnumerator Later()
	{
		// GotoEnd does nothing during this delay, and the easing still starts once it ends.
		yield return new WaitForSeconds(1f);
		initslerp = true;
	}

	public void GotoEnd()
	{
		if (initslerp)
		{
			initslerp = false;
			GameStart.vCamera.transform.position = initposition;
			GameStart.vCamera.transform.localEulerAngles = lookposition;
		}
	}

	private void Update()
	{
		if (initslerp)
		{
			GameStart.vCamera.transform.position = Vector3.Slerp(GameStart.vCamera.transform.position, initposition, Time.deltaTime);
			GameStart.vCamera.transform.localEulerAngles = Vector3.Slerp(GameStart.vCamera.transform.localEulerAngles, lookposition, Time.deltaTime);
			// Each frame slerps both position and angles by deltaTime, and stops once each is
			// within 0.1 of its target.
			if (Vector3.Distance(GameStart.vCamera.transform.position, initposition) < 0.1f && Vector3.Distance(GameStart.vCamera.transform.localEulerAngles, lookposition) < 0.1f)
			{
				initslerp = false;
			}
		}
	}

	private void OnDisable()
	{
		if (GameStart.topbar != null)
		{
			GameStart.topbar.transform.Find("bg/a/jinglizhibg").gameObject.SetActive(value: true);
		}
	}

	public void OnBeibaoClick()
	{
		GameStart.TransmitDlg(GameStart.beibaoPanel);
	}

	public void FlushLanWei()
	{
		short value = 0;
		Singleton<GameUser>.Instance.GetVehicles.accslot.TryGetValue(1, out value);
		// Capacity is 60 plus slot entry 1, or 60 if that entry is absent: with entry 10 and 25
		// slots left, the label reads 45/70.
		int num = 60 + value;
		FuckUtils.FetchControl<UILabel>(GameStart.zuchePanel.transform, "right/lanwei").text = (num - Singleton<GameUser>.Instance.GetLeftAccSlot()).ToString() + "/" + num;
	}
}
