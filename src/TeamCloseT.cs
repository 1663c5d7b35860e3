/*
 * On click, plays backward the tweens on every sibling object, and also plays backward this
 * object's own tween when its info child is at full scale.
 */
using UnityEngine;
using gnet;

public class TeamCloseT : MonoBehaviour {
	private void OnClick ()
	{
		Transform _parent = transform.parent;
		foreach(Transform _t in _parent)
		{
			if(_t != transform)
			{
				UIPlayTween tween = _t.gameObject.GetComponent<UIPlayTween>();
				if(tween != null) { tween.Play(false); }
			}
			else
			{
				// A scale of exactly Vector3.one is the only case in which this object closes its
				// own tween.
				Vector3 s = transform.Find(@"info").localScale;
				if(s == Vector3.one)
				{
					UIPlayTween tween = _t.gameObject.GetComponent<UIPlayTween>();
					if(tween != null) { tween.Play(false); }
				}
			}
		}
	}
}
