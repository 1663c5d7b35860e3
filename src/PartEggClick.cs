/*
 * Starts a part egg draw on click. It needs egg_type set, one free accessory slot, and enough
 * Money or Gem for ep. It then stores ep on niudanpanelInit and sends RequestAccEgg.
 */
using UnityEngine;

public class PartEggClick : MonoBehaviour {
    public int egg_type = 0;
    public eggPrice ep;

    void OnClick()
    {
        if (egg_type == 0)
        {
            return;
        }

        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 1)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
            return;
        }

        if (ep == null) {
            return;
        }

        if (!isEnough(ep))
        {
            return;
        }

        // Stored before the request goes out, this replaces the price of any earlier draw on the
        // egg panel.
        GameStart.shangchengPanel.transform.Find("niudanpanel").GetComponent<niudanpanelInit>().ep = ep;
        gnet.RequestAccEgg req = new gnet.RequestAccEgg();
        req.egg_type = egg_type;
		MainStart.manager.SendProtocol(req);
    }

    /// <summary>
    /// Type 0 is checked against Money and type 1 against Gem. Other types pass.
    /// </summary>
    private bool isEnough(eggPrice ep) {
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
