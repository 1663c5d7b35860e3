/*
 * Clicking requests an Sp refill. At or above GameUser.SPLIMIT it shows error 1010; otherwise it
 * shows message 1006, formatted with system property 9, and that message's callback sends
 * RequestChargeSp.
 */
using UnityEngine;

public class jinglizhibgEvents : MonoBehaviour
{
    public void OnClick()
    {
        if (Singleton<GameUser>.Instance.GetBasicRole.sp >= GameUser.SPLIMIT)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(1010), null);
            return;
        }
        MainStart.ShowError(ServerCodeDB.GetCodeInfo(1006,new object[]{(int.Parse(SystemPropertyDB.getValue(9)))}), 
            new Callback(() =>
        {
            gnet.RequestChargeSp request = new gnet.RequestChargeSp();
            MainStart.manager.SendProtocol(request);
        }));
    }
}
