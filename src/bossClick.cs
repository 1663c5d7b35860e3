/*
 * A click asks the linked bossEvent to show another dialog line.
 */
using UnityEngine;

public class bossClick : MonoBehaviour {
	public bossEvent be;
	private void OnClick(){
		be.changeDialog ();
	}
}
