/*
 * Fills the three reward slots of a panel each time it is enabled. initUI first clears each slot's
 * grade tag and hides its fragment label. SetAwardUI then reads one award string per slot from
 * system properties 34 to 36, and SetAward draws each one. For parts, chips and fragments,
 * SetAward also writes the item onto the slot's ShouChongItemClick, which reads those fields later
 * to open the detail card.
 */
using UnityEngine;

public class ShouChongView : MonoBehaviour
{

    public UISprite award1 = null;
    public UISprite award2 = null;
    public UISprite award3 = null;

    /// <summary>
    /// Atlas for the money, gem, Ap and Sp icons.
    /// </summary>
    public UIAtlas NGUIatlas = null;
    /// <summary>
    /// Atlas for vehicle awards, whose payload is itself the sprite name.
    /// </summary>
    public UIAtlas CarsAtlas = null;

    void OnEnable()
    {
        initUI();
        SetAwardUI();
    }

    //初始化ui界面
    private void initUI()
    {
        // The reset runs before SetAward so that a grade tag or fragment label from the previous
        // fill does not stay on a slot that now holds another award type.
        FuckUtils.FetchControl<UISprite>(award1.gameObject, "lvda").spriteName = string.Empty;
        FuckUtils.FetchControl<UISprite>(award2.gameObject, "lvda").spriteName = string.Empty;
        FuckUtils.FetchControl<UISprite>(award3.gameObject, "lvda").spriteName = string.Empty;

        FuckUtils.FetchControl<UILabel>(award1.gameObject, "suipian").gameObject.SetActive(false);
        FuckUtils.FetchControl<UILabel>(award2.gameObject, "suipian").gameObject.SetActive(false);
        FuckUtils.FetchControl<UILabel>(award3.gameObject, "suipian").gameObject.SetActive(false);
    }

    //从静态数据中读取出奖励信息  并显示到界面
    private void SetAwardUI()
    {
        string award1str = SystemPropertyDB.getValue(34);
        string award2str = SystemPropertyDB.getValue(35);
        string award3str = SystemPropertyDB.getValue(36);

        SetAward(award1, award1str);
        SetAward(award2, award2str);
        SetAward(award3, award3str);
    }

    private void SetAward(UISprite award ,string awd)
    {
        // The exact string "0" means the slot has no award and hides it.
        if (awd == "0")
        {
            award.gameObject.SetActive(false);
        }
        else
        {
            // The format is "<type>:<payload>", where type is the integer value of AwardType. A
            // string with no colon throws at award1[1], and a non-numeric type throws in
            // int.Parse.
            string[] award1 = awd.Split(':');

            string type = award1[0];
            string id = award1[1];
            // Award types not listed below leave the slot as it was after initUI.
            switch ((AwardType)(int.Parse(type)))
            {
                // Money, gem, Ap and Sp show the payload as the amount and take their icon name
                // from ServerCodeDB.
                case AwardType.Award_Money:
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = id;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = NGUIatlas;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.MONEY);
                    break;
                case AwardType.Award_Gem:
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = id;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = NGUIatlas;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = ServerCodeDB.GetCodeInfo(THIRD_STUFF.GEM);
                    break;
                case AwardType.Award_Ap:
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = id;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = NGUIatlas;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = ServerCodeDB.GetCodeInfo((int)AwardType.Award_Ap);
                    break;
                case AwardType.Award_Sp:
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = id;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = NGUIatlas;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = ServerCodeDB.GetCodeInfo((int)AwardType.Award_Sp);
                    break;

                //奖品                                                                                                      
                case AwardType.Award_Acc:
                    // The part payload is "<partId>|<level>"; for example, a level of 2 selects
                    // the "lan da" tag.
                    string[] accinfo = id.Split('|');
                    string accid = accinfo[0];
                    int acclevel = int.Parse(accinfo[1]);
                    CarPart acc = CarPartDB.GetPart(int.Parse(accid));
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = string.Empty;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = FuckUtils.GetAtlasByCarpartType(acc.partType);
                    string accspname = AssetDB.GetCarpartUrl(acc.imgAsset, acc.assetType);
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = accspname;

                    string color = string.Empty;

                    switch (acclevel)
                    {
                        //(Green)1.	倔强青铜·配件
                        //(Blue)2.	不屈白银·配件
                        //(Purple)3.	荣耀黄金·配件
                        //(Orange)4.	华贵铂金·配件
                        case 1:
                            color = "lv da";
                            break;
                        case 2:
                            color = "lan da";
                            break;
                        case 3:
                            color = "zi da";
                            break;
                        case 4:
                            color = "huangtiao";
                            break;
                        default:
                            break;
                    }
                    // The tag, together with the id and level stored on the click handler, lets
                    // ShouChongItemClick show the part card with the same grade.
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "lvda").spriteName = color;
                    award.GetComponent<ShouChongItemClick>().accid = acc.id;
                    award.GetComponent<ShouChongItemClick>().level = acclevel;
                    break;

                //芯片
                case AwardType.Award_Chip:
                    // The chip payload is a chip id; the chip object itself is stored on the click
                    // handler.
                    Chip chip = ChipDB.GetChip(int.Parse(id));
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = string.Empty;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = FuckUtils.GetAtlasByCarpartType(12);
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = chip.image;
                    award.GetComponent<ShouChongItemClick>().chip = chip;
                    break;

                //图纸
                case AwardType.Award_Design:
                    // The fragment payload is a piece id, resolved through BlueprintPiecesDB to
                    // the blueprint whose vehicle or part image is shown.
                    Pieces pieces = PiecesDB.GetPieces(int.Parse(id));
                    BlueprintPieces bpp = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
                    Blueprint bp = BlueprintDB.GetBlueprint(bpp.BlueprintId);
                     // This is the label initUI hid, and this branch is the only one that shows it
                     // again.
                     FuckUtils.FetchControl<UILabel>(award.gameObject, "suipian").gameObject.SetActive(true);
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = string.Empty;
                    if (bp.bpType == (int)CarBlueprintType.BT_CAR)
                    {
                        StoreVehicle st = StoreVehicleDB.GetVehicle(bp.itemId);
                        FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                        FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = st.imgasset;
                    }
                    else if (bp.bpType == (int)CarBlueprintType.BT_CARPART)
                    {
                        CarPart part = CarPartDB.GetPart(bp.itemId);
                        FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                        FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                    }

                    FuckUtils.FetchControl<UILabel>(award.gameObject, "suipian").text = pieces.name;
                    award.GetComponent<ShouChongItemClick>().pieces = pieces;
                    break;

                //战车
                case AwardType.Award_Vehicle:
                    // The vehicle payload is used directly as a sprite name in CarsAtlas, and no
                    // click data is set for vehicles.
                    FuckUtils.FetchControl<UILabel>(award.gameObject, "number").text = string.Empty;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").atlas = CarsAtlas;
                    FuckUtils.FetchControl<UISprite>(award.gameObject, "itemimg").spriteName = id;
                    break;
            }
        }
    }
}
