/*
 * Applies a completed AP store purchase on the client. saveApStore takes the server's
 * ReturnBuyApStore, deducts the catalog AP price from the user, then branches on item_type.
 * Accessories (2) join the user's vehicle accessories, and vehicles (4) are installed with their
 * default parts. Chips (0x10) and blueprint pieces (0x11) open a result panel in the shop, hide
 * the item list and add one of the item to the user. The result panels are looked up once and kept
 * in static fields shared by every instance.
 */
using gnet;
using UnityEngine;

public class ApStoreBuySuccess : MonoBehaviour
{
    /// <summary>
    /// Chip result panel under the shop panel, found on the first chip purchase and reused after
    /// that.
    /// </summary>
    private static Transform EggTweenTr = null;
    /// <summary>
    /// Blueprint-piece result panel, found on the first piece purchase and reused in the same way.
    /// </summary>
    private static Transform designsEggTweenTr;

    public static void saveApStore(ReturnBuyApStore rba)
    {
        // Item types other than 0x10 and 0x11 show the error text for server code 0x6f before the
        // switch.
        if (rba.item_type != 0x10 && rba.item_type != 0x11)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(0x6f));
        }
        ApStore apStoreById = ApStoreDB.getApStoreById(rba.id);
        // The price comes from the local catalog entry for rba.id, not from the reply. It is taken
        // for every item type because it runs before the switch.
        Singleton<GameUser>.Instance.FlushAp(-apStoreById.mApStoreItem.apPrice);
        switch (rba.item_type)
        {
            case 2:
                {
                    // Accessory: the part's catalog max power and endurance go into property slots
                    // 1 and 2 only when above zero, so a zero keeps the value from the reply.
                    Acc accsingle = rba.acc;
                    CarPart part = CarPartDB.GetPart(accsingle.id);
                    if (part.maxPower > 0f)
                    {
                        accsingle.property[1] = part.maxPower;
                    }
                    if (part.maxEndure > 0f)
                    {
                        accsingle.property[2] = part.maxEndure;
                    }
                    // MaxAid supplies the key for the new accessory. The same number joined as
                    // text with the user's m_br.id, e.g. 12 and 345 giving "12345", is marked in
                    // PlayerPrefs with 1.
                    int num = Singleton<GameUser>.Instance.MaxAid();
                    PlayerPrefs.SetInt(((num).ToString() + Singleton<GameUser>.Instance.m_br.id.ToString()), 1);
                    // Dictionary.Add throws if the key from MaxAid is already in accs. After the
                    // add, accslot entry 0 drops by one and the part list at index 0 is refreshed.
                    Singleton<GameUser>.Instance.m_vehicles.accs.Add(num, accsingle);
                    System.Collections.Generic.Dictionary<int, short> accslot = Singleton<GameUser>.Instance.m_vehicles.accslot;
                    accslot[0]--;
                    FuckUtils.UpdateCarPartScroll(0);
                    return;
                }
            case 4:
                {
                    // Vehicle: an unknown catalog itemId shows code 0x4e21 and stops before
                    // anything is installed.
                    Car car = CarDB.GetCar(apStoreById.mApStoreItem.itemId);
                    if (car == null)
                    {
                        MainStart.ShowError(ServerCodeDB.GetCodeInfo(0x4e21));
                        return;
                    }
                    try
                    {
                        // defParts is a '|'-separated list, e.g. "101|205" gives "101" and "205",
                        // passed to InstallVehicle as default parts. Any exception is shown as its
                        // message instead of propagating.
                        string[] defclothes = car.defParts.Split(new char[] { '|' });
                        Singleton<GameUser>.Instance.InstallVehicle(apStoreById.mApStoreItem.itemId, defclothes);
                    }
                    catch (System.Exception e)
                    {
                        MainStart.ShowError(e.Message);
                    }
                    return;
                }
            case 0x10:
                {
                    // Chip: the panel is filled for rba.item_id, while the price above came from
                    // the entry for rba.id.
                    Chip chip = ChipDB.GetChip(rba.item_id);
                    Debug.Log("!!! chip = " + chip + " id = " + chip.id);
                    string sprName = "gaoji";
                    if (EggTweenTr == null)
                    {
                        EggTweenTr = GameStart.shangchengPanel.transform.Find("apshangdian/gaoji");
                    }
                    // Showing the result panel and hiding the "sv" list swaps the store list for
                    // the result view. The tween, if present, plays forward.
                    EggTweenTr.gameObject.SetActive(true);
                    GameStart.shangchengPanel.transform.Find("apshangdian/sv").gameObject.SetActive(false);
                    UIPlayTween componentInChildren = EggTweenTr.GetComponent<UIPlayTween>();
                    if (componentInChildren != null)
                    {
                        componentInChildren.Play(true);
                    }
                    Transform tempDelegate = EggTweenTr.Find("right");
                    // Each stat becomes text by adding string.Empty.
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "itemname").text = chip.name + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "guowan").text = chip.guowan + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "jiasu").text = chip.jiasu + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "jisu").text = chip.jisu + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "papo").text = chip.papo + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "zhixian").text = chip.zhixian + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "zhongliang").text = chip.zhongliang + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "jiedian").text = chip.dianliang + string.Empty;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "naimo").text = chip.naijiu + string.Empty;
                    UISprite sprite = FuckUtils.FetchControl<UISprite>(tempDelegate, "itembg/itemimg");
                    // Chip icons use the atlas for car part type 12.
                    sprite.atlas = FuckUtils.GetAtlasByCarpartType(12);
                    sprite.spriteName = chip.image;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "leibie").text = NoteDB.GetNote(5).text;
                    FuckUtils.FetchControl<UILabel>(tempDelegate, "cp").text = "CP:" + chip.cp;
                    FuckUtils.FetchControl<UISprite>(tempDelegate, "dengjibiaoqian").spriteName = ChipDB.GetSprintName(chip.levelSprite);
                    // Labels jiashuxing1 to jiashuxing4 and their "shuzhi" value labels are
                    // blanked, so nothing from an earlier display stays on them.
                    for (int j = 1; j <= 4; j++)
                    {
                        sprName = "jiashuxing" + j;
                        
                        FuckUtils.FetchControl<UILabel>(tempDelegate, sprName).text = string.Empty;
                        FuckUtils.FetchControl<UILabel>(tempDelegate, sprName + "shuzhi").text = string.Empty;
                    }
                    // The chip joins the user's holdings with count 1 only after the panel is
                    // filled.
                    Singleton<GameUser>.Instance.FlushChip(chip.id, 1);
                    return;
                }
            case 0x11:
                {
                    // Piece, then its blueprint-piece record, then the blueprint. The blueprint's
                    // name, type and itemId drive the rest of the panel.
                    Pieces pieces = PiecesDB.GetPieces(rba.item_id);
                    BlueprintPieces bluePrintPiecesById = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
                    Blueprint bluePrintById = BlueprintDB.GetBlueprint(bluePrintPiecesById.BlueprintId);
                    if (designsEggTweenTr == null)
                    {
                        designsEggTweenTr = GameStart.shangchengPanel.transform.Find("apshangdian/suipianniudan");
                    }
                    designsEggTweenTr.gameObject.SetActive(true);
                    GameStart.shangchengPanel.transform.Find("apshangdian/sv").gameObject.SetActive(false);
                    UIPlayTween tweenPlay = designsEggTweenTr.GetComponent<UIPlayTween>();
                    if (tweenPlay != null)
                    {
                        tweenPlay.Play(true);
                    }
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/itemname").text = bluePrintById.name;
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipian").text = pieces.name;

                    FuckUtils.FetchControl<UISprite>(designsEggTweenTr, "right/dengjibiaoqian").spriteName = ChipDB.GetSprintName(pieces.level);
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipianname").text = bluePrintById.name + "(" + pieces.name + ")";
                    string leibieStr = null;
                    UISprite czsprite = FuckUtils.FetchControl<UISprite>(designsEggTweenTr, "right/itembg/itemimg");
                    // Only blueprint types 4 and 2 set an icon and category. Any other type keeps
                    // the sprite's previous image and sets the category label to null.
                    if(bluePrintById.bpType == 4) //车
                    {
                        StoreVehicle sv = StoreVehicleDB.GetVehicle(bluePrintById.itemId);
                        // Vehicle icons reuse the atlas of the showItem/pic sprite on the
                        // blueprint panel.
                        czsprite.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                        czsprite.spriteName = sv.imgasset;
                        leibieStr = NoteDB.GetNote(6).text;
                    } else if(bluePrintById.bpType == 2) //配件
                    {
                        CarPart part = CarPartDB.GetPart(bluePrintById.itemId);
                        czsprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                        czsprite.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                        leibieStr = CarPartDB.GetPartType(part.partType);
                    }
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/suipian").text = pieces.name;
                    FuckUtils.FetchControl<UILabel>(designsEggTweenTr, "right/leibie").text = leibieStr;

                    // Adds one of the purchased piece, keyed by rba.item_id.
                    Singleton<GameUser>.Instance.FlushDesigns(rba.item_id, 1);
                    return;
                }
        }
    }
}
