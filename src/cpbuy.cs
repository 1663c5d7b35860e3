/*
 * Sends a request to buy one CP point for the vehicle on display, once the player's money covers
 * the price that cppanel.Flush writes into money.
 */
using UnityEngine;
using gnet;

public class cpbuy : MonoBehaviour 
{
    public int money = 0;
    void OnClick()
    {
        if (Singleton<GameUser>.Instance.Money < money)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(102),null);
            return;
        }
        RequestBuyCp rc = new RequestBuyCp();
        rc.point = 1;
        rc.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
        MainStart.manager.SendProtocol(rc);
    }
}
