/*
 * Sends RequestBuyItem for goodid on click after a space check. Category 0 takes its quantity (1
 * to 999) from the detail panel, needs that many free accessory slots, and resets the quantity to
 * "1" and closes the panel. Category 2 needs one free car slot. Every other category goes out with
 * a count of 1.
 */
using System;
using UnityEngine;
using gnet;

public class storeitembuy : MonoBehaviour {

    public int goodid;

    void OnClick()
    {
        Debug.Log("goumai:" + goodid);
        if (goodid == 0)
        {
            return;
        }

        int cnt = 1;

        // The category is the ten-thousands part: goodid 5012 gives 0, 20003 gives 2.
        int tp = goodid / 10000;
        if (tp == 0)
        {
            cnt = Int32.Parse(GameStart.scdetailPanel.transform.Find("ietm/shuliang").GetComponent<UILabel>().text);
            if (cnt < 1 || cnt > 999)
            {
                return;
            }
            if (Singleton<GameUser>.Instance.GetLeftAccSlot() < cnt)
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009));
                return;
            }
            GameStart.scdetailPanel.transform.FetchControl<UILabel>("ietm/shuliang").text = "1";
            GameStart.CloseDlg(GameStart.scdetailPanel);
        }
        else if (tp == 2)
        {
            Debug.Log("wuwuwuwu:" + Singleton<GameUser>.Instance.GetLeftCarSlot());
            if (Singleton<GameUser>.Instance.GetLeftCarSlot() < 1)
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13008));
                return;
            }
        }

        
        RequestBuyItem req_item = new RequestBuyItem();
        req_item.goodid = goodid;
        req_item.count = (short)cnt;
        MainStart.manager.SendProtocol(req_item); 
    }
}
