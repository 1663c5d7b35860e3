/*
 * Shows the confirmation child of the logon-award panel when clicked.
 */
using UnityEngine;

public class logonClick : MonoBehaviour {

	void OnClick()
	{
		Transform trans = GameStart.logonawardPanel.transform.Find ("center/queren");

		trans.gameObject.SetActive (true);
	}
}
