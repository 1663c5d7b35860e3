// Stand-in for NGUI's UIPlayTween: plays the UITweeners of tweenGroup on tweenTarget (its own
// object when unset; with includeChildren, on its active children too) in playDirection, reversed for
// Play(false); when the last of them finishes (at once if there are none) it runs onFinished
// with current set, and hides the target if disableWhenFinished says so for that direction.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	public static UIPlayTween current;
	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool includeChildren = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	EventDelegate mDone;
	int mActive;
	int mDir;

	/// <summary>
	/// Does nothing on an inactive target unless ifDisabledOnPlay is EnableThenPlay.
	/// </summary>
	public void Play(bool forward)
	{
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if (!go.activeInHierarchy)
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}

		mDir = forward ? (int)playDirection : -(int)playDirection;
		if (mDone == null)
		{
			mDone = new EventDelegate(OnTweenFinished);
			mDone.oneShot = true;
		}
		mActive = 0;
		UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
		foreach (UITweener tw in tweens)
		{
			if (tw.tweenGroup != tweenGroup) continue;
			tw.Play(mDir == 0 ? !tw.isForward : mDir > 0);
			if (resetOnPlay) tw.ResetToBeginning();
			EventDelegate.Add(tw.onFinished, mDone);
			++mActive;
		}
		if (mActive == 0) Finish();
	}

	void OnTweenFinished()
	{
		if (--mActive == 0) Finish();
	}

	void Finish()
	{
		UIPlayTween prev = current;
		current = this;
		EventDelegate.Execute(onFinished);
		current = prev;
		GameObject go = tweenTarget != null ? tweenTarget : gameObject;
		if ((disableWhenFinished == DisableCondition.DisableAfterForward && mDir > 0)
			|| (disableWhenFinished == DisableCondition.DisableAfterReverse && mDir < 0))
			NGUITools.SetActive(go, false);
	}
}
