using UnityEngine;

/// <summary>
/// Shows the pause panel, pauses the match and freezes scaled time.
/// </summary>
public class Pause : MonoBehaviour {

    public PausePanel pausePanel;

    void OnClick()
    {
        pausePanel.active = true;
        pausePanel.gameMatch.PauseState(true);
        Time.timeScale = 0;
    }
}
