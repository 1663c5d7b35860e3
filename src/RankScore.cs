/*
 * Shows the player's rank score. The static first stays true until some instance's Start runs, and
 * OnEnable comes before Start, so the first enable requests a fresh rank result and later enables
 * reuse the cached one. OnDestroy sets first back so the next instance asks again.
 */
using UnityEngine;

public class RankScore : MonoBehaviour {

    static bool first = true;

	void Start () {

        first = false;

	}

    void OnEnable()
    {
        if (MainStart.manager != null)
        {
            if (!first && gnet.ReturnRankResult.rr != null)
            {
                SetScore(gnet.ReturnRankResult.rr);
            }
            else
            {
                gnet.RequestRankResult rrr = new gnet.RequestRankResult();
                MainStart.manager.SendProtocol(rrr);
            }
        }
    }
	
    public void SetScore(gnet.ReturnRankResult _data)
    {
        if (_data.phase != -1)
        {
            GetComponent<UILabel>().text = _data.scores.ToString();
        }
        else
        {
            GetComponent<UILabel>().text = "0";
        }
    }

    void OnDestroy()
    {
        first = true;
    }
}
