/*
 * Passes clicks on to the linked HeChengPanel's QueRen handler.
 */
using UnityEngine;

public class QueRen : MonoBehaviour {
	
	public HeChengPanel heCheng;

	void OnClick()
	{
		heCheng.QueRen();
	}
}
