using UnityEngine;

public class CarEggclick : MonoBehaviour {
    public int egg_type = 1;
	void OnClick()
    {
        // A car draw can return a part or piece, so at least one free accessory slot is required
        // first.
        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 1)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
            return;
        }
        
        // The result handler gives the car only with a price; this draw's is zero, as the free
        // part draw hands over.
        eggPrice free = new eggPrice();
        free.price = "0";
        GameStart.shangchengPanel.transform.Find("niudanpanel/cheNiuDan").GetComponent<EggCarSuccess>().ep = free;
        gnet.RequestVehicleEgg req = new gnet.RequestVehicleEgg();
        req.egg_type = egg_type;        
        MainStart.manager.SendProtocol(req);  
    }
}
