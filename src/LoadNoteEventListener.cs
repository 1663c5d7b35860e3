/*
 * Holds a callback that loadEnd fires when notes finish loading, and a static LoadNoteEnd flag
 * that LoadNoteText checks before subscribing; Get finds or adds this component on a GameObject.
 */
using UnityEngine;

public class LoadNoteEventListener : MonoBehaviour
{
	public delegate void LoadNoteSuccess();
	public static bool LoadNoteEnd = false;
	public LoadNoteSuccess onLoadEnd;

	private void OnLoadEnd() {

		if (onLoadEnd != null) {
			onLoadEnd();
		}
		
	}

	public void loadEnd() {

		if (onLoadEnd != null) {
			onLoadEnd();
		}
		
	}
	
	public LoadNoteEventListener Get(GameObject go){
		LoadNoteEventListener listener= go.GetComponent<LoadNoteEventListener>();
		if(listener== null){
			listener= go.AddComponent<LoadNoteEventListener>();
		}
		return listener;
	}
}
