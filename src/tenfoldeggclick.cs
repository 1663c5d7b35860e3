/*
 * Runs the same checks as tenNewEggClick but sends RequestTenEggs: at least 11 free accessory
 * slots, a non-null ep and enough currency. ep is then stored on the shilianchou tenfoldeggevent.
 */
using System;
using UnityEngine;

public class tenfoldeggclick : MonoBehaviour {

    public eggPrice ep;
    void OnClick()
    {
        // The slot check runs first, so a full inventory reports its error even when ep is unset.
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
        gnet.RequestTenEggs tenegg = new gnet.RequestTenEggs();
        MainStart.manager.SendProtocol(tenegg); 
    }

    bool isEnough(eggPrice ep)
    {
        // Type 0 is paid in Money and type 1 in Gem, with ep.price parsed as an integer. Other
        // types are not checked.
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
