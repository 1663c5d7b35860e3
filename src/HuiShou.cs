/*
 * Button that starts disabled and passes its clicks, with itself, to HeChengPanel.HuiShou.
 */
using UnityEngine;

public class HuiShou : MonoBehaviour {
	
	public HeChengPanel heCheng;

	void Start () {
		this.transform.GetComponent<UIButton>().isEnabled = false;
	}
	
	void OnClick()
	{
		heCheng.HuiShou(this.transform);
	}
}
