/*
 * On click, hides the pause panel, resumes the match and sets time scale to 5.
 */
using UnityEngine;

public class Continue : MonoBehaviour {

	public PausePanel pausePanel;



	void OnClick(){
		pausePanel.active = false;
		pausePanel.gameMatch.PauseState(false);
		Time.timeScale = 5.0f; //设定时间
	}

}
