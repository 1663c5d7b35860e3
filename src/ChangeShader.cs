/*
 * Replaces this object's renderer material shader with the built-in Diffuse shader on wake.
 */
using UnityEngine;

public class ChangeShader : MonoBehaviour 
{
	void Awake(){
		renderer.material.shader = Shader.Find("Diffuse");
	}
}
