/*
 * Shows a system message as a confirmation. Once the player confirms, plays the parent panel's
 * tween backward, if the panel and the tween both exist.
 */
using UnityEngine;
using gnet;

public class CloseSelectPeer : MonoBehaviour {
	public void closeView ()
	{
		MainStart.ShowError(SystemPropertyDB.getValue(68),
		()=>{
			UIPanel panel = transform.parent.GetComponent<UIPanel>();
			if(panel != null)
			{
				UIPlayTween tween = panel.GetComponent<UIPlayTween>();
				if(tween != null)
				{
					tween.Play(false);
				}
			}
		
		});
	}
}
