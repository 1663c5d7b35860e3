/*
 * Fills a fixed award table under this object. The static atype chooses the table:
 * TeamRankAwardAllTypeDB or TeamZiyuanAwardAllTypeDB. changeType must be called before the object
 * is enabled, because OnEnable reads atype. setView maps each dictionary key to a numbered grid
 * row. Each award in that key's list goes into a matching numbered currency slot or item slot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using gnet;

public class TeamRankAwardView : MonoBehaviour
{
    public enum AType
    {
        rank,
        ziyuan
    }

    /// <summary>
    /// Static, so the value set through changeType on any instance is what every later OnEnable
    /// reads.
    /// </summary>
    public static AType atype;

    public void changeType(AType _at)
    {
        atype = _at;
    }

    void OnEnable()
    {
        if (GameStart.CDMPanel != null)
        {
            switch(atype)
            {
                case AType.rank:
                    setView(TeamRankAwardAllTypeDB.getData());
                    // Row "11" of the table holds a text label filled from system property 61 or
                    // 71, depending on the type.
                    FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform, "jiangliAllType/sv/grid/11/Label").text = SystemPropertyDB.getValue(61);
                    break;
                case AType.ziyuan:
                    setView(TeamZiyuanAwardAllTypeDB.getData());
                    FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform, "jiangliAllType/sv/grid/11/Label").text = SystemPropertyDB.getValue(71);
                    break;
            }

            
        }
    }

    public void setView(Dictionary<int, List<TeamRankAwardAllType>> infos)
    {
        Transform tr = transform;
        tr.gameObject.SetActive(true);

        Transform grid = tr.GetComponentInChildren<UIGrid>().transform;

        Debug.Log("ActionAwardInfos Count : " + infos.Values.ToArray().Length);
        // Copying through a SortedDictionary does not decide which row gets which data. The loop
        // below looks rows up by key, infos[i].
        SortedDictionary<int, List<TeamRankAwardAllType>> sortedDic = new SortedDictionary<int, List<TeamRankAwardAllType>>(infos);
        infos = new Dictionary<int, List<TeamRankAwardAllType>>(sortedDic);
        foreach (KeyValuePair<int, List<TeamRankAwardAllType>> kv in infos)
        {
            Debug.Log("Key : " + kv.Key);
        }

        // Keys must run from 0 to Count-1. Key i fills the grid child named i+2: with three keys
        // 0, 1, 2, children "2", "3" and "4" are filled. A missing key throws
        // KeyNotFoundException.
        for (int i = 0; i < infos.Values.ToArray().Length; i++)
        {
            Transform child = grid.Find("" + (i + 2));

            List<TeamRankAwardAllType> data = infos[i];
            // Award k (from 1) goes into slots "huobi"+k and "item"+k, so the row needs at least
            // as many slot pairs as the list has entries.
            for (int k = 1; k <= data.Count; k++)
            {
                Transform huo = child.Find("huobi" + k);
                UISprite jinbi = huo.Find("gga").GetComponent<UISprite>();
                UILabel num = huo.Find("Label").GetComponent<UILabel>();

                Transform item = child.Find("item" + k);
                UISprite img = item.Find("itemimg").GetComponent<UISprite>();
                UISprite level = item.Find("lvda").GetComponent<UISprite>();
                UILabel name = item.Find("name").GetComponent<UILabel>();
                UILabel suiname = item.Find("suipian").GetComponent<UILabel>();

                TeamRankAwardAllType tmp = data[k - 1];
                // Types 1, 7 and 15 show the currency slot with a fixed sprite and the amount.
                // Types 2, 8 and 9 show the item slot instead. Any other type changes neither
                // slot.
                switch (tmp.awardType) 
                {
                    case 1:
                        huo.gameObject.SetActive(true);
                        item.gameObject.SetActive(false);
                        jinbi.spriteName = "金币";
                        num.text = tmp.num.ToString();

                        break;

                    case 7:
                        huo.gameObject.SetActive(true);
                        item.gameObject.SetActive(false);
                        jinbi.spriteName = "宝石";
                        num.text = tmp.num.ToString();

                        break;
                    case 15:
                        huo.gameObject.SetActive(true);
                        item.gameObject.SetActive(false);
                        jinbi.spriteName = "jjd3";
                        num.text = tmp.num.ToString();

                        break;
                    case 2:
                        huo.gameObject.SetActive(false);
                        item.gameObject.SetActive(true);
                        level.gameObject.SetActive(true);
                        suiname.gameObject.SetActive(false);
                        // Car part awards use tmp.lv for the level badge and hide the piece label.
                        CarPart cp = CarPartDB.GetModelAssetInfo(tmp.id);

                        img.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                        img.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);

                        level.spriteName = ChipDB.GetSprintName(tmp.lv);
                        name.text = cp.name;
                        break;
                    case 8:
                        huo.gameObject.SetActive(false);
                        item.gameObject.SetActive(true);
                        level.gameObject.SetActive(false);
                        suiname.gameObject.SetActive(false);
                        Chip chip = ChipDB.GetChip(tmp.id);
                        // Chips use the same atlas as car part type 12 and hide the level badge.
                        img.atlas = FuckUtils.GetAtlasByCarpartType(12);
                        img.spriteName = chip.image;
                        name.text = chip.name;
                        break;
                    case 9:
                        huo.gameObject.SetActive(false);
                        item.gameObject.SetActive(true);
                        level.gameObject.SetActive(true);
                        suiname.gameObject.SetActive(true);
                        Pieces piece = PiecesDB.GetPieces(tmp.id);
                        // A piece is traced to its blueprint. Blueprint type 4 takes its atlas
                        // from the sprite "showItem/pic" in BlueprintPanel, and type 2 from the
                        // car part's type. For any other blueprint type, the icon keeps its
                        // previous atlas and sprite.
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

                        // The badge uses the blueprint's level. The name shows the blueprint name
                        // followed by the piece name in parentheses.
                        level.spriteName = ChipDB.GetSprintName(bp.level);
                        name.text = bp.name +" ("+piece.name+")";
                        suiname.text = piece.name;

                        break;
                }
            }
        }
            
    }
}
