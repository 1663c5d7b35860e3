/*
 * On click, sets Utils.flushRankPos to 1 and sends a new RequestRankResult through
 * MainStart.manager.
 */
using UnityEngine;
using gnet;
public class KanBanClick : MonoBehaviour {

    void OnClick()
    {
        Utils.flushRankPos = 1;
        RequestRankResult request = new RequestRankResult();
        MainStart.manager.SendProtocol(request);
    }
}
