using UnityEngine;

/// <summary>
/// Holds the match reference that Continue uses to resume play.
/// </summary>
public class PausePanel : MonoBehaviour {

	public GameMatch gameMatch; //内部初始化
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
