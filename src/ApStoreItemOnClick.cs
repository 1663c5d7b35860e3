/*
 * Handles clicks on the AP store entry held in mApStore. By the entry's itemType and group, a
 * click either sends a purchase request or fills and opens the scdetailpanelAP detail panel for a
 * car part. Opening the panel copies mApStore onto the ApStoreItemOnClick on its goumai button. A
 * later click on that button is recognised by the object's name and buys the item instead of
 * reopening the panel. Before RequestBuyApStore is sent, the user's AP and free slots are checked
 * locally.
 */
using UnityEngine;

public class ApStoreItemOnClick : MonoBehaviour
{
	/// <summary>
	/// The store entry this button acts on. It must be set before any click, because every method
	/// reads mApStoreItem through it.
	/// </summary>
	public ApStore mApStore;
	
	public void OnClick ()
	{
		buy();
	}

	/// <summary>
	/// Checks run in this order: enough AP, then a free accessory slot unless itemType is 8, then a
	/// free car slot for group 4. The first failure shows its server code and sends nothing. For
	/// example, 50 AP against a price of 80 shows 13012, while exactly 80 AP passes.
	/// </summary>
	public void buyApStoreItem(){		
		int ap = Singleton<GameUser>.Instance.getAp();
		int price = mApStore.mApStoreItem.apPrice;
		if(ap >= price){
			if(Singleton<GameUser>.Instance.GetLeftAccSlot() < 1 && mApStore.mApStoreItem.itemType != 8)
	        {
	            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
	            return;
	        }
	        if (mApStore.mApStoreItem.group == 4 && Singleton<GameUser>.Instance.GetLeftCarSlot() < 1)
	        {
	            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13008), null);
	            return;
	        }
			MainStart.manager.SendProtocol(new gnet.RequestBuyApStore(mApStore.mApStoreItem.id));
		}else{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(13012), null);
		}
	}

	/// <summary>
	/// Routes by itemType. Types 11 and 8 buy at once. Type 333 buys only from goumai and otherwise
	/// opens the panel. Type 13 buys for group 4, and for group 2 buys from goumai or opens the
	/// panel. Any other type or group does nothing.
	/// </summary>
	public void buy(){
		switch (mApStore.mApStoreItem.itemType)
	    {
	    case 11:
	        Debug.Log("!!!购买车 : " + mApStore.mApStoreItem.itemId);
	        buyApStoreItem();
	        break;
	    case 8:
	        Debug.Log("!!!抽卡 : " + mApStore.mApStoreItem.itemId);
	        buyApStoreItem();
	        break;
	    case 333:
	        // The same component also sits on the panel's goumai button, so the object's name
	        // tells which click this is.
	        if(gameObject.name == "goumai")
	        {	        	
	        	Debug.Log("!!!购买配件 : " + mApStore.mApStoreItem.itemId);
	            buyApStoreItem();
	            return;	
	        }  
	        reSetScdetailpanelAP();
	        break;    
	    case 13:
	        Debug.Log("!!!车或配件 : " + mApStore.mApStoreItem.itemId + "" + " 类型 : " + (mApStore.mApStoreItem.group == 4?"车":("group " + mApStore.mApStoreItem.group)));
	        if(mApStore.mApStoreItem.group == 4)
	        {	        	
	        	Debug.Log("!!!买车");
	            buyApStoreItem();
	            return;	
	        }  
	        if(mApStore.mApStoreItem.group == 2)
	        {
	            if(gameObject.name == "goumai")
	            {	            	
	            	Debug.Log("!!!购买配件 : " + mApStore.mApStoreItem.itemId);
	                buyApStoreItem();
	            }else{
	            	Debug.Log("!!!弹出配件");
	            	reSetScdetailpanelAP();
	            }	            
	        }
	        break;
	    default:
	        break;
	    }
	}

	/// <summary>
	/// Stops silently when itemId matches no part. Otherwise it finds scdetailpanelAP under the
	/// shop panel, passes it to GameStart.TransmitDlg, shows it and fills it.
	/// </summary>
	public void reSetScdetailpanelAP(){
		CarPart part = CarPartDB.GetPart(mApStore.mApStoreItem.itemId);
        if (part == null)
        {
            return;
        }

		Transform scdetailpanelAP = GameStart.shangchengPanel.transform.Find("apshangdian/scdetailpanelAP");
        GameStart.TransmitDlg(scdetailpanelAP.GetComponent<UIPanel>());
        NGUITools.SetActive(scdetailpanelAP.gameObject, true);
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/itemname").text = part.name+"-"+part.id;
        // Stats are scaled by the Utils ratios and rounded to the nearest integer: 2.4 with a
        // ratio of 10 shows 24. Power and endurance are shown unscaled.
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/guowan").text = Mathf.RoundToInt(part.curveStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/jiasu").text = Mathf.RoundToInt(part.acceleration * Utils.ACC_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/jisu").text = Mathf.RoundToInt(part.topSpeed * Utils.BURST_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/papo").text = Mathf.RoundToInt(part.slopeStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/zhixian").text = Mathf.RoundToInt(part.linearStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/zhongliang").text = Mathf.RoundToInt(part.mass * Utils.MASS_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/jiedian").text = part.maxPower.ToString();
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/naimo").text = part.maxEndure.ToString();
        // Shows jiashuxing1 to jiashuxing4, each filled with a placeholder.
        for (int n = 1; n < 5; n++)
        {
            UILabel jiashuxing = FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/jiashuxing" + n);
            jiashuxing.text = "????";
            NGUITools.SetActive(jiashuxing.gameObject, true);
        }
        // The level badge and development value come from mApStorePartDetail, not from the part
        // record; an entry without that detail shows neither.
        if (mApStore.mApStorePartDetail != null)
            FuckUtils.FetchControl<UISprite>(scdetailpanelAP, "ietm/dengjibiaoqian").spriteName = ChipDB.GetSprintName(mApStore.mApStorePartDetail.partLevel);
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/leibie").text = CarPartDB.GetPartType(part.partType);
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/cp").text = "CP:" + part.spendCP.ToString();
        UISprite img = FuckUtils.FetchControl<UISprite>(scdetailpanelAP, "ietm/itembg/itemimg");
        NGUITools.SetActive(img.gameObject, true);
        img.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
        img.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
        Debug.Log("url:" + AssetDB.GetCarpartUrl(part.imgAsset, part.assetType));
        if (mApStore.mApStorePartDetail != null)
            FuckUtils.setKaifazhi(scdetailpanelAP.Find("ietm"), null, 0, mApStore.mApStorePartDetail.partLevel );

        // Gives the goumai button this same entry, so that buy recognises the button by name and
        // buys this item.
        Transform goumai = scdetailpanelAP.Find("ietm/goumai");
        ApStoreItemOnClick apStoreItemOnClick = goumai.GetComponent<ApStoreItemOnClick>();
        apStoreItemOnClick.mApStore = mApStore;
        FuckUtils.FetchControl<ApStoreItemOnClick>(scdetailpanelAP, "ietm/goumai").mApStore = mApStore;

        // The price here is in AP, so the gold and gem icons are hidden and only ap is shown.
        FuckUtils.FetchControl<UILabel>(scdetailpanelAP, "ietm/goumai/jiage").text = mApStore.mApStoreItem.apPrice.ToString() ;
        FuckUtils.FetchControl<UISprite>(scdetailpanelAP, "ietm/goumai/gold").gameObject.SetActive(false);
        FuckUtils.FetchControl<UISprite>(scdetailpanelAP, "ietm/goumai/gem").gameObject.SetActive(false);
        FuckUtils.FetchControl<UISprite>(scdetailpanelAP, "ietm/goumai/ap").gameObject.SetActive(true);
	}
}
