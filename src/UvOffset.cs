/*
 * Each frame, sets the main texture's V offset to minus elapsed time times scrollSpeed.
 */
using UnityEngine;

public class UvOffset : MonoBehaviour {
	public float scrollSpeed;
	
	void Update () {
		float offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, -offset));
	}
}
