/*
 * Handles the OK button on the result screen by hiding that screen and routing by match kind. Team
 * matches quit at once and clear teamResourcesMatchType. Boss fights read the win flag stored by
 * GameResult.SetResult, then open the boss card panel or quit. Any other match opens the card
 * panel.
 */
using UnityEngine;
using gnet;

public class GameResult_Ok : MonoBehaviour
{

    public GameMatch gameMatch;

    void OnClick()
    {
        transform.parent.active = false;

        if (Singleton<GameUser>.Instance.teamResourcesMatchType != 0)
        {
            GameMatch.waiting.active = true;
            gameMatch.QuitMatch(false);
            transform.parent.gameObject.SetActive(false);

            // This reset keeps later result screens from being treated as team matches.
            Singleton<GameUser>.Instance.teamResourcesMatchType = 0;
            return;

        }


        if (Utils.bossFlag)
        {
            GameResult gr = transform.parent.GetComponent<GameResult>();
            if (gr.data.win)
            {
                UIPanel tempPanel = transform.parent.parent.Find("bossfanpaipanel").GetComponent<UIPanel>();
                tempPanel.gameObject.SetActive(true);
                Messenger.DispatchEvent<gnet.ReturnChallengeBossResult>(GameMatch.BOSS_CARD, gnet.ReturnChallengeBossResult.rcbr);
            }
            else
            {


                GameMatch.waiting.active = true;
                gameMatch.QuitMatch(false);
                transform.parent.active = false;
            }
        }
        else
        {
            UIPanel tempPanel = transform.parent.parent.Find("fanpaipanel").GetComponent<UIPanel>();
            tempPanel.gameObject.SetActive(true);

        }
    }



}
