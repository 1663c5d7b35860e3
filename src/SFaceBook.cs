using UnityEngine;

/// <summary>
/// The share button of the event panel (huoDongPanel "yijianfenxiang/shareButton").
/// </summary>
public class SFaceBook : MonoBehaviour
{
	/// <summary>
	/// The server has granted the share award (ReturnUserShare): the button turns off, as claimed
	/// award buttons do.
	/// </summary>
	public void getShareAward()
	{
		GetComponent<UIButton>().isEnabled = false;
	}
}
