/*
 * Turns NGUI press and drag events on a grid slot into either a tap or a long press. A release
 * within 0.3 real-time seconds, with no drag step over 5 pixels, toggles selection and reports it
 * to HeChengPanel.ItemClick. Holding longer opens the detail panel once per press, and the release
 * then calls the detail panel's OnClick. Both paths clear the item's "new" mark.
 */
using UnityEngine;

public class HCPartItemEvents : MonoBehaviour {
	
	private HeChengPanel hc;
	public bool selected = false;
	public AccEntity m_ae  = null;
	private bool moving = false;
	private bool _longPress = false;
	private bool press = false;
	private float _longClickDuration = 0.3f;
	private float _lastPress = -1f;
	private bool show = false;
	
	void Start()
	{
		hc = GameStart.hechengPanel.GetComponent<HeChengPanel>();
	}
	
	void click()
	{
		// Taps are ignored while the panel's state is set, which HuiShou does for the length of a
		// recycle.
		if(m_ae == null || hc.state) return;
		
		selected = !selected;
		UIToggle toggle = transform.GetComponentInChildren<UIToggle>();
		toggle.value = selected;
		hc.ItemClick (m_ae, selected);
		
		if(PlayerPrefs.GetInt(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id) == 1)
		{
			PlayerPrefs.DeleteKey(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id);
			if(transform.Find("new").gameObject.active)
				transform.Find("new").gameObject.SetActive(false);
		}
	}
	
	void longPress()
	{
		FuckUtils.ShowDetail(m_ae, false, false);
		//显示detailpanel
		NGUITools.SetActive(GameStart.detailPanel.transform.Find("change").gameObject, false);
		NGUITools.SetActive(GameStart.detailPanel.transform.Find("diuqi").gameObject, false);
		
		if(PlayerPrefs.GetInt(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id) == 1)
		{
			PlayerPrefs.DeleteKey(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id);

			FuckUtils.UpdateCarPartScroll(0);
			if(transform.Find("new").gameObject.active)
				transform.Find("new").gameObject.SetActive(false);
		}
	}
	
	void Update()
	{
		// Timing stops once a drag begins, so a dragged press never becomes a long press.
		if(!moving && press)
		{
			if( Time.realtimeSinceStartup - _lastPress > _longClickDuration)
				_longPress = true;
			else
				_longPress = false;
		}
		
		if(press && _longPress && !show)
		{
			longPress();
			// show limits longPress to one call per press and tells the release handler to call
			// detailpanelEvents.OnClick.
			show = true;
		}
	}
	
	void OnPress (bool pressed)
	{
		press = pressed;
		Debug.Log("!!!");
		if(pressed)
		{
			_lastPress = Time.realtimeSinceStartup;
			moving = false;
		}
		else
		{
			if(show)
			{
				GameStart.detailPanel.GetComponent<detailpanelEvents>().OnClick();
			}
			show = false;
			if(!moving &&  Time.realtimeSinceStartup - _lastPress <= _longClickDuration)
			{
				click();
			}
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if (Mathf.Abs(delta.x) > 5 || Mathf.Abs(delta.y) > 5)
		{
			moving = true;
		}
	}
}
