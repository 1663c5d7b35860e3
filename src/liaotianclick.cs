/*
 * On click, collapses the tweens of every sibling row under the grandparent. It collapses its own
 * row only when that row's info child has a localScale of exactly (1,1,1).
 */
using UnityEngine;

public class liaotianclick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick()
	{
		Transform parTr=transform.parent.parent;
		foreach(Transform tr in parTr){
			if(tr!=this.transform.parent){
				UIPlayTween uiPlayTween = tr.gameObject.GetComponentInChildren<UIPlayTween>();
				if (uiPlayTween != null)
				{
					uiPlayTween.Play(false);
				}
			}
			else{
				Vector3 vector=transform.parent.Find("info").localScale;
				if(vector==Vector3.one){
					UIPlayTween uiPlayTween = tr.gameObject.GetComponentInChildren<UIPlayTween>();
					if (uiPlayTween != null)
					{
						uiPlayTween.Play(false);
					}
				}
			}
			
		}
	}
	
}
