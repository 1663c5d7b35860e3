/*
 * Click handler that asks the server to buy one more bag slot. Before sending, it checks locally
 * that there is enough money, enough gems and room under the slot cap. The public fields money and
 * gem hold the price.
 */
using UnityEngine;
using gnet;

public class beibaobuy : MonoBehaviour {

    public int money = 0;
    public int gem = 0;

    void OnClick()
    {
        if (Singleton<GameUser>.Instance.Money < money)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
            return;
        }
        if (Singleton<GameUser>.Instance.Gem < gem)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null);
            return;
        }
        short slots = 0;
        // If key 1 is missing, slots stays at 0, so the cap check passes and the request is sent.
        Singleton<GameUser>.Instance.GetVehicles.accslot.TryGetValue(1, out slots);
        if (slots >= BeibaoPanel.bagMaxCount)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(50043), null);
            return;
        }

        RequestBuyAccSlot ra = new RequestBuyAccSlot();
        MainStart.manager.SendProtocol(ra);
    }
}
