/*
 * Click handler for one reward slot. It opens the infoPanel found two levels up and fills one
 * detail card for whatever the slot holds. ShouChongView sets accid and level, chip, or pieces on
 * this component. OnClick checks them in that order, so a nonzero accid wins over a chip, and a
 * chip wins over pieces. The chosen card is activated, its UIPlayTween is played forward if
 * present, and the matching Show method fills it.
 */
using UnityEngine;

public class ShouChongItemClick : MonoBehaviour
{

    /// <summary>
    /// Part id; 0 means the slot holds no part, and OnClick moves on to chip and pieces.
    /// </summary>
    public int accid;

    /// <summary>
    /// Part grade: 1 to 4 selects the grade tag sprite, and 0 leaves the tag blank and empties the
    /// extra attribute rows.
    /// </summary>
    public int level;

    public Chip chip;

    public Pieces pieces;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // If infoPanel is not found, the click does nothing; if no item field is set, the panel
        // opens with no card shown.
        UIPanel infoPanel = FuckUtils.FetchControl<UIPanel>(transform.parent.parent, "infoPanel");
        if (infoPanel != null)
        {
            infoPanel.gameObject.SetActive(true);
            if (accid != 0)
            {
                UISprite sprite = FuckUtils.FetchControl<UISprite>(infoPanel.transform, "peijianinfo");
                sprite.gameObject.SetActive(true);
                UIPlayTween tween = sprite.gameObject.GetComponent<UIPlayTween>();
                if (tween != null)
                {
                    tween.Play(true);
                }
                showAccInfo(sprite);
            }
            else if (chip != null)
            {
                UISprite sprite = FuckUtils.FetchControl<UISprite>(infoPanel.transform, "xinpianinfo");
                sprite.gameObject.SetActive(true);
                UIPlayTween tween = sprite.gameObject.GetComponent<UIPlayTween>();
                if (tween != null)
                {
                    tween.Play(true);
                }
                ShowChipInfo(sprite);
            }
            else if (pieces != null)
            {
                UISprite sprite = FuckUtils.FetchControl<UISprite>(infoPanel.transform, "shejituinfo");
                sprite.gameObject.SetActive(true);
                UIPlayTween tween = sprite.gameObject.GetComponent<UIPlayTween>();
                if (tween != null)
                {
                    tween.Play(true);
                }
                ShowPieceInfo(sprite);
            }
        }
    }

    private void showAccInfo(UISprite sprite)
    {
        // Part data is fetched by accid; the image atlas depends on the part type and the sprite
        // name on its asset fields.
        CarPart part = CarPartDB.GetModelAssetInfo(accid);

        UISprite itemSprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
        itemSprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
        itemSprite.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);

        string color = string.Empty;

        // Maps grade to tag sprite; for example, level 3 gives "zi da". Values outside 1 to 4
        // leave the tag empty.
        switch (level)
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

        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = part.name + "-" + part.id;
        // Each stat is multiplied by its Utils ratio and rounded to the nearest integer, so a
        // scaled value of 12.6 shows as 13. Endurance, power and CP are shown unscaled.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = Mathf.RoundToInt((part.curveStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = Mathf.RoundToInt((part.acceleration * Utils.ACC_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = Mathf.RoundToInt((part.topSpeed * Utils.BURST_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = Mathf.RoundToInt((part.slopeStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = Mathf.RoundToInt((part.linearStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = Mathf.RoundToInt((part.mass * Utils.MASS_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = part.maxEndure.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = CarPartDB.GetPartType(part.partType);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + part.spendCP.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = part.maxPower.ToString();
        UISprite dengjisprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "dengjibiaoqian");
        dengjisprite.spriteName = color;
        // For level 0 the four extra attribute rows are blank. For any other level, their names
        // show "????" and their values stay empty.
        if (level == 0)
        {
            for (int i = 1; i <= 4; i++)
            {
                string label = "jiashuxing" + i.ToString();
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, label).text = string.Empty;
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, label + "shuzhi").text = string.Empty;
            }
        }
        else
        {
            for (int i = 1; i <= 4; i++)
            {
                string label = "jiashuxing" + i.ToString();
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, label).text = "????";
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, label + "shuzhi").text = string.Empty;
            }
        }
    }

    private void ShowChipInfo(UISprite sprite)
    {
        UISprite itemSprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
        // Chip images use the atlas returned for part type 12, the same atlas ShouChongView uses
        // for chip slots.
        itemSprite.atlas = FuckUtils.GetAtlasByCarpartType(12);
        itemSprite.spriteName = chip.image;

        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = chip.name;
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = chip.guowan.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = chip.jiasu.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = chip.jisu.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = chip.papo.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = chip.zhixian.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = chip.zhongliang.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = chip.naijiu.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + chip.cp.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = chip.dianliang.ToString();
    }

    private void ShowPieceInfo(UISprite sprite)
    {
        // Resolves the fragment to its blueprint through BlueprintPiecesDB, then shows the vehicle
        // or part that the blueprint builds.
        BlueprintPieces bpp = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
        Blueprint bp = BlueprintDB.GetBlueprint(bpp.BlueprintId);
        UISprite itemSprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");

        FuckUtils.FetchControl<UILabel>(sprite.transform, "suipian").gameObject.SetActive(true);
        FuckUtils.FetchControl<UILabel>(sprite.transform, "suipian").text = pieces.name;

        string type = null;
        if (bp.bpType == (int)CarBlueprintType.BT_CAR)
        {
            StoreVehicle st = StoreVehicleDB.GetVehicle(bp.itemId);
            // Vehicle images borrow the atlas of the blueprint panel's showItem/pic sprite, so
            // GameStart.BlueprintPanel must exist at this point.
            itemSprite.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"),"pic").atlas;
            itemSprite.spriteName = st.imgasset;
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = st.name;
            // For vehicles the category text is note 6; for parts it is the part type name.
            type = NoteDB.GetNote(6).text;
        }
        else if (bp.bpType == (int)CarBlueprintType.BT_CARPART)
        {
            CarPart part = CarPartDB.GetPart(bp.itemId);
            itemSprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
            itemSprite.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = part.name;
            type = CarPartDB.GetPartType(part.partType);
        }
        // For a blueprint type other than vehicle or part, type stays null and the image and name
        // are left as they were.
        FuckUtils.FetchControl<UILabel>(sprite.transform, "leibie").text = type;
    }
}
