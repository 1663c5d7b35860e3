// Stand-in for NGUI's UIToggle: a checked/unchecked value (isChecked is the old name). Toggles
// sharing a non-zero group are exclusive: checking one unchecks the others, and unless
// optionCanBeNone the checked one can't be unchecked. A click flips it; a change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	public static UIToggle current;
	public int group = 0;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set { Set(value, false); }
	}

	public bool isChecked
	{
		get { return mIsActive; }
		set { Set(value, false); }
	}

	void Awake()
	{
		list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	void Set(bool state, bool byGroup)
	{
		if (state == mIsActive) return;
		if (!state && !byGroup && group != 0 && !optionCanBeNone) return;
		mIsActive = state;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other.group == group && other.mIsActive) other.Set(false, true);
			}
		}
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}
