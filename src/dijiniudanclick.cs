/*
 * Sends RequestEgg for this button's eggtype. Types 3 and 4 skip the slot and funds checks, store
 * a zero price and then send RequestFreeEggTime. Other types need one free accessory slot and
 * enough Money or Gem for ep, which is stored on niudanpanelInit first.
 */
using UnityEngine;

public class dijiniudanclick : MonoBehaviour {
    public int eggtype = 0;
    public eggPrice ep;

    void OnClick()
    {
        if (eggtype == 0)
        {
            return;
        }

        gnet.RequestEgg req = new gnet.RequestEgg();
        if (eggtype == 4 || eggtype == 3) {            



            // For this draw, the price stored on niudanpanelInit is zero, of type 0.
            eggPrice epTemp = new eggPrice();
            epTemp.price = "0";
            epTemp.type = 0;
            GameStart.shangchengPanel.transform.Find("niudanpanel").GetComponent<niudanpanelInit>().ep = epTemp;

            req.egg_type = eggtype;
            MainStart.manager.SendProtocol(req);
            if (Utils.Edition != 1 || Utils.Edition != 2)
            {
                MainStart.manager.SendProtocol(new gnet.RequestFreeEggTime());
            }
            return;
        }

        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 1)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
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

        GameStart.shangchengPanel.transform.Find("niudanpanel").GetComponent<niudanpanelInit>().ep = ep;

        req.egg_type = eggtype;
        MainStart.manager.SendProtocol(req);
    }

    /// <summary>
    /// Type 0 is checked against Money and type 1 against Gem, with the price parsed from text.
    /// Other types pass.
    /// </summary>
    private bool isEnough(eggPrice ep)
    {
        if (ep.type == 0)
        {
            if (Singleton<GameUser>.Instance.Money < int.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
                return false;
            }
            else
            {
                return true;
            }
        }
        else if (ep.type == 1)
        {
            if (Singleton<GameUser>.Instance.Gem < int.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null);
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }

}
