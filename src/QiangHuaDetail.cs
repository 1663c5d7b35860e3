/*
 * Runs the enhancement screen under GameStart.qiangHua, keeping the chosen accessory entity and
 * chip in static fields that every method reads or clears. setQianghua and setChip fill the
 * "0item" and "1item" slots. When both are set, previewQianghua draws the centre panel with the
 * chip's per-stat deltas appended. Otherwise setMainQiangHua shows the accessory's current values.
 * sendAccChip sends a RequestAccChip for the pair, while insertionChip222 merges the chip into the
 * accessory's properties, rebuilds the part grid, uses up one chip, empties the chip slot and
 * redraws both info panels. NoneMin and NoneDetail put a slot or the left info panel back to
 * placeholders.
 */
using UnityEngine;
using gnet;
using System.Collections.Generic;

public class QiangHuaDetail : MonoBehaviour
{
    /// <summary>
    /// Chip in the "1item" slot, set by setChip and cleared by NoneMin with any name other than
    /// "0item". While null, sendAccChip and insertionChip222 do nothing and previewQianghua returns
    /// false.
    /// </summary>
    public static AccChip currentAccChip;
    /// <summary>
    /// Accessory in the "0item" slot, set by setQianghua and cleared by NoneMin("0item") and
    /// NoneDetail.
    /// </summary>
    public static AccEntity currentAccEntity = null;
    /// <summary>
    /// Read only by previewQianghua, where being below currentMaxKaifa enables the confirm tween.
    /// NoneDetail resets both values to 0.
    /// </summary>
    public static float currentKaifa;
    public static float currentMaxKaifa;
    /// <summary>
    /// Asks the server through MainStart.manager to insert the current chip (by id) into the
    /// current accessory (by m_aid). It returns silently unless both selections exist.
    /// </summary>
    public static void sendAccChip()
    {
        if (currentAccEntity == null || currentAccChip == null)
        {
            return;
        }
        MainStart.manager.SendProtocol(new RequestAccChip(currentAccChip.id, currentAccEntity.m_aid));
    }
    public static void insertionChip222()
    {
        if (currentAccEntity == null || currentAccChip == null)
        {
            return;
        }
        // Looks the accessory up by m_aid in the user's vehicle accs. The Dictionary indexer
        // throws KeyNotFoundException if that id is absent.
        Dictionary<int, float> dic = Singleton<GameUser>.Instance.m_vehicles.accs[currentAccEntity.m_aid].property;
        // The merged dictionary returned here replaces the property dictionary on both the
        // entity's m_realacc and the GameUser record below, so both views show the chip's bonus.
        Dictionary<int, float> diccm = ChipDB.addChipToProperty(dic, ChipDB.GetChip(currentAccChip.id));
        float old_assetType = 0;
        Singleton<GameUser>.Instance.m_vehicles.accs[currentAccEntity.m_aid].property.TryGetValue(20, out old_assetType);
        Singleton<GameUser>.Instance.m_vehicles.accs[currentAccEntity.m_aid].property[20] = old_assetType;
        currentAccEntity.m_realacc.property = diccm;
        Singleton<GameUser>.Instance.m_vehicles.accs[currentAccEntity.m_aid].property = diccm;
        // Clears and refills the part grid from VehicleModelToAccEntitys, so its entries are built
        // from the just-updated properties.
        UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.qiangHua.transform, "0itemright/sv/grid");
        QianghuaItemGrid gridVal = grid.gameObject.GetComponent<QianghuaItemGrid>();
        gridVal.Clear();
        List<AccEntity> list = FuckUtils.VehicleModelToAccEntitys();
        foreach (AccEntity ae in list)
        {
            gridVal.AddItem(ae); 
        }
        gridVal.flushGridVal();

        // The chip is used up in two places: the selected AccChip's count drops by one, and
        // GameUser.FlushChip gets -1 for the same id.
        currentAccChip.chipCount--;
        Transform t = GameStart.qiangHua.transform.Find("1itemright/Chipdetailpanel");

        ChipDetail chipdetail = t.GetComponent<ChipDetail>();
        Singleton<GameUser>.Instance.FlushChip(currentAccChip.id, -1);
        // The chip slot must be empty before setMainQiangHua runs. With currentAccChip null,
        // previewQianghua returns false and the centre panel shows the accessory's plain
        // post-insertion values instead of a preview.
        QiangHuaDetail.NoneMin("1item");
        currentAccChip = null;
        UpdateChip.UpdateChipScroll();
        // Both panels are redrawn from m_realacc.property, which now holds the merged values.
        setMainQiangHua(currentAccEntity);
        shouDetail(currentAccEntity);
        FuckUtils.UpdateCarPartScroll(0);

        
    }
    /// <summary>
    /// If a chip and an accessory are both selected, previewQianghua does all the drawing for
    /// currentAccEntity and the argument is ignored. Otherwise the centre panel shows _entity. Each
    /// stat is the bonus from propertyToChip plus the base stat scaled by a Utils ratio and
    /// rounded. For example, with guowan bonus 5, curveStability 2.4 and STA_RATIO 10, the label
    /// reads 5 + 24 = "29".
    /// </summary>
    public static void setMainQiangHua(AccEntity _entity)
    {

        if (previewQianghua())
        {
            return;
        }
        Transform centerinfogo = GameStart.qiangHua.transform.Find("centerinfo");
        Transform centerinfo=centerinfogo;
        AccEntity accentity = _entity;
        NGUITools.SetActive(centerinfo.gameObject, true);
        FuckUtils.FetchControl<UILabel>(centerinfo, "itemname").text = accentity.m_acc.name + "-" + accentity.m_acc.id;
        
        Chip realProperty = ChipDB.propertyToChip(accentity.m_realacc.property);

        UILabel[] label = new UILabel[2];
        label[0] = FuckUtils.FetchControl<UILabel>(centerinfo, "Label_left");
        label[1] = FuckUtils.FetchControl<UILabel>(centerinfo, "Label_right");
        string[] texts = FuckUtils.upTextColor(realProperty);
        label[0].text = texts[0];
        label[1].text = texts[1];

        FuckUtils.FetchControl<UILabel>(centerinfo, "guowan").text = (realProperty.guowan + Mathf.RoundToInt(accentity.m_acc.curveStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "jiasu").text = (realProperty.jiasu + Mathf.RoundToInt(accentity.m_acc.acceleration * Utils.ACC_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "jisu").text = (realProperty.jisu + Mathf.RoundToInt(accentity.m_acc.topSpeed * Utils.BURST_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "papo").text = (realProperty.papo + Mathf.RoundToInt(accentity.m_acc.slopeStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "zhixian").text = (realProperty.zhixian + Mathf.RoundToInt(accentity.m_acc.linearStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "zhongliang").text = (realProperty.zhongliang + Mathf.RoundToInt(accentity.m_acc.mass * Utils.MASS_RATIO)).ToString();
        // Power and endurance are added without scaling, and power also adds the entity's "max"
        // property entry.
        FuckUtils.FetchControl<UILabel>(centerinfo, "jiedian").text = (realProperty.dianliang + (accentity.m_acc.maxPower + accentity.property["max"])).ToString();
        FuckUtils.FetchControl<UILabel>(centerinfo, "naimo").text = (realProperty.naijiu + accentity.m_acc.maxEndure).ToString();





        FuckUtils.setKaifazhi(centerinfo, accentity, false);


        UISprite item = FuckUtils.FetchControl<UISprite>(centerinfo, "itembg/itemimg");
        item.enabled = true;
        item.atlas = FuckUtils.GetAtlasByCarpartType(accentity.m_acc.partType);
        item.spriteName = AssetDB.GetCarpartUrl(accentity.m_acc.imgAsset, accentity.m_acc.assetType);
        FuckUtils.FetchControl<UILabel>(centerinfo, "leibie").text = CarPartDB.GetPartType((int)accentity.m_acc.partType);
        // The colour prefix from upCpColor goes before the total CP, which is spendCP plus the
        // chip bonus's cp.
        FuckUtils.FetchControl<UILabel>(centerinfo, "cp").text = FuckUtils.upCpColor(realProperty) + (accentity.m_acc.spendCP + realProperty.cp);

        FuckUtils.FetchControl<UISprite>(centerinfo, "dengjibiaoqian").enabled = true;
        FuckUtils.FetchControl<UISprite>(centerinfo, "dengjibiaoqian").spriteName = accentity.levelSprite;


        NGUITools.SetActive(centerinfo.Find("itembg/wen").gameObject, false);
        // Fills up to four jiashuxing label pairs with the non-"max" property entries in
        // enumeration order, truncating each value to int. The loop after this one blanks the
        // unused pairs, so two entries fill pairs 1–2 and clear 3–4.
        int cur_ind = 1;
        foreach (KeyValuePair<string, float> kvp in accentity.property)
        {
            if (kvp.Key == "max")
            {
                continue;
            }
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(centerinfo, key).text = kvp.Key;
            FuckUtils.FetchControl<UILabel>(centerinfo, key + "shuzhi").text = ((int)kvp.Value).ToString();
            cur_ind++;
            if (cur_ind > 4)
            {
                break;
            }
        }
        for (; cur_ind <= 4; cur_ind++)
        {
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(centerinfo, key).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(centerinfo, key + "shuzhi").text = string.Empty;
        }
    }

    /// <summary>
    /// Returns false without touching the UI unless both selections exist. Otherwise it draws the
    /// centre panel for currentAccEntity, appends the chip's deltas through tihuan, and returns
    /// true so setMainQiangHua skips its own drawing.
    /// </summary>
    public static bool previewQianghua()
    {
        if (currentAccChip == null || currentAccEntity == null)
        {
            return false;
        }
        UIPlayTween tw = GameStart.qiangHua.transform.Find("querengaizao").GetComponent<UIPlayTween>();
        // The confirm tween plays only while currentKaifa is below currentMaxKaifa. The button
        // itself is enabled either way.
        bool enable = currentKaifa < currentMaxKaifa;
        tw.enabled = enable;
        GameStart.qiangHua.transform.Find("querengaizao").GetComponent<UIButton>().isEnabled=true;
        Transform centerinfogo = GameStart.qiangHua.transform.Find("centerinfo");
        Transform centerinfo = centerinfogo;
        AccEntity accentity = currentAccEntity;
        AccChip accchip = currentAccChip;
        NGUITools.SetActive(centerinfo.gameObject, true);
        FuckUtils.FetchControl<UILabel>(centerinfo, "itemname").text = accentity.m_acc.name + "-" + accentity.m_acc.id;


        Chip before = null;
        List<Chip> properties = new List<Chip>();
        properties.Add(ChipDB.propertyToChip(accentity.m_realacc.property));
        Chip cc = ChipDB.GetChip(accchip.id);
        // before holds only the accessory's current bonus. The chip cc is not added into it, and
        // its values show only as coloured suffixes. For example, a current guowan total of 29 and
        // a chip guowan of 3 display as "29[00ff66]+3".
        before = ChipDB.sum(properties.ToArray());



        UILabel[] label = new UILabel[2];
        label[0] = FuckUtils.FetchControl<UILabel>(centerinfo, "Label_left");
        label[1] = FuckUtils.FetchControl<UILabel>(centerinfo, "Label_right");
        string[] texts = FuckUtils.upTextColor(before);
        label[0].text = texts[0];
        label[1].text = texts[1];


        FuckUtils.FetchControl<UILabel>(centerinfo, "guowan").text = (before.guowan + Mathf.RoundToInt(accentity.m_acc.curveStability * Utils.STA_RATIO)) + tihuan(cc.guowan);
        FuckUtils.FetchControl<UILabel>(centerinfo, "jiasu").text = (before.jiasu + Mathf.RoundToInt(accentity.m_acc.acceleration * Utils.ACC_RATIO) )+ tihuan(cc.jiasu);
        FuckUtils.FetchControl<UILabel>(centerinfo, "jisu").text = (before.jisu + Mathf.RoundToInt(accentity.m_acc.topSpeed * Utils.BURST_RATIO) )+ tihuan(cc.jisu);
        FuckUtils.FetchControl<UILabel>(centerinfo, "papo").text = (before.papo + Mathf.RoundToInt(accentity.m_acc.slopeStability * Utils.STA_RATIO) )+ tihuan(cc.papo);
        FuckUtils.FetchControl<UILabel>(centerinfo, "zhixian").text = (before.zhixian + Mathf.RoundToInt(accentity.m_acc.linearStability * Utils.STA_RATIO) )+ tihuan(cc.zhixian);
        FuckUtils.FetchControl<UILabel>(centerinfo, "zhongliang").text = (before.zhongliang + Mathf.RoundToInt(accentity.m_acc.mass * Utils.MASS_RATIO) )+ tihuan(cc.zhongliang);
        FuckUtils.FetchControl<UILabel>(centerinfo, "jiedian").text = (before.dianliang + (accentity.m_acc.maxPower + accentity.property["max"])) + tihuan(cc.dianliang);
        FuckUtils.FetchControl<UILabel>(centerinfo, "naimo").text = (before.naijiu + accentity.m_acc.maxEndure) + tihuan(cc.naijiu);

        FuckUtils.setKaifazhi(centerinfo, accentity, true);


        UISprite item = FuckUtils.FetchControl<UISprite>(centerinfo, "itembg/itemimg");
        item.enabled = true;
        item.atlas = FuckUtils.GetAtlasByCarpartType(accentity.m_acc.partType);
        item.spriteName = AssetDB.GetCarpartUrl(accentity.m_acc.imgAsset, accentity.m_acc.assetType);
        FuckUtils.FetchControl<UILabel>(centerinfo, "leibie").text = CarPartDB.GetPartType((int)accentity.m_acc.partType);
        // CP follows the same pattern: the colour prefix, the current total, then the chip's cp
        // delta.
        FuckUtils.FetchControl<UILabel>(centerinfo, "cp").text = FuckUtils.upCpColor(before) + (before.cp + accentity.m_acc.spendCP)+ tihuan(cc.cp);

        FuckUtils.FetchControl<UISprite>(centerinfo, "dengjibiaoqian").enabled = true;
        FuckUtils.FetchControl<UISprite>(centerinfo, "dengjibiaoqian").spriteName = accentity.levelSprite;


        NGUITools.SetActive(centerinfo.Find("itembg/wen").gameObject, false);
        int cur_ind = 1;
        foreach (KeyValuePair<string, float> kvp in accentity.property)
        {
            if (kvp.Key == "max")
            {
                continue;
            }
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(centerinfo, key).text = kvp.Key;
            FuckUtils.FetchControl<UILabel>(centerinfo, key+"shuzhi").text = ((int)kvp.Value).ToString();
            cur_ind++;
            if (cur_ind > 4)
            {
                break;
            }
        }     
        for (; cur_ind <= 4; cur_ind++)
        {
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(centerinfo, key).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(centerinfo, key + "shuzhi").text = string.Empty;
        }
        return true;
    }

    /// <summary>
    /// Turns a stat delta into an NGUI colour-tagged suffix. 0 gives an empty string, 3 gives
    /// "[00ff66]+3", and -2 gives "[ff0000]-2", where the minus sign comes from the number itself.
    /// </summary>
    public static string tihuan(int value)
    {
        if (value == 0)
        {
            return string.Empty;
        }
        else if (value > 0)
        {
            return "[00ff66]+"+ value;
        }
        else
        {
            return "[ff0000]"+value;
        }
    }

    /// <summary>
    /// Stores the entity as currentAccEntity and shows its image and level sprite in the "0item"
    /// slot, hiding the "+" and "?" placeholders that NoneMin shows. It does not redraw the centre
    /// panel; callers such as QiangHuaSelected call setMainQiangHua afterwards.
    /// </summary>
    public static void setQianghua(AccEntity _entity)
    {
        currentAccEntity = _entity;

        Transform graphMain = GameStart.qiangHua.transform.Find("0item");
        UISprite graph = FuckUtils.FetchControl<UISprite>(graphMain, "item");
        graph.enabled = true;
        graph.atlas = FuckUtils.GetAtlasByCarpartType(_entity.m_acc.partType);
        graph.spriteName = AssetDB.GetCarpartUrl(_entity.m_acc.imgAsset, _entity.m_acc.assetType);
        UISprite lvsebiaoqian = FuckUtils.FetchControl<UISprite>(graphMain, "lvsebiaoqian");

        lvsebiaoqian.enabled = true;
        lvsebiaoqian.spriteName = _entity.levelSprite;
        graphMain.Find("+").gameObject.SetActive(false);
        graphMain.Find("?").gameObject.SetActive(false);
    }

    public static void setChip(AccChip _ac)
    {
        // The chip is stored before previewQianghua runs so the preview can see it. The preview
        // draws only if an accessory is already selected.
        currentAccChip = _ac;
        previewQianghua();

        Transform graphMain = GameStart.qiangHua.transform.Find("1item");
        UISprite graph = FuckUtils.FetchControl<UISprite>(graphMain, "item");
        Chip c = ChipDB.GetChip(_ac.id);
        graph.enabled = true;
        // Chip images come from the atlas for part type 12, with the sprite named by the chip's
        // image and its level sprite resolved through ChipDB.GetSprintName.
        graph.atlas = FuckUtils.GetAtlasByCarpartType(12);
        graph.spriteName = c.image;
        UISprite lvsebiaoqian = FuckUtils.FetchControl<UISprite>(graphMain, "lvsebiaoqian");
        
        lvsebiaoqian.enabled = true;
        lvsebiaoqian.spriteName = ChipDB.GetSprintName(c.levelSprite);
        graphMain.Find("+").gameObject.SetActive(false);
        graphMain.Find("?").gameObject.SetActive(false);
    }

    /// <summary>
    /// A null name counts as "0item". "0item" clears currentAccEntity, and any other name clears
    /// currentAccChip. In both cases the named slot hides its image and level sprite and shows its
    /// "+" and "?" placeholders again.
    /// </summary>
    public static void NoneMin(string gameObjectName)
    {

        if (gameObjectName == null)
        {
            gameObjectName = "0item";
        }
        if ("0item" == gameObjectName)
        {
            currentAccEntity = null;
        }
        else
        {
            currentAccChip = null;
        }
        Transform graphMain = GameStart.qiangHua.transform.Find(gameObjectName);
        UISprite graph = FuckUtils.FetchControl<UISprite>(graphMain, "item");
        graph.enabled = false;
        UISprite lvsebiaoqian = FuckUtils.FetchControl<UISprite>(graphMain, "lvsebiaoqian");

        

        lvsebiaoqian.enabled = false;
        graphMain.Find("+").gameObject.SetActive(true);
        graphMain.Find("?").gameObject.SetActive(true);
    }

    /// <summary>
    /// Draws the left info panel "0itemright/leftinfo" for _entity with the same stat formulas as
    /// setMainQiangHua, but never shows a chip preview and ignores the static selections. It hides
    /// the "wen" overlay that NoneDetail shows.
    /// </summary>
    public static void shouDetail(AccEntity _entity)
    {

        
        
        Transform infogo = GameStart.qiangHua.transform.Find("0itemright/leftinfo");
        GameStart.qiangHua.transform.Find("0itemright/leftinfo/itembg/wen").gameObject.SetActive(false);
        
        Transform info = infogo;
        AccEntity ae = _entity;
        NGUITools.SetActive(info.gameObject, true);
        FuckUtils.FetchControl<UILabel>(info, "itemname").text = ae.m_acc.name + "-" + ae.m_acc.id;
        
        Chip realProperty = ChipDB.propertyToChip(ae.m_realacc.property);

        FuckUtils.FetchControl<UILabel>(info, "guowan").text = (realProperty.guowan + Mathf.RoundToInt(ae.m_acc.curveStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "jiasu").text = (realProperty.jiasu + Mathf.RoundToInt(ae.m_acc.acceleration * Utils.ACC_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "jisu").text = (realProperty.jisu + Mathf.RoundToInt(ae.m_acc.topSpeed * Utils.BURST_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "papo").text = (realProperty.papo + Mathf.RoundToInt(ae.m_acc.slopeStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "zhixian").text = (realProperty.zhixian + Mathf.RoundToInt(ae.m_acc.linearStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "zhongliang").text = (realProperty.zhongliang + Mathf.RoundToInt(ae.m_acc.mass * Utils.MASS_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(info, "jiedian").text = (realProperty.dianliang + (ae.m_acc.maxPower + ae.property["max"])).ToString();
        FuckUtils.FetchControl<UILabel>(info, "naimo").text = (realProperty.naijiu + ae.m_acc.maxEndure).ToString();


        FuckUtils.setKaifazhi(info, ae, false);

        UISprite item = FuckUtils.FetchControl<UISprite>(info, "itembg/itemimg");
        item.enabled = true;
        item.atlas = FuckUtils.GetAtlasByCarpartType(ae.m_acc.partType);
        item.spriteName = AssetDB.GetCarpartUrl(ae.m_acc.imgAsset, ae.m_acc.assetType);
        FuckUtils.FetchControl<UILabel>(info, "leibie").text = CarPartDB.GetPartType((int)ae.m_acc.partType);
        FuckUtils.FetchControl<UILabel>(info, "cp").text = FuckUtils.upCpColor(realProperty) + (ae.m_acc.spendCP + realProperty.cp);

        FuckUtils.FetchControl<UISprite>(info, "dengjibiaoqian").enabled = true;
        FuckUtils.FetchControl<UISprite>(info, "dengjibiaoqian").spriteName = ae.levelSprite;

        
        int cur_ind = 1;
        foreach (KeyValuePair<string, float> kvp in ae.property)
        {
            if (kvp.Key == "max")
            {
                continue;
            }
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(info, key).text = kvp.Key;
            FuckUtils.FetchControl<UILabel>(info, key + "shuzhi").text = ((int)kvp.Value).ToString();
            cur_ind++;
            if (cur_ind > 4)
            {
                break;
            }
        }

        for (; cur_ind <= 4; cur_ind++)
        {
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(info, key).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(info, key + "shuzhi").text = string.Empty;
        }
        //shuxing fankui
        UILabel[] label = new UILabel[2];
        label[0] = FuckUtils.FetchControl<UILabel>(info, "Label_left");
        label[1] = FuckUtils.FetchControl<UILabel>(info, "Label_right");


        // The colour summary is skipped if either label is null, so a panel without these labels
        // can still be drawn.
        if (label[0] != null && label[1] != null)
        {
            string[] texts = FuckUtils.upTextColor(realProperty);
            label[0].text = texts[0];
            label[1].text = texts[1];
        }
        
    }

    /// <summary>
    /// Resets both kaifa values and currentAccEntity, then fills _tf with "???" placeholders, or
    /// the left info panel if _tf is null. It shows the "wen" overlay, hides the image and level
    /// sprite, and blanks all four jiashuxing pairs. currentAccChip and the "0item" slot graphics
    /// are left as they were.
    /// </summary>
    public static void NoneDetail(Transform _tf)
    {
        currentKaifa = 0;
        currentMaxKaifa = 0;
        if (_tf == null)
        {
            _tf = GameStart.qiangHua.transform.Find("0itemright/leftinfo");
        }
        currentAccEntity = null;
        string str = "???";
        FuckUtils.FetchControl<UISprite>(_tf, "dengjibiaoqian").enabled = false;
        Transform info = _tf;
        NGUITools.SetActive(info.Find("itembg/wen").gameObject, true);
        NGUITools.SetActive(info.gameObject, true);
        FuckUtils.FetchControl<UILabel>(info, "itemname").text = str;
        FuckUtils.FetchControl<UILabel>(info, "guowan").text = str;
        FuckUtils.FetchControl<UILabel>(info, "jiasu").text = str;
        FuckUtils.FetchControl<UILabel>(info, "jisu").text = str;
        FuckUtils.FetchControl<UILabel>(info, "papo").text = str;
        FuckUtils.FetchControl<UILabel>(info, "zhixian").text = str;
        FuckUtils.FetchControl<UILabel>(info, "zhongliang").text = str;
        FuckUtils.FetchControl<UILabel>(info, "jiedian").text = str;
        FuckUtils.FetchControl<UILabel>(info, "naimo").text = str;

        // The development label is written directly here as "n/n" and does not go through
        // setKaifazhi.
        info.Find("kaifazhi").GetComponent<UILabel>().text = "n" + "/" + "n";

        UISprite item = FuckUtils.FetchControl<UISprite>(info, "itembg/itemimg");
        item.enabled = false;
        FuckUtils.FetchControl<UILabel>(info, "leibie").text = str;
        FuckUtils.FetchControl<UILabel>(info, "cp").text = "CP:" + str;

        for (int cur_ind = 1; cur_ind <= 4; cur_ind++)
        {
            string key = "jiashuxing" + cur_ind;
            FuckUtils.FetchControl<UILabel>(info, key).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(info, key + "shuzhi").text = string.Empty;
        }

        //shuxing fankui
        UILabel[] label = new UILabel[2];
        label[0] = FuckUtils.FetchControl<UILabel>(info, "Label_left");
        label[1] = FuckUtils.FetchControl<UILabel>(info, "Label_right");
      
        if (label[0] != null && label[1] != null)
        {

            // A newly constructed Chip gives upTextColor its default-valued stats for the emptied
            // summary labels.
            string[] texts = FuckUtils.upTextColor(new Chip());
            label[0].text = texts[0];
            label[1].text = texts[1];
        }
    }
}
