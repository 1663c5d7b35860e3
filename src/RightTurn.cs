/*
 * Acts only in Control games. A press or release while timeRecord is set and myCarState is false
 * starts the match with my car. The static down mirrors the press state, and when taskid is 2 or
 * less a visible EP12 hint is hidden and xinshouStart is called.
 */
using UnityEngine;

public class RightTurn : MonoBehaviour
{
    public GameMatch gameMatch;

    public static bool down = true;

    //用OnPress直接获取按下弹起状态

    public void OnPress(bool isDown)
    {
        if (GameMatch.gameType != GameType.Control)
        {
            return;
        }
        if (gameMatch.timeRecord && !gameMatch.myCarState)
        {
            gameMatch.StartMatch(gameMatch.GetMyCar());
        }

        if (isDown)
        {
            down = true;
        }
        else
        {
            down = false;
        }

        if (Singleton<GameUser>.Instance.taskid <= 2 && GameMatch.game_ui.transform.Find("NewBee/EP12").gameObject.active)
        {
            GameMatch.game_ui.transform.Find("NewBee/EP12").gameObject.SetActive(false);
            
            gameMatch.xinshouStart();
        }
    }
}
