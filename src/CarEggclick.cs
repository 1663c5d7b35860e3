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
        
        gnet.RequestVehicleEgg req = new gnet.RequestVehicleEgg();
        req.egg_type = egg_type;        
        MainStart.manager.SendProtocol(req);  
    }
}
