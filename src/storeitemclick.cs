/*
 * Opens the store detail panel for the part in goodid when a store slot is clicked; storegrid sets
 * goodid, price and gem on each slot. Stats are scaled by the Utils ratios and rounded. The buy
 * button gets the same goodid. The cost shows with the gold icon when price is positive, otherwise
 * with the gem icon when gem is positive.
 */
using UnityEngine;

public class storeitemclick : MonoBehaviour {

    public int goodid;

    public int price;

    public int gem;
    void OnClick()
    {
        // An unset id, or one CarPartDB does not know, leaves the panel closed.
        if (goodid == 0)
        {
            return;
        }
        CarPart item =  CarPartDB.GetPart(goodid);
        if(item == null)
        {
            return;
        }
        GameStart.TransmitDlg(GameStart.scdetailPanel);
        Transform bg = GameStart.scdetailPanel.transform;
        bg.FetchControl<UILabel>("ietm/itemname").text = item.name + "-" + item.id;
        bg.FetchControl<UILabel>("ietm/guowan").text = Mathf.RoundToInt(item.curveStability * Utils.STA_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/jiasu").text = Mathf.RoundToInt(item.acceleration * Utils.ACC_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/jisu").text = Mathf.RoundToInt(item.topSpeed * Utils.BURST_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/papo").text = Mathf.RoundToInt(item.slopeStability * Utils.STA_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/zhixian").text = Mathf.RoundToInt(item.linearStability * Utils.STA_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/zhongliang").text = Mathf.RoundToInt(item.mass * Utils.MASS_RATIO).ToString();
        bg.FetchControl<UILabel>("ietm/jiedian").text = item.maxPower.ToString();
        bg.FetchControl<UILabel>("ietm/naimo").text = item.maxEndure.ToString();
        bg.FetchControl<UILabel>("ietm/leibie").text = CarPartDB.GetPartType(item.partType);
        bg.FetchControl<UILabel>("ietm/cp").text = "CP:" + item.spendCP.ToString();
        FuckUtils.setKaifazhi(bg.Find("ietm"), null, 0, 0);
        UISprite partsprite = bg.FetchControl<UISprite>("ietm/itembg/itemimg");
        partsprite.atlas = FuckUtils.GetAtlasByCarpartType(item.partType);
        partsprite.spriteName = AssetDB.GetCarpartUrl(item.imgAsset,item.assetType);
        Debug.Log("url:" + AssetDB.GetCarpartUrl(item.imgAsset, item.assetType)); 
        // storeitembuy reads this id on its own click, so it is refreshed on every open.
        bg.FetchControl<storeitembuy>("ietm/goumai").goodid = goodid;
        // When price and gem are both zero, neither branch runs, and the cost label and icons keep
        // what the previous item left there.
        if (price > 0)
        {
            bg.FetchControl<UILabel>("ietm/goumai/jiage").text = price.ToString();
            bg.FetchControl<UISprite>("ietm/goumai/gold").gameObject.SetActive(true);
            bg.FetchControl<UISprite>("ietm/goumai/gem").gameObject.SetActive(false);
        }
        else if (gem > 0)
        {
            bg.FetchControl<UILabel>("ietm/goumai/jiage").text = gem.ToString();
            bg.FetchControl<UISprite>("ietm/goumai/gold").gameObject.SetActive(false);
            bg.FetchControl<UISprite>("ietm/goumai/gem").gameObject.SetActive(true);
        }
    }
}
