/*
 * Switches the view to the signup screen when clicked.
 */
using UnityEngine;

public class SignupEvents : MonoBehaviour {
	
	public void OnClick() {
		GameStart.Transmit (ViewIndex.SIGNUPVIEW);
	}
}
