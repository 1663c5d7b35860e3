/*
 * On enable, if the panel exists, shows yongCanTips only while EatDB.canEat returns true.
 */
using UnityEngine;

public class HuoDongControl : MonoBehaviour {
	
	public GameObject yongCanTips;
	
	void OnEnable()
	{
		if(GameStart.huoDongPanel != null)
		{
			FlushView();
		}
	}
	
	public void FlushView () {
		NGUITools.SetActive(yongCanTips, EatDB.canEat());
	}
}
