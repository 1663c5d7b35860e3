/*
 * On click, invokes callback; does nothing when it is unset.
 */
using UnityEngine;

public class tipConfirmEventsTeam: MonoBehaviour {
	public Callback callback;
	
	public void OnClick() {
	 if (callback != null) {
	  callback();
	 }
	}
}
