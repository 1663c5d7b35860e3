/*
 * Keeps one asset table and one URL prefix per asset type, and resolves an asset id of a given
 * type to a URL. AddAsset and AddHead fill the registries; Dictionary.Add throws if a type is
 * registered twice. Lookups index the registries directly, so an unregistered type throws
 * KeyNotFoundException. GetAssetUrl alone also needs a prefix for the type.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

public class AssetDB : BaseDB
{
    private static Dictionary<uint, JObject> datas = new Dictionary<uint, JObject>();
    private static Dictionary<uint, string> heads = new Dictionary<uint, string>();

    public static void AddAsset(uint type, JObject data)
    {
        datas.Add(type, data);
    }

    public static void AddHead(uint type, string headUrl)
    {
        heads.Add(type, headUrl);
    }

    public static string GetAssetUrl(uint id, uint type)
    {
        JObject datas = AssetDB.datas[type];//根据类型索引到需要的数据
        string head = AssetDB.heads[type];//根据类型索引到需要的数据
        JObject data = GetDataById<JObject>((int)id, datas);
        if (data != null)
        {
            // The full URL is the type's prefix followed by the row's relative url.
            return head + data["url"].ToString();
        }
        return string.Empty;
    }

    public static string GetAssetSmallUrl(uint id, uint type)
    {
        JObject datas = AssetDB.datas[type];//根据类型索引到需要的数据
        JObject data = GetDataById<JObject>((int)id, datas);
        if (data != null)
        {
            // Returns the relative url without the type prefix.
            return data["url"].ToString();
        }
        return string.Empty;
    }

    public static string GetCarpartUrl(uint id, uint type)
    {
        JObject datas = AssetDB.datas[type];//根据类型索引到需要的数据
        JObject data = GetDataById<JObject>((int)id, datas);
        if (data != null)
        {
            string url = data["url"].ToString();
            // Drops the last 4 characters. For example, a 10-character url becomes its first 6,
            // and a url shorter than 4 characters throws.
            return url.Substring(0, url.Length - 4);
        }
        return string.Empty;
    }
}
