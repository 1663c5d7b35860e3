using UnityEngine;

/// <summary>
/// Skill button; during tutorial step 0 it first clears the hint and resumes play.
/// </summary>
public class SkillTouch : MonoBehaviour
{
    public GameMatch gameMatch;

    public void OnPress(bool isDown)
    {
        if (!isDown)
        {
            return;
        }
        if (Singleton<GameUser>.Instance.taskid == 0 && GameMatch.game_ui.transform.Find("NewBee/EP12-1").gameObject.active)
        {
            GameMatch.game_ui.transform.Find("NewBee/EP12-1").gameObject.SetActive(false);
            gameMatch.PauseState(false);
            // Resumes at the race's time scale, 5, as the pause menu's continue does.
            Time.timeScale = 5f;
        }


        gameMatch.SendSkill();
    }
}
