/*
 * Makes sibling items behave as an accordion. Clicking one collapses all the others and toggles
 * its own tween, and dragging any of them collapses all.
 */
using UnityEngine;

public class tiantiItemClick : MonoBehaviour {
	/// <summary>
	/// 1 means the next click expands and -1 means it collapses. The value flips after every click.
	/// </summary>
	private int clickFlag = 1;
	
	public void OnClick()
	{
		Transform parTr=transform.parent;
		foreach(Transform tr in parTr){
			if(tr!=this.transform){
				UIPlayTween uiPlayTween = tr.gameObject.GetComponent<UIPlayTween>();
				if (uiPlayTween != null)
				{
					uiPlayTween.Play(false);
				}
				// Every sibling must carry this component, because its flag is reset to 1 here so
				// its next click expands.
				tr.gameObject.GetComponent<tiantiItemClick>().clickFlag=1;
			}
		}
		
		UIPlayTween playTween = this.gameObject.GetComponent<UIPlayTween>();
		if (clickFlag == 1 && playTween != null)
		{
			playTween.Play(true);
		}
		if (clickFlag == -1 && playTween != null)
		{
			playTween.Play(false);
		}
		clickFlag = clickFlag * -1;
	}
	
	void OnDrag(Vector2 delta)
	{
		Transform parTr=transform.parent;
		foreach(Transform tr in parTr){
			UIPlayTween uiPlayTween = tr.gameObject.GetComponent<UIPlayTween>();
			if (uiPlayTween != null)
			{
				uiPlayTween.Play(false);
			}
			// Resetting every flag to 1 makes the next click on any item expand it.
			tr.gameObject.GetComponent<tiantiItemClick>().clickFlag=1;
		}
	}
}
