/*
 * Replays the last race in two steps. OnClick sets Utils.againFlag, clears the card list and star
 * count, shows the waiting panels and quits the match. Again sends a new start request only when
 * that flag is set, and clears the flag so one click gives one request.
 */
using UnityEngine;

public class againclick : MonoBehaviour {

    public GameMatch gameMatch;

    void OnClick()
    {
        Utils.againFlag = true;
        Singleton<GameUser>.Instance.fanpaiCards.Clear();
        Singleton<GameUser>.Instance.starNum = 0;

        GameMatch.waiting.active = true;
        MainStart.waitingPanel.gameObject.SetActive(true);
        
        gameMatch.QuitMatch(false);



    }

    public static void Again()
    {
        if (Utils.againFlag == false)
        {
            return;
        }
        else
        {
            Utils.againFlag = false;
        }

        // Both requests carry MatchID(0), the shown vehicle, the game mode as flag and the last
        // map. short.Parse throws OverflowException above 32767, for example for a map id of
        // 40000.
        if (Utils.isFourCars)
        {
            gnet.RequestStart4Match rsm = new gnet.RequestStart4Match();
            rsm.mid = Singleton<GameUser>.Instance.MatchID(0);
            rsm.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
            rsm.flag = short.Parse(Utils.gameMode.ToString());
            Debug.Log("!@!@!@!@!@!@!@!@!@ + " + rsm.flag);
            rsm.mapid = short.Parse(Singleton<GameUser>.Instance.lastMapid.ToString());
            rsm.rank = 0;

            MainStart.manager.SendProtocol(rsm);
        }
        else 
        {
            gnet.RequestStartMatch smtr = new gnet.RequestStartMatch();
            smtr.mid = Singleton<GameUser>.Instance.MatchID(0);
            smtr.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
            smtr.flag = short.Parse(Utils.gameMode.ToString());
            Debug.Log("!@!@!@!@!@!@!@!@!@ + " + smtr.flag);
            smtr.mapid = short.Parse(Singleton<GameUser>.Instance.lastMapid.ToString());
            smtr.rank = 0;

            MainStart.manager.SendProtocol(smtr);
        }
    }
}
