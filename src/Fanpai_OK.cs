/*
 * Two-stage confirm button. Before the reveal, it flips the remaining allowed cards at random and
 * then reveals the rest. Afterwards, it clears the leftover prizes and stars, shows the waiting
 * indicator and quits the match.
 */
using UnityEngine;
using gnet;
public class Fanpai_OK : MonoBehaviour
{
    public GameMatch gameMatch;
    public OnFanpaiInit fanpai = null;
    void OnClick()
    {
        if (fanpai.playFlag == false)
        {
            fanpai.RestPlay();
            fanpai.AutoPlay();
        }
        else
        {
            Singleton<GameUser>.Instance.fanpaiCards.Clear();
            Singleton<GameUser>.Instance.starNum = 0;
            GameMatch.waiting.active = true;
            gameMatch.QuitMatch(false);
            transform.parent.active = false;
            if (Singleton<GameUser>.Instance.taskid == 1)
            {
                transform.parent.parent.FetchControl<UIPanel>("NewBee/EP7&15").gameObject.SetActive(false);
            }
        }
    }
}
