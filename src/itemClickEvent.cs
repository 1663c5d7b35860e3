/*
 * Handles clicks on one accessory slot. When the slot holds an accessory, it opens and tweens the
 * "centerinfo" panel and fills it through showInfo. showInfo combines the part's base stats,
 * scaled by Utils ratios, with chip bonuses decoded from the accessory's property. It also lists
 * up to four extra properties other than "max".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class itemClickEvent : MonoBehaviour
{
    /// <summary>
    /// Assigned by OnDisplayInit.display; null for empty slots, which makes OnClick do nothing.
    /// </summary>
    public gnet.Acc acc;
    public void OnClick()
    {
        //展示详情
        if (acc != null)
        {
            UISprite sprite = FuckUtils.FetchControl<UISprite>(GameStart.displayPanel.gameObject, "centerinfo");
            if (sprite != null)
            {
                sprite.gameObject.SetActive(true);
                UIPlayTween playTween = sprite.gameObject.GetComponent<UIPlayTween>();
                if (playTween != null)
                {
                    playTween.Play(true);
                }
            }
            showInfo(sprite);
        }
    }

    public void showInfo(UISprite sprite)
    {
        CarPart cp = CarPartDB.GetModelAssetInfo(acc.id);
        UISprite carpartSprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
        carpartSprite.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
        carpartSprite.spriteName = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
        String atlasname = string.Empty;
        Dictionary<string, float> extraprops = new Dictionary<string, float>();
        AccEntity.RetriveProperty(acc, out atlasname, extraprops);
        Chip chip = ChipDB.propertyToChip(acc.property);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = cp.name + "-" + cp.id;  //carpart表中的id和配件keyid不同，carpart表中的为资产编号，acc表的key为在卡药服中的编号。
        // Each stat is the chip bonus plus the rounded base stat times its ratio; for example,
        // chip 3 plus 12.6 gives 3 + 13 = 16.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = (chip.guowan + Mathf.RoundToInt(cp.curveStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = (chip.jiasu + Mathf.RoundToInt(cp.acceleration * Utils.ACC_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = (chip.jisu + Mathf.RoundToInt(cp.topSpeed * Utils.BURST_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = (chip.papo + Mathf.RoundToInt(cp.slopeStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = (chip.zhixian + Mathf.RoundToInt(cp.linearStability * Utils.STA_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = (chip.zhongliang + Mathf.RoundToInt(cp.mass * Utils.MASS_RATIO)).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = cp.maxEndure.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = CarPartDB.GetPartType(cp.partType);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + (chip.cp + cp.spendCP).ToString();
        // Requires RetriveProperty to have put a "max" entry into extraprops; otherwise the
        // indexer throws KeyNotFoundException.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = (chip.dianliang + cp.maxPower + extraprops["max"]).ToString();
        FuckUtils.FetchControl<UISprite>(sprite.gameObject, "dengjibiaoqian").spriteName = atlasname;
        FuckUtils.setKaifazhi(sprite.transform, acc);
        int i = 1;
        // Skips the "max" entry and fills rows "jiashuxing1" to "jiashuxing4" in enumeration
        // order, truncating each value to an int. It stops after the fourth row.
        foreach (KeyValuePair<String, float> pair in extraprops)
        {
            if (pair.Key == "max")
            {
            }
            else
            {
                String key = "jiashuxing" + i.ToString();
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, key).text = pair.Key;
                FuckUtils.FetchControl<UILabel>(sprite.gameObject, key + "shuzhi").text = ((int)pair.Value).ToString();
                i++;
                //最多设置四个
                if (i > 4)
                {
                    break;
                }
            }
        }
        // Blanks the unused rows; for example, two extras fill rows 1 and 2 and clear rows 3 and
        // 4, so a previous part's values do not linger.
        for (; i <= 4; i++)
        {
            String key = "jiashuxing" + i.ToString();
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, key).text = string.Empty;
            FuckUtils.FetchControl<UILabel>(sprite.gameObject, key + "shuzhi").text = string.Empty;
        }
    }
}
