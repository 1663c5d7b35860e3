/*
 * Renders one piece entry in the Duihuan menu and broadcasts it when clicked. Show resolves the
 * piece through PiecesDB, then its blueprint through BlueprintPiecesDB and BlueprintDB, and fills
 * the name, count, type and quality widgets. OnClick later sends that same stored piece through
 * Messenger to DuihuanModule, which passes it to both detail views.
 */
using UnityEngine;

/// <summary>
/// 兑换页面碎片类Item
/// </summary>
public class DuihuanMenuItem : MonoBehaviour
{
    public UILabel labName;             //碎片对应物件的名字
    public UILabel labNum;              //碎片数量
    public UISprite qualityBiaoqian;    //品质
    public UILabel labSuipianType;      //碎片类型名字
    public UIToggle toggle;             //选中的toggle

    /// <summary>
    /// Set by Show. Until Show runs it stays null, and a click then makes DuihuanModule hand null
    /// to both views, which hides all their slots.
    /// </summary>
    private Pieces pieces;              

    private Vector2 _size = new Vector2(220, 60);
    public Vector2 Size
    {
        get { return _size; }
    }
    public int Index
    {
        get;
        private set;
    }
    /// <summary>
    /// 响应按钮点击
    /// </summary>
    public void OnClick()
    {
        toggle.optionCanBeNone = true;
        toggle.value = true;
        Messenger.DispatchEvent(DuihuanModule.DUIHUANMODULE_CLICKPIECES, pieces);
    }

    public void Dispose()
    {
        Destroy(gameObject);
    }

    public void SetIndex(int index)
    {
        Index = index;
    }

    /// <summary>
    ///  展示碎片类
    /// </summary>
    public void Show(int designId, int num)
    {
        pieces = PiecesDB.GetPieces(designId);
        Blueprint blueprint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
        if (null == blueprint)
        {
            Debug.LogError("!!!设计图碎片关联数据有异常 碎片id:" + pieces.id);
            return;
        }
        // Stays empty when bpType is neither CAR nor CARPART, so the name label shows blank text.
        string name = string.Empty;
        if (blueprint.bpType == (int)BlueprintType.CAR)
        {
            var _item = StoreVehicleDB.GetVehicle(blueprint.itemId);
            name = _item.name;
        }
        else if (blueprint.bpType == (int)BlueprintType.CARPART)
        {
            var _item = CarPartDB.GetPart(blueprint.itemId);
            name = _item.name;
        }

        labName.text = name;
        labName.gameObject.SetActive(true);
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

        var level = pieces.level;
        // A level of 0 hides the quality badge and a positive level picks its sprite from ChipDB.
        // A negative level leaves the badge as it was.
        if (level == 0)
        {
            qualityBiaoqian.gameObject.SetActive(false);
        }
        else if (level > 0)
        {
            qualityBiaoqian.spriteName = ChipDB.GetSprintName(level);
            qualityBiaoqian.gameObject.SetActive(true);
        }
    }
}
