/*
 * Drives the store item detail panel. TeamStoreItem sets tsa and the three flags, then calls
 * showDetail. showDetail opens the panel through GameStart.TransmitDlg and fills the price area.
 * It then fills the item area through setProp for types 8 and 9, or setCarPart for any other type.
 * buy checks the same fields and the user's balances before sending a purchase request.
 */
using UnityEngine;
using gnet;

public class TeamStoreDetail : MonoBehaviour
{
    /// <summary>
    /// If false, buy refuses with error 70025.
    /// </summary>
    public bool onlock;
    public TeamStoreAll tsa;
    /// <summary>
    /// If false, showDetail does nothing: the panel is neither opened nor filled.
    /// </summary>
    public bool haveClock;
    /// <summary>
    /// If true, buy refuses with error 70026 before any other check.
    /// </summary>
    public bool soldout;

    public void showDetail()
    {
        if (!haveClock) return;

        
        GameStart.TransmitDlg(transform.GetComponent<UIPanel>());
        // index counts positive prices, in the order money, tp, gem. Each positive price writes
        // its amount and currency sprite into the single-price slot "0", overwriting any earlier
        // one, and into slot "1" at position index. With money 100 and gem 5: "0" ends up showing
        // gem 5, and "1" shows money 100 at jiage0 and gem 5 at jiage1.
        int index = 0;
        if (tsa.money > 0)
        {
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/0/jiage0").text = tsa.money + string.Empty;
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/1/jiage"+index).text = tsa.money + string.Empty;
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(0);
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/1/huobiimg"+index).spriteName = ServerCodeDB.GetCodeInfo(0);
            index++;
        }
        if (tsa.tp > 0)
        {
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/0/jiage0").text = tsa.tp + string.Empty;
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/1/jiage" + index).text = tsa.tp + string.Empty;
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(7);
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/1/huobiimg" + index).spriteName = ServerCodeDB.GetCodeInfo(7);
            index++;
        }
        if (tsa.gem > 0)
        {
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/0/jiage0").text = tsa.gem + string.Empty;
            FuckUtils.FetchControl<UILabel>(transform, "item/goumai/1/jiage" + index).text = tsa.gem + string.Empty;
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/0/huobiimg0").spriteName = ServerCodeDB.GetCodeInfo(1);
            FuckUtils.FetchControl<UISprite>(transform, "item/goumai/1/huobiimg" + index).spriteName = ServerCodeDB.GetCodeInfo(1);
            index++;
        }
        // Exactly one positive price shows group "0". Two or more, or none at all, show group "1".
        if (index == 1)
        {
            NGUITools.SetActive(transform.Find("item/goumai/0").gameObject, true);
            NGUITools.SetActive(transform.Find("item/goumai/1").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(transform.Find("item/goumai/0").gameObject, false);
            NGUITools.SetActive(transform.Find("item/goumai/1").gameObject, true);
        }

        // Types 8 and 9 are shown as chips or pieces, and every other type as a car part.
        if (tsa.itemType == 8 || tsa.itemType == 9)
            setProp();
        else
            setCarPart();
    }
    void setProp()
    {
        Transform tr = transform;

        NGUITools.SetActive(tr.Find("item/info").gameObject, true);
        // The info label takes system property 75 for type 8 and 76 for type 9. setKaifazhi is
        // called with zeros, and the CP and level badge are hidden. Pieces turn the badge back on
        // below.
        FuckUtils.FetchControl<UILabel>(tr, "item/info").text = SystemPropertyDB.getValue( tsa.itemType == 8 ? 75: 76);
        FuckUtils.setKaifazhi(tr.Find("item"), null, 0, 0);
        NGUITools.SetActive(tr.Find("item/cp").gameObject, false);
        NGUITools.SetActive(tr.Find("item/dengjibiaoqian").gameObject, false);
        //suipian name lv image
        UISprite img = FuckUtils.FetchControl<UISprite>(tr, "item/itembg/itemimg");
        
        if (tsa.itemType == 9)
        {
            // Same lookup chain as in the award table: piece, then blueprint, then the vehicle or
            // car part image. A blueprint type other than 4 or 2 leaves the icon unchanged.
            Pieces piece = PiecesDB.GetPieces(tsa.itemId);
            Blueprint bp = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(piece.id).BlueprintId);

            if (bp.bpType == 4)
            {
                StoreVehicle sv = StoreVehicleDB.GetVehicle(bp.itemId);
                img.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                img.spriteName = sv.imgasset;
            }
            else if (bp.bpType == 2)
            {
                CarPart c = CarPartDB.GetPart(bp.itemId);
                img.atlas = FuckUtils.GetAtlasByCarpartType(c.partType);
                img.spriteName = AssetDB.GetCarpartUrl(c.imgAsset, c.assetType);
            }

            NGUITools.SetActive(tr.Find("item/dengjibiaoqian").gameObject, true);
            // The badge level for pieces comes from tsa.dengjibiaoqian, not from the blueprint's
            // level.
            FuckUtils.FetchControl<UISprite>(tr, "item/dengjibiaoqian").spriteName = ChipDB.GetSprintName(tsa.dengjibiaoqian);
            FuckUtils.FetchControl<UILabel>(tr, "item/itemname").text = bp.name +" ("+ piece.name+")";
            FuckUtils.FetchControl<UILabel>(tr, "item/suipian").text = piece.name;
            NGUITools.SetActive(tr.Find("item/suipian").gameObject, true);
            
            FuckUtils.FetchControl<UILabel>(tr, "item/leibie").text = NoteDB.GetNote(10391).text;

        }
        else
        {
            // Type 8: chip icon from the atlas for car part type 12, with the category text from
            // note 5.
            Chip chip = ChipDB.GetChip(tsa.itemId);
            img.atlas = FuckUtils.GetAtlasByCarpartType(12);
            img.spriteName = chip.image;
            FuckUtils.FetchControl<UILabel>(tr, "item/itemname").text = chip.name;
            FuckUtils.FetchControl<UILabel>(tr, "item/leibie").text = NoteDB.GetNote(5).text;

            NGUITools.SetActive(tr.Find("item/suipian").gameObject, false);
        }

    }
    void setCarPart()
    {
        CarPart p = CarPartDB.GetPart(tsa.itemId);
        // An unknown part id returns before any item field changes. The panel was already opened
        // and priced by showDetail, so the item area keeps its previous content.
        if (p == null)
            return;
        Transform tr = transform;
        NGUITools.SetActive(tr.Find("item/info").gameObject, false);
        NGUITools.SetActive(tr.Find("item/dengjibiaoqian").gameObject, true);
        NGUITools.SetActive(tr.Find("item/cp").gameObject, true);
        NGUITools.SetActive(tr.Find("item/suipian").gameObject, false);

        NGUITools.SetActive(tr.gameObject, true);

        FuckUtils.FetchControl<UILabel>(tr, "item/itemname").text = p.name +"-"+p.id;
        // Each stat is scaled by its Utils ratio and rounded with Mathf.RoundToInt, which sends
        // exact halves to the even integer: 2.5 becomes 2 and 3.5 becomes 4.
        FuckUtils.FetchControl<UILabel>(tr, "item/guowan").text = Mathf.RoundToInt(p.curveStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/jiasu").text = Mathf.RoundToInt(p.acceleration * Utils.ACC_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/jisu").text = Mathf.RoundToInt(p.topSpeed * Utils.BURST_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/papo").text = Mathf.RoundToInt(p.slopeStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/zhixian").text = Mathf.RoundToInt(p.linearStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/zhongliang").text = Mathf.RoundToInt(p.mass * Utils.MASS_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/jiedian").text = p.maxPower.ToString();
        FuckUtils.FetchControl<UILabel>(tr, "item/naimo").text = p.maxEndure.ToString();

        // k runs from 1 to 4, so four extra-attribute labels are shown with a fixed placeholder
        // text.
        for (int k = 1; k < 5; k++)
        {
            UILabel better = FuckUtils.FetchControl<UILabel>(tr, "item/jiashuxing" + k);
            better.text = "????";
            NGUITools.SetActive(better.gameObject, true);
        }

        FuckUtils.FetchControl<UISprite>(tr, "item/dengjibiaoqian").spriteName = ChipDB.GetSprintName(tsa.dengjibiaoqian);
        FuckUtils.FetchControl<UILabel>(tr, "item/leibie").text = CarPartDB.GetPartType(p.partType);
        FuckUtils.FetchControl<UILabel>(tr, "item/cp").text = "CP:"+p.spendCP;

        //part icon
        UISprite img = FuckUtils.FetchControl<UISprite>(tr, "item/itembg/itemimg");
        NGUITools.SetActive(img.gameObject, true);
        img.atlas = FuckUtils.GetAtlasByCarpartType(p.partType);
        img.spriteName = AssetDB.GetCarpartUrl(p.imgAsset, p.assetType);
        Debug.Log("url:" + AssetDB.GetCarpartUrl(p.imgAsset, p.assetType));

        // Unlike setProp, this passes the item's level to setKaifazhi.
        FuckUtils.setKaifazhi(tr.Find("item"), null, 0, tsa.dengjibiaoqian);
    }

    /// <summary>
    /// Checks run in order, and the first failure shows its server code message and stops. The
    /// order is sold out, locked, tp, gem, money, then a free slot when itemType is 2. Only if all
    /// pass is RequestBuyCommodity sent with tsa.id. A sold-out item that is also locked shows only
    /// 70026.
    /// </summary>
    public void buy()
    {
        if (soldout)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(70026), null);
            return;
        }
        if (!onlock)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(70025), null);
            return;
        }
        if (Singleton<GameUser>.Instance.tp < tsa.tp)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(70022), null);
            return;
        }

        if (Singleton<GameUser>.Instance.Gem < tsa.gem)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null);
            return;
        }

        if (Singleton<GameUser>.Instance.Money < tsa.money)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
            return;
        }

        // GetLeftAccSlot is still called for other item types, but its result only matters when
        // itemType is 2.
        if (Singleton<GameUser>.Instance.GetLeftAccSlot() < 1 && tsa.itemType == 2)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
            return;
        }


        MainStart.manager.SendProtocol(new RequestBuyCommodity(tsa.id));
    }
}
