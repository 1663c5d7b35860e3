/*
 * Rotates this object back and forth by 0.25 on x in a loop, starting after a 0.4 second delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));	
	}
}
