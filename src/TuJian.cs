using UnityEngine;

/// <summary>
/// Passes clicks on to the linked HeChengPanel's TuJian handler.
/// </summary>
public class TuJian : MonoBehaviour {
	
	public HeChengPanel heCheng;

	void OnClick()
	{
		heCheng.TuJian();
	}
}
