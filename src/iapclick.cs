/*
 * On start, registers the gem product ids with OpenIAB and initialises the library. Clicking opens
 * the recharge view with its SelectPlay list.
 */
using UnityEngine;
public class iapclick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Each SKU is mapped to an identical "appstore" id, so the same id string is used for
        // purchases.
        OnePF.OpenIAB.mapSku("gem0120", "appstore", "gem0120");
        OnePF.OpenIAB.mapSku("gem330", "appstore", "gem330");
        OnePF.OpenIAB.mapSku("gem730", "appstore", "gem730");
        OnePF.OpenIAB.mapSku("gem1460", "appstore", "gem1460");
        OnePF.OpenIAB.mapSku("gem2200", "appstore", "gem2200");
        OnePF.OpenIAB.mapSku("gem3700", "appstore", "gem3700");
        OnePF.OpenIAB.mapSku("gem7600", "appstore", "gem7600");
        OnePF.OpenIAB.mapSku("110gems", "appstore", "110gems");
        OnePF.OpenIAB.mapSku("270gems", "appstore", "270gems");
        OnePF.OpenIAB.mapSku("550gems", "appstore", "550gems");
        OnePF.OpenIAB.mapSku("1200gems", "appstore", "1200gems");
        OnePF.OpenIAB.mapSku("1950gems", "appstore", "1950gems");
        OnePF.OpenIAB.mapSku("2800gems", "appstore", "2800gems");
        OnePF.OpenIAB.mapSku("7600gems", "appstore", "7600gems");
        // init is called first with default options and then again with opt, which turns off the
        // inventory check, prefers the Google store, and skips verification.
        OnePF.OpenIAB.init(new OnePF.Options());
        OnePF.Options opt = new OnePF.Options();
        opt.checkInventory = false;
        opt.prefferedStoreNames = new string[] { OnePF.OpenIAB_Android.STORE_GOOGLE };
        opt.verifyMode = OnePF.OptionsVerifyMode.VERIFY_SKIP;
        opt.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE,
                      "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
        OnePF.OpenIAB.init(opt);
    }

    public void OnClick()
    {
        // Switches to the IAP view and asks the recharge panel to initialise. It then fills and
        // shows SelectPlay as a dialog and hides the panel's center section.
        GameStart.Transmit(ViewIndex.IAPVIEW, null, true);
        GameStart.chongzhiPanel.SendMessage("panelInit");
        Transform trans = GameStart.chongzhiPanel.transform.Find("SelectPlay");
        SelectPlay select = trans.GetComponent<SelectPlay>();
        select.showItem();
        NGUITools.SetActive(trans.gameObject, true);
        GameStart.TransmitDlg(trans.GetComponent<UIPanel>());
        NGUITools.SetActive(GameStart.chongzhiPanel.transform.Find("center").gameObject, false);
    }
}
