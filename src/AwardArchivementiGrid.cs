/*
 * Rebuilds a list of achievement rows each time this object is enabled, and does nothing while
 * GameStart.chengjiuPanel is null. It first destroys all existing children. It then adds one
 * AAItemPrefab child per id from AwardArchivementDB.IdOrderBy, in that order, and fills each row's
 * sprite, level, description and progress from the achievement and progress maps. showAward then
 * fills the row's reward area according to the award type.
 */
using System.Collections.Generic;
using UnityEngine;

public class AwardArchivementiGrid : MonoBehaviour {
    public GameObject AAItemPrefab;
    public UIGrid grid;

    void OnEnable() {
        // Without the panel nothing is cleared or built, so any rows already present stay as they
        // are.
        if (GameStart.chengjiuPanel == null)
        {
            return;
        }
        //创建item
        clearChild();

        // This order decides the row order, because rows are appended as children one after
        // another.
        int[] AAIds = AwardArchivementDB.IdOrderBy();
        int count = 0;
        foreach(int itemId in AAIds)
        {
            GameObject item = NGUITools.AddChild(this.gameObject, AAItemPrefab);
            // The achievement map holds every id from IdOrderBy; an id without progress counts as
            // 0, as IdOrderBy counts it.
            Dictionary<int, AwardArchivement> AAMAP = AwardArchivementDB.GetAAMap(false);
            Dictionary<int,int> currentA = AwardArchivementDB.GetAaDataMap(null);
            // Rows are named by position, so the first is "0" and the third is "2", not by
            // achievement id.
            item.name = "" + count;
            FuckUtils.FetchControl<UISprite>(item, "chenghao/bg").spriteName = AAMAP[itemId].APic;
            FuckUtils.FetchControl<UILabel>(item, "Label").text = AAMAP[itemId].ALevel +"";
            FuckUtils.FetchControl<UILabel>(item, "chenghao/info").text = AAMAP[itemId].ALevel + "";
            FuckUtils.FetchControl<UILabel>(item, "chenghao/p/tishi").text = AAMAP[itemId].text;
            // Shows progress against the target, for example 3 done of ACount 10 gives "3/10". An
            // id with no progress entry shows "0/10".
            FuckUtils.FetchControl<UILabel>(item, "chenghao/p/num").text = (currentA.ContainsKey(itemId) ? currentA[itemId] : 0) + "/" + AAMAP[itemId].ACount;
            showAward(item.transform, AAMAP[itemId]);
            count++;

        }
    }

    private void showAward(Transform itemGO, AwardArchivement aa)
    {
        UISprite select = itemGO.Find("jiangli/itemimg").GetComponent<UISprite>();
        CarPart item = null;
        GameObject name = itemGO.Find("jiangli/suipian").gameObject;
        // The fragment name label is hidden first, so only award type 9 shows it again.
        NGUITools.SetActive(name, false);
        // An award type not listed here leaves the prefab's sprite and labels unchanged.
        switch (aa.awardType)
        {
            case 1://金币
                select.atlas = GameStart.instance.atalas_4wdngui;
                select.spriteName = "金币";
                // Coins write their amount to the "name" label, while the other types use the
                // "number" label.
                itemGO.Find("jiangli/name").GetComponent<UILabel>().text = aa.awardCound + "";
                itemGO.Find("jiangli/lvda").GetComponent<UISprite>().spriteName = "";
                break;
            case 7://宝石
                select.atlas = GameStart.instance.atalas_4wdngui;
                select.spriteName = "宝石";
                itemGO.Find("jiangli/number").GetComponent<UILabel>().text = aa.awardCound + "";
                itemGO.Find("jiangli/lvda").GetComponent<UISprite>().spriteName = "";
                break;
            case 2://零件
                item = CarPartDB.GetPart(aa.awardId);
                select.atlas = FuckUtils.GetAtlasByCarpartType(item.partType);
                string icon = AssetDB.GetCarpartUrl(item.imgAsset, item.assetType);
                select.spriteName = icon;
                string cc = string.Empty;
                // ALevel 1 to 4 picks a frame sprite. Any other level leaves cc empty, which
                // clears the frame.
                switch(aa.ALevel)
                {
                    case 1:
                        cc = "lv da";
                        break;
                    case 2:
                        cc = "lan da";
                        break;
                    case 3:
                        cc = "zi da";
                        break;
                    case 4:
                        cc = "huangtiao";
                        break;
                }
                itemGO.Find("jiangli/lvda").GetComponent<UISprite>().spriteName = cc;
                itemGO.Find("jiangli/number").GetComponent<UILabel>().text = item.name;
                break;
            case 9://碎片
                Pieces p = PiecesDB.GetPieces(aa.awardId);
                // The fragment is resolved to its blueprint through BlueprintPiecesDB. bpType 4
                // shows a vehicle image, bpType 2 shows a car part, and other types keep the
                // prefab icon.
                Blueprint bp = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(p.id).BlueprintId);
                if (bp.bpType == 4)
                {
                    StoreVehicle car = StoreVehicleDB.GetVehicle(bp.itemId);
                    // The atlas is copied from the "pic" sprite in GameStart.BlueprintPanel, so
                    // that panel must exist here.
                    select.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("jiangli/showItem"), "pic").atlas;
                    select.spriteName = car.imgasset;
                }
                else if (bp.bpType == 2)
                {
                    item = CarPartDB.GetPart(bp.itemId);
                    select.atlas = FuckUtils.GetAtlasByCarpartType(item.partType);
                    select.spriteName = AssetDB.GetCarpartUrl(item.imgAsset, item.assetType);
                }
                itemGO.Find("jiangli/number").GetComponent<UILabel>().text = bp.name + " x" + aa.awardCound;
                itemGO.Find("jiangli/lvda").GetComponent<UISprite>().spriteName = ChipDB.GetSprintName(bp.level);
                NGUITools.SetActive(name, true);
                name.GetComponent<UILabel>().text = p.name;
                break;
            case 8://芯片
                Chip c = ChipDB.GetChip(aa.awardId);
                itemGO.Find("jiangli/number").GetComponent<UILabel>().text = c.name + " x" + aa.awardCound;
                select.atlas = FuckUtils.GetAtlasByCarpartType((int)CarPartType.CHIP);
                select.spriteName = c.image;
                itemGO.Find("jiangli/lvda").GetComponent<UISprite>().spriteName = "";
                break;
        }
    }

    private void clearChild()
    {
        // Each child is detached before Destroy because Destroy takes effect only at the end of
        // the frame. Without detaching, childCount would never drop and the loop would not end.
        while(transform.childCount > 0)
        {
            Transform child = transform.GetChild(0);
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
    }


}
