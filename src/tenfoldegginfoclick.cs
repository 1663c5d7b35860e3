/*
 * Shows a details popup for one reward slot of the ten-draw panel. SetTenEggs stores the slot's
 * reward in acc, chip or pieces, and the panel's OnEnable clears all three. On click the component
 * opens the infoPanel found under its grandparent and fills the sub-panel that matches the reward.
 * An accessory takes priority over a chip, and a chip over a piece, so only the first non-null
 * field is shown. With all three null, the popup opens with no sub-panel activated.
 */
using UnityEngine;
using System.Collections.Generic;

public class tenfoldegginfoclick : MonoBehaviour
{

    public gnet.Acc acc;
    public Chip chip;
    public Pieces pieces;
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
        // This component sits on baoxianN/jiangli, so the grandparent is the ten-draw panel root;
        // if no infoPanel is found there, the click does nothing.
        UIPanel i = FuckUtils.FetchControl<UIPanel>(this.transform.parent.parent, "infoPanel");
        if (i != null)
        {
            i.gameObject.SetActive(true);
            // Each branch activates its sub-panel, replays its tween forward if present, then
            // fills the labels.
            if (acc != null)
            {
                UISprite sp = FuckUtils.FetchControl<UISprite>(i.transform, "peijianinfo");
                sp.gameObject.SetActive(true);
                UIPlayTween upt = sp.gameObject.GetComponent<UIPlayTween>();
                if (upt != null)
                {
                    upt.Play(true);
                } 
                showAccInfo(sp);
               
            }
            else if (chip != null)
            {
                UISprite sp = FuckUtils.FetchControl<UISprite>(i.transform, "xinpianinfo");
                sp.gameObject.SetActive(true);
                UIPlayTween upt = sp.gameObject.GetComponent<UIPlayTween>();
                if (upt != null)
                {
                    upt.Play(true);
                }
                ShowChipInfo(sp);
            }
            else if (pieces != null)
            {
                UISprite sp = FuckUtils.FetchControl<UISprite>(i.transform, "shejituinfo");
                sp.gameObject.SetActive(true);
                UIPlayTween upt = sp.gameObject.GetComponent<UIPlayTween>();
                if (upt != null)
                {
                    upt.Play(true);
                }
                ShowPieceInfo(sp);

            }
        }
    
    }
   
   /// <summary>
   /// Car-part stats are scaled by their Utils ratio and rounded with Mathf.RoundToInt, which
   /// rounds halves to even: 12.5 gives 12 and 13.5 gives 14.
   /// </summary>
   void showAccInfo(UISprite sprite)
    {
        CarPart cp = CarPartDB.GetModelAssetInfo(acc.id);
        UISprite us = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
        us.atlas =  FuckUtils.GetAtlasByCarpartType(cp.partType);
        us.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
        string pinzhi = string.Empty;
        Dictionary<string, float> dic = new Dictionary<string, float>();
        AccEntity.RetriveProperty(acc, out pinzhi, dic);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = cp.name + "-" + cp.id;
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = Mathf.RoundToInt(cp.curveStability*Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = Mathf.RoundToInt(cp.acceleration*Utils.ACC_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = Mathf.RoundToInt(cp.topSpeed*Utils.BURST_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = Mathf.RoundToInt(cp.slopeStability*Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = Mathf.RoundToInt(cp.linearStability*Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = Mathf.RoundToInt(cp.mass*Utils.MASS_RATIO).ToString();
        // Endurance and CP are shown unscaled.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = cp.maxEndure.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = CarPartDB.GetPartType(cp.partType);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + cp.spendCP.ToString();
        // Adds the accessory's "max" bonus to the part's base maxPower; dic must hold a "max"
        // entry or the indexer throws KeyNotFoundException.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = (cp.maxPower + dic["max"]).ToString();
        FuckUtils.FetchControl<UISprite>(sprite.gameObject, "dengjibiaoqian").spriteName = pinzhi;
        FuckUtils.setKaifazhi(sprite.transform, acc, -1, -1);

        // Fills up to four jiashuxing rows with the non-"max" entries, values truncated by the int
        // cast; with dic {max, A:3.7, B:2}, row 1 shows A and 3, row 2 shows B and 2, and rows 3
        // and 4 are cleared below.
        int i = 1;
        foreach (KeyValuePair<string, float> kv in dic)
        {
            if (kv.Key == "max")
            {
            }
            else
            {
                string spriteName = "jiashuxing" + i.ToString();
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, spriteName).text = kv.Key;
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, spriteName + "shuzhi").text = ((int)kv.Value).ToString();
                i++;
            }
            // Stops once the fourth row has been filled, since i is then 5.
            if (i > 4)
            {
                break;
            }

        }
        // Blanks the unused rows so extras from a previously shown accessory don't linger.
        for (; i <= 4; i++)
        {
            string spriteName = "jiashuxing" + i.ToString();
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, spriteName).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, spriteName + "shuzhi").text = string.Empty;
        }
    }
   /// <summary>
   /// Chip stats are shown as stored, without the ratio scaling and rounding used for accessories;
   /// the category label comes from note 5.
   /// </summary>
   void ShowChipInfo(UISprite sprite)
   {
       UISprite us = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
       us.atlas =  FuckUtils.GetAtlasByCarpartType(12);
       us.spriteName = this.chip.image;
       FuckUtils.FetchControl<UILabel>(sprite.gameObject,"itemname").text = this.chip.name;
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = NoteDB.GetNote(5).text;
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = this.chip.guowan.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = this.chip.jiasu.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = this.chip.jisu.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = this.chip.papo.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = this.chip.zhixian.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = this.chip.zhongliang.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = this.chip.naijiu.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + this.chip.cp.ToString();
       FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = this.chip.dianliang.ToString();
   }
   /// <summary>
   /// Uses the same piece to blueprint lookup as SetTenEggs; for blueprint types other than 4 and
   /// 2, leibie gets a null result and the icon and name are left as they were.
   /// </summary>
   void ShowPieceInfo(UISprite sprite)
   { 
       BlueprintPieces bp = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
       Blueprint bl = BlueprintDB.GetBlueprint(bp.BlueprintId);
       UISprite us = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
       FuckUtils.FetchControl<UILabel>(sprite.transform, "suipian").gameObject.SetActive(true);
       FuckUtils.FetchControl<UILabel>(sprite.transform, "suipian").text = pieces.name;
       string result = null;
       if (bl.bpType == 4)//车辆
       {
           StoreVehicle sv = StoreVehicleDB.GetVehicle(bl.itemId);
           us.atlas =  FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
           us.spriteName = sv.imgasset;
           FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = sv.name;
           result = NoteDB.GetNote(6).text;
           
       }
       else if (bl.bpType == 2)//零件
       {
           CarPart cp = CarPartDB.GetPart(bl.itemId);
           us.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
           us.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
           FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = cp.name;
           result = CarPartDB.GetPartType(cp.partType);
       }
       FuckUtils.FetchControl<UILabel>(sprite.transform, "leibie").text = result;
   
   }
}
