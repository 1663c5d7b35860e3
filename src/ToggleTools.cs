/*
 * When the attached UIToggle is on, copies the sprite name of the child named imgGameObjectName
 * into pic.
 */
using UnityEngine;

public class ToggleTools:MonoBehaviour
{
	public UISprite pic;
	public string imgGameObjectName = "img";
	
	public void OnToggle()
	{
		bool state = gameObject.GetComponent<UIToggle>().value;
		if (state)
		{
			pic.spriteName = transform.Find(imgGameObjectName).GetComponent<UISprite>().spriteName;  
		}
	}
}
