using UnityEngine;

/// <summary>
/// Has empty lifecycle methods and no behavior.
/// </summary>
public class BackToCarView : MonoBehaviour {




	// Use this for initialization
	void Start () {
	}

   
	
	// Update is called once per frame
	void Update () {
	}
}
