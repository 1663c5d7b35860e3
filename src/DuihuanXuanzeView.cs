/*
 * Builds the selection list for a swap: DuihuanXuanzeView fills eight DuihuanXuanzeItem slots with
 * the pieces of the origin piece's blueprint and later reports which target is checked. Each item
 * draws its icon, type name and quality badge. An item shows a lock unless the user owns at least
 * 5 of the origin piece and the slot holds a different piece. Show must run before GetDuihuanInfo
 * so that orginId and the toggles match the displayed set. Passing null hides and unchecks every
 * slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class DuihuanXuanzeItem : MonoBehaviour
{
    public UILabel labSuipianType;
    public UISprite icon;
    public UISprite qualityBiaoqian;
    public UIToggle toggle;
    public GameObject lockGO;
    public int PieceId
    {
        get;
        private set;
    }

    /// <summary>
    /// Reports false when no toggle is assigned, so such slots never count as selected.
    /// </summary>
    public bool Checked
    {
        get
        {
            bool back = false;
            if(toggle != null)
            {
                back = toggle.value;
            }
            return back;
        }
    }

    public void Show(int designId, int num, int duihuanDesignId)
    {
        int sourceCount = 0;
        PieceId = designId;
        Singleton<GameUser>.Instance.m_item.designs.TryGetValue(duihuanDesignId, out sourceCount);
        // For example, holding 4 of the origin piece locks every slot. Holding 5 unlocks all slots
        // except the one showing the origin piece itself.
        lockGO.SetActive(sourceCount < 5 || designId == duihuanDesignId);

        Pieces pieces = PiecesDB.GetPieces(designId);
        Blueprint bludPrint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
        // Every redraw starts unchecked, so a previous selection does not carry over to a new
        // piece set.
        ResetToggle();
        if ((int)BlueprintType.CAR == bludPrint.bpType)
        {
            var _item = StoreVehicleDB.GetVehicle(bludPrint.itemId);
            // Vehicle icons borrow the atlas of the "pic" sprite under BlueprintPanel's "showItem"
            // child, while part icons take an atlas chosen by part type.
            icon.atlas = GameStart.BlueprintPanel.transform.Find("showItem").FetchControl<UISprite>("pic").atlas;
            icon.spriteName = _item.imgasset;
        }
        else if ((int)BlueprintType.CARPART == bludPrint.bpType)
        {
            var _item = CarPartDB.GetPart(bludPrint.itemId);
            icon.atlas = FuckUtils.GetAtlasByCarpartType(_item.partType);
            icon.spriteName = AssetDB.GetCarpartUrl(_item.imgAsset, _item.assetType);
        }

        labSuipianType.text = pieces.name;
        labSuipianType.gameObject.SetActive(true);

        int level = pieces.level;
        if (0 == level)
        {
            qualityBiaoqian.gameObject.SetActive(false);
        }
        else if (level > 0)
        {
            qualityBiaoqian.spriteName = ChipDB.GetSprintName(level);
            qualityBiaoqian.gameObject.SetActive(true);
        }
        // Reactivates slots hidden by an earlier Hide.
        gameObject.SetActive(true);
    }

    public void ResetToggle()
    {
        if(toggle != null)
        {
            toggle.optionCanBeNone = true;
            toggle.value = false;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

public class DuihuanXuanzeView : MonoBehaviour
{
    private List<DuihuanXuanzeItem> listItem = new List<DuihuanXuanzeItem>();
    /// <summary>
    /// Id of the piece last passed to Show. A null input leaves it unchanged.
    /// </summary>
    private int orginId;
    private void Awake()
    {
        // Unlike DuihuanPiecesView, these slots are children named "0" to "7".
        for (int i = 0; i < 8; i++)
        {
            listItem.Add(transform.FindChild(i.ToString()).GetComponent<DuihuanXuanzeItem>());
        }
    }

    public void Show(Pieces pieces)
    {
        if (pieces != null)
        {
            Blueprint bludPrint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
            orginId = pieces.id;
            if (null != bludPrint)
            {
                Dictionary<int, List<BlueprintPieces>> allBp = BlueprintPiecesDB.GetBlueprintPieces(false);
                if (allBp.ContainsKey(bludPrint.id))
                {
                    List<BlueprintPieces> list = allBp[bludPrint.id];
                    for (int i = 0; i < 8; i++)
                    {
                        if (i >= list.Count)
                        {
                            listItem[i].Hide();
                            // Hidden slots are unchecked as well, because GetDuihuanInfo scans
                            // every slot, visible or not.
                            listItem[i].ResetToggle();
                        }
                        else
                        {
                            BlueprintPieces bp = list[i];
                            int pieceCount = 0;
                            Singleton<GameUser>.Instance.m_item.designs.TryGetValue(bp.PiecesId, out pieceCount);
                            listItem[i].Show(bp.PiecesId, pieceCount, orginId);
                        }
                    }
                }
                else
                {
                    Debug.LogError("设计图不存在:" + bludPrint.id);
                }
            }
        }
        else
        {
            listItem.ForEach(item =>
            {
                item.Hide();
                item.ResetToggle();
            });
            
        }
    }

    //返回 x : origin的ID   y : duihuanziji ID
    public Vector2 GetDuihuanInfo()
    {
        int returnId = 0;
        Vector2 info = new Vector2(orginId, returnId);
        // The first checked slot in order wins, and if none is checked y stays 0. For example,
        // orginId 101 with slot 3 checked on PieceId 205 returns (101, 205).
        for (int i = 0; i < listItem.Count;i++)
        {
            if (listItem[i].Checked)
            {
                returnId = listItem[i].PieceId;
                break;
            }
        }
        info.y = returnId;
        return info;
    }
}
