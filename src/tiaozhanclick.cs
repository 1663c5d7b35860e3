/*
 * When both mapid and uid are nonzero, sends a RequestStartMatch against the ranked player with
 * flag 1 and rank 0. It always sends the two-car request and leaves lastMapid unchanged.
 */
using UnityEngine;

public class tiaozhanclick : MonoBehaviour {
    public int mapid;
    public int uid;
    void OnClick()
    {
        if (mapid != 0 && uid != 0)
        {
			gnet.RequestStartMatch startRequest = new gnet.RequestStartMatch();
            startRequest.mid = Singleton<GameUser>.Instance.MatchID(0);
            startRequest.uid = uid;
            startRequest.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
            startRequest.flag = 1;
            startRequest.mapid = (short)mapid;
            startRequest.rank = 0;
            MainStart.manager.SendProtocol(startRequest);
        }
    }
}
