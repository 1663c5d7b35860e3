/*
 * Handles a reply by hiding the waiting panel, then, only when the result is 50000, applying the
 * rewards and showing them in the jieguo panel. It then takes one sweeptime and the property-16 sp
 * cost from the user and refreshes the RequestSaoDang count label on the same GameObject.
 * saveJieguoData changes user state, while flushJieguoView only displays; both read the same
 * awards, get and getacc collections. The display fills at most three slots in accsGO, accessories
 * first and then get items, and hides any slot left over.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaoDangSuccess : MonoBehaviour
{

    /// <summary>
    /// Needs at least three entries, because the display touches slots 0 to 2 even when the reply
    /// lists nothing.
    /// </summary>
    public GameObject[] accsGO;
    public UILabel moneyLabel;
    public UILabel expLabel;
    /// <summary>
    /// Only its atlas is used, for the icons of get types 1 and 7.
    /// </summary>
    public UISprite NGUIatlas;

    public void success(gnet.ReturnSweepMatch rsm)
    {
        NGUITools.SetActive(gameObject.transform.Find("lianxiloadingPanel").gameObject, false);
        MainStart.Loading(false, 0);
        // Any other result shows the text for that code and leaves the user's data and counts
        // unchanged.
        if (rsm.result == 50000)
        {
            saveJieguoData(rsm);
            flushJieguoView(rsm);
            Singleton<GameUser>.Instance.sweeptime--;
            // Takes the same property-16 amount that checkCanSaoDang compared against sp.
            Singleton<GameUser>.Instance.ForceFlushSp(-int.Parse(SystemPropertyDB.getValue(16)));
            gameObject.GetComponent<RequestSaoDang>().flushSaoDangView();
        }
        else
        { 
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(rsm.result)); 
            }
    }

    /// <summary>
    /// Applies the rewards. Awards add money and vehicle experience, truncated to int. Each get id
    /// is looked up in FanpaiDB: type 1 adds money, 2 installs a part, 7 adds gems, 8 adds a chip,
    /// 9 adds designs, and other types are ignored. Parts and getacc accessories are installed only
    /// while GetLeftAccSlot reports a free slot at that moment.
    /// </summary>
    public void saveJieguoData(gnet.ReturnSweepMatch rsm)
    {
        int i = 0;
        if (rsm.awards != null ) 
        {
            foreach (KeyValuePair<int, float> data in rsm.awards)
            {
                switch ((AwardType)data.Key)
                {
                    case AwardType.Award_Money:
                        Singleton<GameUser>.Instance.FlushMoney((int)data.Value);
                        break;
                    case AwardType.Award_Exp:
                         Singleton<GameUser>.Instance.m_currentDisplayVehicle.upExp((int)data.Value);
                        break;
                }
            }
        }
        if (rsm.get != null) 
        {
            foreach (int item in rsm.get)
            {
                Debug.Log("get###" + item);
                string type = FanpaiDB.GetType(item);
                // The type string must be numeric, or int.Parse throws and the remaining items are
                // not applied.
                int t = int.Parse(type);
                switch (t) {
                    case 1:
                        Singleton<GameUser>.Instance.FlushMoney(int.Parse(FanpaiDB.GetValue(item)));
                        break;
                    case 2:
                        if (Singleton<GameUser>.Instance.GetLeftAccSlot() > 0)
                        {
                            Singleton<GameUser>.Instance.InstallPart(int.Parse(FanpaiDB.GetValue(item)));
                        }
                        break;
                    case 7:
                        Singleton<GameUser>.Instance.FlushGem(int.Parse(FanpaiDB.GetValue(item)));
                        break;
                    case 8:
                        Singleton<GameUser>.Instance.FlushChip(int.Parse(FanpaiDB.GetValue(item)), 1);
                        break;
                    case 9:
                        Singleton<GameUser>.Instance.FlushDesigns(int.Parse(FanpaiDB.GetValue(item)), 1);
                        break;
                    default:
                        break;
                }
            }
        }
        if (rsm.getacc != null) 
        {
            foreach (gnet.Acc acc in rsm.getacc)
            {
                if (Singleton<GameUser>.Instance.GetLeftAccSlot() > 0)
                {
                    Singleton<GameUser>.Instance.InstallPart(acc);
                }
            }
        }
    }

    /// <summary>
    /// Shows the jieguo panel. Both labels are reset to "0" first, so an award missing from the
    /// reply shows as 0.
    /// </summary>
    public void flushJieguoView(gnet.ReturnSweepMatch rsm)
    {
        GameObject jieguoPanel = gameObject.transform.Find("jieguo").gameObject;
        NGUITools.SetActive(jieguoPanel, true);
        expLabel.text = "0";
        moneyLabel.text = "0";
        if (rsm.awards != null)
        {
            foreach (KeyValuePair<int, float> data in rsm.awards)
            {
                switch ((AwardType)data.Key)
                {
                    case AwardType.Award_Money:
                        moneyLabel.text = (int)data.Value + "";
                        break;
                    case AwardType.Award_Exp:
                        expLabel.text = (int)data.Value + "";
                        break;
                }
            }

        }
        // The slot index i is shared by this loop, the get loop and the hiding loop. For example,
        // one accessory and one money item fill slots 0 and 1, and slot 2 is hidden. Items beyond
        // three are not shown.
        int i = 0;
        for (; i < 3&&rsm.getacc != null&&i<rsm.getacc.Count; i++)
        {
            gnet.Acc acc = rsm.getacc[i];
            Debug.LogError("!!!acc = " + acc);
            CarPart tmpPart = CarPartDB.GetPart(acc.id);
            string spriteName = string.Empty;
            Dictionary<string , float> properties = new Dictionary<string, float>();
            // Supplies the sprite name used for the lvsebiaoqian tag of this accessory.
            AccEntity.RetriveProperty(acc, out spriteName, properties);
            GameObject itemGo = accsGO[i];
            NGUITools.SetActive(itemGo.gameObject, true);

            FuckUtils.FetchControl<UISprite>(itemGo, "lvsebiaoqian").spriteName = spriteName;
            FuckUtils.FetchControl<UISprite>(itemGo, "item").atlas = FuckUtils.GetAtlasByCarpartType(tmpPart.partType);
			string url=AssetDB.GetCarpartUrl(tmpPart.imgAsset,tmpPart.assetType);
            FuckUtils.FetchControl<UISprite>(itemGo, "item").spriteName = url;
            FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = "";

			// The suipian child is hidden for accessories; only get type 9 shows it.
			NGUITools.SetActive (accsGO[i].transform.Find("suipian").gameObject, false);
        }
		// Counts over get items with m but stops once three slots are used. i advances only for
		// types 1, 2, 7, 8 and 9, so an unknown type's slot is reused by the next item, or hidden
		// by the final loop if nothing follows.
		for (int m = 0; i < 3 && rsm.get != null && m < rsm.get.Count; m++)
        {
            int getItem = rsm.get[m];
            Debug.LogError("!!!getitem = " +getItem);
            NGUITools.SetActive(accsGO[i].gameObject, true);
			NGUITools.SetActive(accsGO[i].transform.Find("suipian").gameObject,false);
			switch(int.Parse(FanpaiDB.GetType(getItem))){
			case 1:
				FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = FanpaiDB.GetValue(getItem);
				// Money and gem icons use NGUIatlas, with sprite names taken from ServerCodeDB
				// entries 0 and 1; the amount comes from the FanpaiDB value.
				FuckUtils.FetchControl<UISprite>(accsGO[i], "item").atlas = NGUIatlas.atlas;
				FuckUtils.FetchControl<UISprite>(accsGO[i], "item").spriteName = ServerCodeDB.GetCodeInfo(0);
				FuckUtils.FetchControl<UISprite>(accsGO[i], "lvsebiaoqian").spriteName = "";
				i++;
				break;
			case 2:
                int partId = int.Parse(FanpaiDB.GetValue(getItem));
                CarPart tmpPart = CarPartDB.GetPart(partId);
                FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = "";
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").atlas = FuckUtils.GetAtlasByCarpartType(tmpPart.partType);
				string url=AssetDB.GetCarpartUrl(tmpPart.imgAsset,tmpPart.assetType);
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").spriteName = url;
                FuckUtils.FetchControl<UISprite>(accsGO[i], "lvsebiaoqian").spriteName = "";
				i++;
				break;
			case 7:
                FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = FanpaiDB.GetValue(getItem);
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").atlas = NGUIatlas.atlas;
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").spriteName = ServerCodeDB.GetCodeInfo(1);
                FuckUtils.FetchControl<UISprite>(accsGO[i], "lvsebiaoqian").spriteName = "";
                i++;
				break;
            case 8:
                 int chipid = int.Parse(FanpaiDB.GetValue(getItem));
                 Chip itemChip = ChipDB.GetChip(chipid);
                FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = "";
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").atlas = FuckUtils.GetAtlasByCarpartType((int)CarPartType.CHIP);
                FuckUtils.FetchControl<UISprite>(accsGO[i], "item").spriteName = itemChip.image;
                FuckUtils.FetchControl<UISprite>(accsGO[i], "lvsebiaoqian").spriteName = "";
				i++;
                break;
            case 9:
                 int spId= int.Parse(FanpaiDB.GetValue(getItem));
                 Pieces spItem = PiecesDB.GetPieces(spId);
                 // Type 9 resolves the piece to its blueprint. Car blueprints borrow the atlas of
                 // the blueprint panel's showItem/pic sprite and the vehicle's imgasset; part
                 // blueprints use the part's atlas and URL. For other blueprint types the previous
                 // icon stays. The suipian label shows the piece name, and the tag sprite comes
                 // from the blueprint level.
                 Blueprint bp = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(spItem.id).BlueprintId);
                 UISprite item = FuckUtils.FetchControl<UISprite>(accsGO[i], "item");
                 if (bp.bpType == (int)BlueprintType.Blueprint_Car)
                 {
                     StoreVehicle car = StoreVehicleDB.GetVehicle(bp.itemId); 
                     item.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                     item.spriteName = car.imgasset;
                 }
                 else if (bp.bpType == (int)BlueprintType.Blueprint_Carpart)
                 {
                     CarPart part = CarPartDB.GetPart(bp.itemId); 
                     item.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                     item.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                 }
                 NGUITools.SetActive(accsGO[i].transform.Find("suipian").gameObject, true);
                 FuckUtils.FetchControl<UILabel>(accsGO[i], "suipian").text = spItem.name;
                 FuckUtils.FetchControl<UILabel>(accsGO[i], "itemnumber").text = "";
                 FuckUtils.FetchControl<UISprite>(accsGO[i], "lvsebiaoqian").spriteName = ChipDB.GetSprintName(bp.level);
                 i++;
                 break;
			default:
				break;
			}
		}
		// Hides every slot that the two loops above did not fill.
		for(;i<3;i++){
			GameObject itemGo = accsGO[i];
			NGUITools.SetActive(itemGo.gameObject, false);
		}
    }
}
