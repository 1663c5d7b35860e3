/*
 * Holds the part type, part and extended ability tables. It turns a part id into a loaded prefab
 * by resolving the part's asset id, fetching that asset's relative url from AssetDB type 5, and
 * passing the trimmed url to PrefabDB. SetMap must run before GetModelAssetInfo, because map stays
 * null until then.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using System.Linq;

public class CarPartDB : BaseDB
{
    /// <summary>
    /// 配件类型
    /// </summary>
    public static JObject partTypes = new JObject();
    /// <summary>
    /// 配件
    /// </summary>
    public static JObject carParts = new JObject();

    /// <summary>
    /// 扩展属性
    /// </summary>
    public static JObject extendAbilitys = new JObject();

    /// <summary>
    /// Part id to the raw JSON text of its row, filled by SetMap.
    /// </summary>
    private static Dictionary<int, string> map;

    /// <summary>
    /// Part types that are items rather than fitted parts; OnDisplayInit does not show them.
    /// </summary>
    public enum CPPT
    {
        CPPT_PROP_CHIP = 12, // 开发芯片 (CarPartType.CHIP)
        CPPT_PROP_DRAWING = 13 // 图纸
    }

    /// <summary>
    /// 获取配件实列
    /// </summary>
    /// <param name="id"></param>
    /// <param name="company"></param>
    /// <returns></returns>
    public static GameObject InstantiatePart(int id, int company)
    {
        CarPart carPart = GetPart(id);
        string assetUrl = string.Empty;
        string str = carPart.partAsset;
        // partAsset holds either one asset id, or company:assetId pairs separated by '|'. For
        // example, "1:20|2:30" with company 2 selects asset 30.
        string[] strs = str.Split('|');
        // A single asset id applies to every company.
        if (strs.ToList().Count == 1)
        {//unity3d类型
            assetUrl = AssetDB.GetAssetSmallUrl(uint.Parse(str), 5u);
        }
        else
        {
            foreach (string str2 in strs)
            {
                string[] strs2 = str2.Split(':');
                if (strs2[0] == company.ToString())
                {
                    assetUrl = AssetDB.GetAssetSmallUrl(uint.Parse(strs2[1]), 5u);
                    break;
                }
            }
        }

        GameObject go = null;
        // No matching company leaves assetUrl empty, and the method returns null.
        if (assetUrl != string.Empty)
        {
            // The last 8 characters of the url are dropped before the prefab lookup. A shorter url
            // would throw.
            assetUrl = assetUrl.Substring(0, assetUrl.Length - 8);
            go = PrefabDB.GetPrefab<GameObject>(assetUrl);
        }
        return go;
    }

    /// <summary>
    /// 获取配件类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetPartType(int id)
    {
        return GetDataById<JObject>(id, partTypes)["name"].ToString();
    }
    public static void SetMap()
    {
        map = new Dictionary<int, string>();
        foreach (JObject item in carParts.ToArray())
        {
            // A later row with the same id overwrites an earlier one.
            map[int.Parse(item["id"].ToString())] =  item.ToString();
        }
    }
    public static CarPart GetModelAssetInfo(int partId)
    {
        if (map.ContainsKey(partId))
        {
            // Each call deserializes a fresh CarPart from the stored text, so callers do not share
            // instances.
            CarPart car = JsonConvert.DeserializeObject<CarPart>(map[partId]);
            return car;
        }
        return null;
    }
    /// <summary>
    /// 根据配件ID获取一条配件数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static CarPart GetPart(int id)
    {
        return GetDataById<CarPart>(id, carParts);
    }
}
