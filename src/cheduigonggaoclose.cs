using UnityEngine;

/// <summary>
/// Hides the team notice editor.
/// </summary>
public class cheduigonggaoclose : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnClick(){
		FuckUtils.FetchControl<UIPanel>(GameStart.liaotianPanel.transform,"kuangti/gonggao/namepanel").gameObject.SetActive(false);
	}
}
