/*
 * Parses a boss row's nested "roads" data and picks the road whose "lv" equals lv. Returns its
 * roadline, or an empty string when no road matches.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class BossDataDB : BaseDB
{
    public static JObject data = new JObject();

    public static string GetData(int id,int lv)
    {
        JObject roadDatas = XMLManager.GetJsonData(GetDataById<JObject>(id, data)["roads"]);
        JObject roadData = GetDataById<JObject>("lv", lv, roadDatas);
        if (roadData != null)
        {
            return roadData["roadline"].ToString();
        }
        return string.Empty;
    }
}
