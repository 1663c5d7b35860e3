/*
 * Displays one piece in a DuihuanPiecesView slot. It resolves the piece and its blueprint, sets
 * the icon from a vehicle or car part, and fills the count, type name and quality badge before
 * activating itself.
 */
using UnityEngine;

public class SuipianShowItem : MonoBehaviour
{
    public UILabel labSuipianType;
    public UISprite icon;
    public UILabel labNum;
    public UISprite qualityBiaoqian;

    public void Show(int designId, int num)
    {
        Pieces pieces = PiecesDB.GetPieces(designId);
        Blueprint bludPrint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
        // The icon atlas and sprite change only for CAR or CARPART blueprints; other types keep
        // the previous icon.
        if ((int)BlueprintType.CAR == bludPrint.bpType)
        {
            var _item = StoreVehicleDB.GetVehicle(bludPrint.itemId);
            icon.atlas = GameStart.BlueprintPanel.transform.Find("showItem").FetchControl<UISprite>("pic").atlas;
            icon.spriteName = _item.imgasset;
        }
        else if ((int)BlueprintType.CARPART == bludPrint.bpType)
        {
            var _item = CarPartDB.GetPart(bludPrint.itemId);
            icon.atlas = FuckUtils.GetAtlasByCarpartType(_item.partType);
            icon.spriteName = AssetDB.GetCarpartUrl(_item.imgAsset, _item.assetType);
        }
        
        // A count of 0, as for an unowned piece, hides the number label.
        if (num == 0)
        {
            //no show num
            labNum.gameObject.SetActive(false);
        }
        else
        {
            labNum.text = num.ToString();
            labNum.gameObject.SetActive(true);
        }

        labSuipianType.text = pieces.name;
        labSuipianType.gameObject.SetActive(true);

        int level = pieces.level;
        // Level 0 hides the badge, a positive level sets its sprite from ChipDB, and a negative
        // level leaves it unchanged.
        if (0 == level)
        {
            qualityBiaoqian.gameObject.SetActive(false);
        }
        else if (level > 0)
        {
            qualityBiaoqian.spriteName = ChipDB.GetSprintName(level);
            qualityBiaoqian.gameObject.SetActive(true);
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
