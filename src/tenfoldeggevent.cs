/*
 * Fills an eleven-slot reward panel from a ten-draw server response. It charges the draw's cost,
 * grants each reward through GameUser.Instance and then plays the reveal. OnEnable clears every
 * slot. SetTenEggs has one overload per response type with the same body: it writes awards into
 * slots from baoxian1 upward, then accessories into the slots after them. Each reward is also
 * stored on that slot's tenfoldegginfoclick so a click can show its details. tenFoldFlip then
 * starts a staggered sound coroutine and each child's tween, and queding stays hidden until
 * showButton is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class tenfoldeggevent : MonoBehaviour
{

    /// <summary>
    /// Price and currency of the draw being shown; while it is null, SetTenEggs returns before
    /// charging, granting or drawing anything.
    /// </summary>
    public eggPrice ep;
	void Start () {
        // OnEnable hides queding again each time the panel reopens; Start covers the first
        // activation.
        FuckUtils.FetchControl<UIButton>(this.transform, "queding").gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Runs on every activation so a reused panel starts blank: for each slot it hides the jiage,
    /// lvsebiaoqian, suipian, num and g children and nulls acc, chip and pieces, so a click can't
    /// show a previous draw's reward. The item sprite is not reset here; SetTenEggs overwrites it
    /// only for slots it fills.
    /// </summary>
    private void OnEnable()
    {
        FuckUtils.FetchControl<UIButton>(this.transform, "queding").gameObject.SetActive(false);
        // Inclusive bounds 1..11 match the child names baoxian1 through baoxian11.
        for (int i = 1; i <= 11; i++)
        {
            FuckUtils.FetchControl<UILabel>(this.transform, "baoxian" + i + "/jiage").gameObject.SetActive(false);
            FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + i + "/jiangli/lvsebiaoqian").gameObject.SetActive(false);
            FuckUtils.FetchControl<UILabel>(this.transform, "baoxian" + i + "/jiangli/suipian").gameObject.SetActive(false);
            FuckUtils.FetchControl<UILabel>(this.transform, "baoxian" + i + "/jiangli/num").gameObject.SetActive(false);
            FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + i + "/jiangli/g").gameObject.SetActive(false);
            FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + i + "/jiangli").acc = null;
            FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + i + "/jiangli").chip = null;
            FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + i + "/jiangli").pieces = null;
        }
    }
    //普通蛋十连
    public void SetTenEggs(gnet.ReturnTenEggs rte)
    {
        if (ep == null)
        {
            return;
        }
        // Type 0 charges money, type 1 charges gems, any other type charges nothing. The price
        // string is parsed as an int, e.g. "300" gives FlushMoney(-300), and a non-integer string
        // makes int.Parse throw before any reward is granted.
        if (ep.type == 0)
        {
            GameUser.Instance.FlushMoney(-int.Parse(ep.price));
        }
        else if (ep.type == 1)
        {
            GameUser.Instance.FlushGem(-int.Parse(ep.price));
        }
        // One-based slot number shared by both loops, so accessories continue right after the
        // awards; e.g. 3 awards fill baoxian1 to baoxian3 and the first accessory goes to
        // baoxian4.
        int index = 1;
        if (rte.@get != null)
        {
            
            foreach (gnet.Award award in rte.@get)
            {
                UIButton ub = FuckUtils.FetchControl<UIButton>(this.transform, "baoxian" + index);
                UISprite us = FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/item");
                // Only chip and design keys change the slot; any other key leaves it as OnEnable
                // left it, but it still uses up a slot because index++ runs after the switch.
                switch (award.key)
                {
                    // Grants one of the chip, draws its image from the atlas for car-part type 12,
                    // lights g and stores the chip for the click popup.
                    case (int)AwardType.Award_Chip://奖励碎片
                        Chip ch = ChipDB.GetChip((int)award.value);
                        GameUser.Instance.FlushChip(ch.id, 1);
                        us.atlas =  FuckUtils.GetAtlasByCarpartType(12);
                        us.spriteName = ch.image;
                         FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                        FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").chip = ch;
                        break;
                    // Grants one piece, then follows piece to BlueprintPieces to Blueprint to pick
                    // the picture, while the suipian label shows the piece's own name.
                    case (int)AwardType.Award_Design://奖励蓝图碎片
                        Pieces p = PiecesDB.GetPieces((int)award.value);
                        GameUser.Instance.FlushDesigns(p.id, 1);
                        BlueprintPieces bp = BlueprintPiecesDB.getBPByPiecesId(p.id);
                        Blueprint bl = BlueprintDB.GetBlueprint(bp.BlueprintId);
                        FuckUtils.FetchControl<UILabel>(us.transform.parent, "suipian").gameObject.SetActive(true);
                        FuckUtils.FetchControl<UILabel>(us.transform.parent, "suipian").text = p.name;
                        FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").pieces = p;
                        string result = null;
                        // Type-4 blueprints borrow the atlas of BlueprintPanel's showItem/pic
                        // sprite and use the vehicle's imgasset; type-2 use the car part's atlas
                        // and asset url; any other type leaves the sprite unchanged.
                        if (bl.bpType == 4)//车辆
                        {
                            StoreVehicle sv = StoreVehicleDB.GetVehicle(bl.itemId);
                            us.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                            us.spriteName = sv.imgasset;
                            result = NoteDB.GetNote(6).text;

                        }
                        else if (bl.bpType == 2)//零件
                        {
                            CarPart cp = CarPartDB.GetPart(bl.itemId);
                            us.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                            us.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                            result = CarPartDB.GetPartType(cp.partType);
                        }
                        // Every design award lights g, whichever branch above ran.
                        FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                        break;
                }
                index++;
            }
            Debug.Log("index1" + index);
        }
        
        //配件
        if (rte.getacc != null)
        {
            foreach (gnet.Acc acc in rte.getacc)
            {
                // Each accessory is installed for the user before its slot is drawn, so it is
                // granted even when the slot display below is replaced.
                GameUser.Instance.InstallPart(acc);
                // Keeps the slot name within baoxian11: once the slots run out, every later
                // accessory is drawn into slot 11, replacing the previous one's display there.
                if (index > 11)
                {
                    index = 11;
                }
                UIButton ub = FuckUtils.FetchControl<UIButton>(this.transform, "baoxian" + index);
                UISprite us = FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/item");
                
                string pinzhi = string.Empty;
                Dictionary<string, float> dic = new Dictionary<string, float>();
                // Fills pinzhi, which is used directly as the tag sprite name, and dic, which this
                // method doesn't read.
                AccEntity.RetriveProperty(acc, out pinzhi, dic);
                FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/lvsebiaoqian").spriteName = pinzhi;
                FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/lvsebiaoqian").gameObject.SetActive(true);
                // Unlike chip and design awards, accessories light g only for these two pinzhi
                // values.
                if (pinzhi.Equals("zi da") || pinzhi.Equals("huangtiao"))
                {
                    FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                }
                CarPart cp = CarPartDB.GetPart(acc.id);
                us.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                string spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                us.spriteName = spriteName;
                // Stored so a click on this slot shows the accessory's details.
                FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").acc = acc;
                index++;
            }

            Debug.Log("index2" + index);
        }
        Debug.Log("index" + index);
        // The reveal starts only after every slot has been written.
        tenFoldFlip();
    }
    /// <summary>
    /// Same steps as the overload above for the other response type; a change to one body needs the
    /// same change in the other.
    /// </summary>
    public void SetTenEggs(gnet.ReturnGoldTenEggs rte)
    {
        if (ep == null)
        {
            return;
        }
        if (ep.type == 0)
        {
            GameUser.Instance.FlushMoney(-int.Parse(ep.price));
        }
        else if (ep.type == 1)
        {
            GameUser.Instance.FlushGem(-int.Parse(ep.price));
        }
        int index = 1;
        // As above, null lists are skipped and index still starts at 1, so accessories fill from
        // slot 1 when no awards came.
        if (rte.@get != null)
        {

            foreach (gnet.Award award in rte.@get)
            {
                UIButton ub = FuckUtils.FetchControl<UIButton>(this.transform, "baoxian" + index);
                UISprite us = FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/item");
                switch (award.key)
                {
                    case (int)AwardType.Award_Chip://奖励碎片
                        Chip ch = ChipDB.GetChip((int)award.value);
                        GameUser.Instance.FlushChip(ch.id, 1);
                        us.atlas =  FuckUtils.GetAtlasByCarpartType(12);
                        us.spriteName = ch.image;
                        FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                        FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").chip = ch;
                        break;
                    case (int)AwardType.Award_Design://奖励蓝图碎片
                        Pieces p = PiecesDB.GetPieces((int)award.value);
                        GameUser.Instance.FlushDesigns(p.id, 1);
                        BlueprintPieces bp = BlueprintPiecesDB.getBPByPiecesId(p.id);
                        Blueprint bl = BlueprintDB.GetBlueprint(bp.BlueprintId);
                        FuckUtils.FetchControl<UILabel>(us.transform.parent, "suipian").gameObject.SetActive(true);
                        FuckUtils.FetchControl<UILabel>(us.transform.parent, "suipian").text = p.name;
                        FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").pieces = p;
                        string result = null;
                        if (bl.bpType == 4)//车辆
                        {
                            StoreVehicle sv = StoreVehicleDB.GetVehicle(bl.itemId);
                            us.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                            us.spriteName = sv.imgasset;
                            result = NoteDB.GetNote(6).text;

                        }
                        else if (bl.bpType == 2)//零件
                        {
                            CarPart cp = CarPartDB.GetPart(bl.itemId);
                            us.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                            us.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                            result = CarPartDB.GetPartType(cp.partType);
                        }
                        FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                        break;
                }
                index++;
            }
            Debug.Log("index1" + index);
        }

        //配件
        if (rte.getacc != null)
        {
            foreach (gnet.Acc acc in rte.getacc)
            {
                GameUser.Instance.InstallPart(acc);
                // Same clamp to slot 11 as the other overload.
                if (index > 11)
                {
                    index = 11;
                }
                UIButton ub = FuckUtils.FetchControl<UIButton>(this.transform, "baoxian" + index);
                UISprite us = FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/item");

                string pinzhi = string.Empty;
                Dictionary<string, float> dic = new Dictionary<string, float>();
                AccEntity.RetriveProperty(acc, out pinzhi, dic);
                FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/lvsebiaoqian").spriteName = pinzhi;
                FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/lvsebiaoqian").gameObject.SetActive(true);
                if (pinzhi.Equals("zi da") || pinzhi.Equals("huangtiao"))
                {
                    FuckUtils.FetchControl<UISprite>(this.transform, "baoxian" + index + "/jiangli/g").gameObject.SetActive(true);
                }
                CarPart cp = CarPartDB.GetPart(acc.id);
                us.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                string spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                us.spriteName = spriteName;
                FuckUtils.FetchControl<tenfoldegginfoclick>(this.transform, "baoxian" + index + "/jiangli").acc = acc;
               
                index++;
            }
            Debug.Log("index2" + index);
        }
        Debug.Log("index" + index);
        tenFoldFlip();
    }
	/// <summary>
	/// Plays the forward tween of each direct child that has a UIPlayTween; grandchildren are not
	/// searched. The sound coroutine runs alongside the tweens.
	/// </summary>
	public void tenFoldFlip(){
        StartCoroutine(waitAndPlay());
        foreach(Transform t in this.transform){
            UIPlayTween upt = t.gameObject.GetComponent<UIPlayTween>();
            if (upt != null)
            {
                upt.Play(true);
            }
        }
	}
    /// <summary>
    /// WaitForSeconds counts scaled time, so multiplying by Time.timeScale keeps each gap at 0.2
    /// real seconds; at timeScale 5 it waits 1.0 scaled, which is 0.2 real. After the first gap it
    /// ticks eleven times, one per slot.
    /// </summary>
    IEnumerator waitAndPlay()
    {
        yield return new WaitForSeconds(0.2f*Time.timeScale);
        for (int i = 0; i < 11; i++)
        { 
             
             // The waits run even when Utils.GetFx() is false, so timing is the same with sound
             // off.
             if (Utils.GetFx())
             {
                 UIPlaySound ups = this.gameObject.GetComponent<UIPlaySound>();
                 if (ups != null)
                 {
                     ups.Play();
                 }
                 
             }
             yield return new WaitForSeconds(0.2f * Time.timeScale);

        }
    }

    /// <summary>
    /// The only place in this class that shows queding again after Start and OnEnable hide it.
    /// </summary>
    public void showButton()
    {
        FuckUtils.FetchControl<UIButton>(this.transform, "queding").gameObject.SetActive(true);
        
    }
	
	
}
