using UnityEngine;

/// <summary>
/// Static value shared across scripts; Update is empty.
/// </summary>
public class TouchValue : MonoBehaviour 
{
    public static float value;

	// Update is called once per frame
	void Update () 
    {
	}
}
