// Stand-in for NGUI's UICamera (the input of the UI) and UIAnchor. There is no touch input here:
// currentTouch is set only while a touch is being handled (never, unless a host sets it), and
// IsPressed asks whether that touch presses the object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject pressed;
	}

	public static MouseOrTouch currentTouch;

	public static bool IsPressed(GameObject go)
	{
		return currentTouch != null && go != null && currentTouch.pressed == go;
	}
}

public class UIAnchor : MonoBehaviour
{
}
