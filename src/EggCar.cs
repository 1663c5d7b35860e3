/*
 * Starts a car egg draw on click. It first checks that egg_type is set, that six accessory slots
 * are free and that the user can pay ep. It then hands ep to EggCarSuccess, which deducts it when
 * a successful result arrives, and sends RequestVehicleEgg.
 */
using UnityEngine;

public class EggCar : MonoBehaviour {
    public int egg_type = 0;
    public eggPrice ep;

    void OnClick() {

        if (egg_type == 0)
        {
            return;
        }
        
        // Six free slots are needed here, against one for the other draws.
        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 6)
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
    
        GameStart.shangchengPanel.transform.Find("niudanpanel/cheNiuDan").GetComponent<EggCarSuccess>().ep = ep;


        gnet.RequestVehicleEgg req = new gnet.RequestVehicleEgg();
        req.egg_type = egg_type;
        MainStart.manager.SendProtocol(req);
    }

    /// <summary>
    /// Type 0 prices are checked against Money and type 1 against Gem, with the price parsed from
    /// text. Any other type passes unchecked.
    /// </summary>
    private bool isEnough(eggPrice ep) {

        if (ep.type == 0)
        {
            if (Singleton<GameUser>.Instance.Money < int.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
                return false;
            }
            else {
                return true;
            }
        }
        else if (ep.type == 1) {
            if (Singleton<GameUser>.Instance.Gem < int.Parse(ep.price))
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null);                
                return false;
            }
            else {
                return true;
            }
        }
        return true;
    }


}
