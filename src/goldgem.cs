/*
 * When gem is nonzero, a click shows message 1011 with a callback that sends RequestGoldGem
 * carrying gem.
 */
using UnityEngine;

public class goldgem : MonoBehaviour {
    
    public int gem;
 
	
	void OnClick()
    {
        if (gem != 0)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(1011), delegate
            {
                gnet.RequestGoldGem rgg = new gnet.RequestGoldGem();
                rgg.gem = gem;
                MainStart.manager.SendProtocol(rgg);
            });
        }
    }
}
