/*
 * Shows queued messages one at a time in a scrolling banner. Notify adds a message, and when idle
 * it places the first queued message at the right edge of bg/txt and moves to state 1. FixedUpdate
 * then scrolls the text left until it passes xover, and waits three seconds while fading the
 * panel. After that it calls Notify(null), which shows the next message or deactivates the object
 * when the queue is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class notifypanel : MonoBehaviour {
	
	private int m_bDisplay = 0; //0-不在动画中。 只承载消息。 1-滚动中 2-等待中
	private float xinit;
	private float xover;
	private float waittime; //循环等待时间
	private float step = 0.002f;
	
	public List<string> msgs = new List<string>();




	void Start () {
		xinit = GameStart.notifyPanel.width/2;
	}

	void Notify(object msg){
		if(msg!= null){
			// Messages are queued even while one is on screen, and they wait until the current one
			// finishes.
			msgs.Add(msg as string);
		}

		if(m_bDisplay != 0)
			return;
		UILabel l = FuckUtils.FetchControl<UILabel>(transform, "bg/txt");
		if( l == null)
			return;
		if(msgs.Count > 0){
			string s = msgs[0];
			l.text = s;
			l.AssumeNaturalSize();
			xinit = Screen.width/2;
			// With an 800-pixel screen and a 200-wide label, the text starts at 400 and ends at
			// -600, so it is fully off the left edge.
			xover = -Screen.width/2 - l.width;
			
			l.transform.localPosition = new Vector3( xinit, l.transform.localPosition.y, 0);
			msgs.RemoveAt(0);
			m_bDisplay = 1;

			GameStart.notifyPanel.alpha = 1;
		}
		else{
			l.text = string.Empty;
			gameObject.SetActive(false);
		}
	}
	
	void FixedUpdate () {
		if(m_bDisplay == 1){
			UILabel l = FuckUtils.FetchControl<UILabel>(transform, "bg/txt");
			if( l != null)
				l.transform.Translate(-step,0,0);
			if(l.transform.localPosition.x <= xover){
				m_bDisplay = 2;
				waittime = 0;
			}
		}
		else if(m_bDisplay == 2){
			waittime += Time.deltaTime;
			// Alpha falls in a straight line from 1 to 0 over the three seconds, then the next
			// message starts.
			if(waittime > 3.0f){
				m_bDisplay = 0;
				Notify(null);
			}
			else{
				GameStart.notifyPanel.alpha = 1.0f - waittime/3.0f;
			}
		}


	}
}
