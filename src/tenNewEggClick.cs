/*
 * Sends RequestGoldTenEggs on click, only when there are at least 11 free accessory slots, ep is
 * set and the user can afford it. The chosen ep is stored on the shilianchou tenfoldeggevent
 * before sending.
 */
using System;
using UnityEngine;
using gnet;

public class tenNewEggClick : MonoBehaviour {

    public eggPrice ep;
    void OnClick()
    {
        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 11)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009));
            return;
        }
        if (ep == null)
        {
            return;
        }
        if (!isEnough(ep))
        {
            return;
        }
        GameStart.shangchengPanel.transform.Find("niudanpanel/shilianchou").GetComponent<tenfoldeggevent>().ep = ep;
        RequestGoldTenEggs goldtten = new RequestGoldTenEggs();
        MainStart.manager.SendProtocol(goldtten); 
    }

    bool isEnough(eggPrice ep)
    {
        // Type 0 prices are checked against Money and type 1 against Gem, with ep.price parsed as
        // an integer. Any other type passes unchecked.
        if (ep.type == 0)
        {
            if (Singleton<GameUser>.Instance.Money < Int32.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102));
                return false;
            }
            return true;
        }
        else if (ep.type == 1)
        {
            if (Singleton<GameUser>.Instance.Gem < Int32.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM));
                return false;
            }
            return true;
        }
        return true;   
   }
}
