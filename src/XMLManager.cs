/*
 * Turns JSON configuration text into static lookup tables held on many separate DB classes. Each
 * parser deserializes the text to a JObject, reads named sections from it, and passes each section
 * through GetJsonData, so every stored table has the shape {"Data": ...}. DataParser reads one
 * combined document that covers what AssetParser, CarPartAboutParser and CodeParser read
 * separately, plus many more tables. All parsed state lives in static fields, so each parse
 * replaces the tables left by the previous one.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
/// <summary>
/// ? 感??? JSON ?（Linq）
/// https://www.newtonsoft.com/json/help/html/Overview.htm
/// 
/// 使用 LinqToJSON 查找数据
/// https://www.newtonsoft.com/json/help/html/QueryingLinqToJsonJTokenBasic.htm
/// </summary>
public class XMLManager
{
    #region 类的构造方法及实例
    /// <summary>
    /// All members are static, so an instance carries no state and the constructor does nothing.
    /// </summary>
    public XMLManager()
    {
    }
    #region 接口数据解析



    /// <summary>
    /// 解析素材配置表
    /// </summary>
    private static void AssetParser(string jsonStr)
    {
        // The JObject indexer returns null for a missing key, so a missing "Type" or "HeadUrl"
        // makes the ToString call throw NullReferenceException.
        JObject assetJson = JsonConvert.DeserializeObject<JObject>(jsonStr);

        string Type = assetJson["Type"].ToString();
        string headUrl = assetJson["HeadUrl"].ToString();
        JObject assetArray = GetJsonData(assetJson["Asset"]);

        // Type must be a numeric string that fits a uint: "3" becomes 3, while "abc" throws
        // FormatException and "-1" throws OverflowException.
        uint id = Convert.ToUInt32(Type);
        // The same id keys both the asset table and its URL prefix, which is Utils.UrlHead
        // followed by HeadUrl.
        string url = Utils.UrlHead + headUrl;

        AssetDB.AddAsset(id, assetArray);
        AssetDB.AddHead(id, url);
    }

    /// <summary>
    /// 解析车辆部件/配装表
    /// </summary>
    private static void CarPartAboutParser(string jsonStr)
    {
        JObject carpartAboutJson = JsonConvert.DeserializeObject<JObject>(jsonStr);

        // The three car-part sections replace the previous tables; a missing section is logged by
        // GetJsonData and stored as null.
        CarPartDB.partTypes = GetJsonData(carpartAboutJson["PartType"]);
        CarPointDB.data = GetJsonData(carpartAboutJson["Point"]);
        CarPartDB.carParts = GetJsonData(carpartAboutJson["CarPart"]);
    }

    /// <summary>
    /// 解析通用的服务器码表，6012特别使用
    /// </summary>
    /// <param name="jsonStr"></param>
    private static void CodeParser(string jsonStr)
    {
        JObject codeJson = JsonConvert.DeserializeObject<JObject>(jsonStr);
        // Only the "ServerCode" section of the document is kept.
        ServerCodeDB.data = GetJsonData(codeJson["ServerCode"]);
    }


    /// <summary>
    /// 解析服务器列表
    /// </summary>
    /// <param name="jsonStr"></param>
    public static void ServerInfoParser(string jsonStr)
    {
        JObject codeJson = JsonConvert.DeserializeObject<JObject>(jsonStr);
        // The server list sits under the lowercase key "servers".
        ServerInfoDB.data = GetJsonData(codeJson["servers"]);
    }
    /// <summary>
    /// 解析Boss数据
    /// </summary>
    /// <param name="jsonStr"></param>
    public static bool BossDataParse(string jsonStr)
    {
        JObject bossDataJson = JsonConvert.DeserializeObject<JObject>(jsonStr);
        BossDataDB.data = GetJsonData(bossDataJson["boss"]);
        // Returns true on every path; malformed input throws instead of returning false.
        return true;
    }
    /// <summary>
    /// 解析玩法配置
    /// </summary>
    /// <param name="jsonStr"></param>
    /// <returns></returns>
    public static bool DataParser(string jsonStr)
    {
        JObject dataJson = JsonConvert.DeserializeObject<JObject>(jsonStr);
        
        // The "as JObject" cast yields null when the section is missing or is not an object, and
        // the indexer on the next line then throws.
        JObject gonggaoXml = dataJson["gonggao"] as JObject;
        GonggaoDB.gonggaobiaoti = gonggaoXml["biaoti"].ToString();
        GonggaoDB.gonggaoneirong = gonggaoXml["neirong"].ToString();
        // notify_time must be integer text: "30" becomes 30, while an empty or non-numeric value
        // throws FormatException.
        GonggaoDB.Notify_time = int.Parse(gonggaoXml["notify_time"].ToString());


        JObject eggcarXml = dataJson["EggCar"] as JObject;
        CarsInEgg.baolie = eggcarXml["baolie"].ToString();
        CarsInEgg.xunying = eggcarXml["xunying"].ToString();
        CarsInEgg.fengmang = eggcarXml["fengmang"].ToString();
        CarsInEgg.lieyan = eggcarXml["lieyan"].ToString();

        #region 整理后的tw配置
        // This section has the same Type/HeadUrl/Asset layout that AssetParser reads, and it is
        // stored the same way.
        JObject carpartassetXml = dataJson["carpartasset"] as JObject;

        string type = carpartassetXml["Type"].ToString();
        string headUrl = carpartassetXml["HeadUrl"].ToString();
        JObject assetArray = GetJsonData(carpartassetXml["Asset"]);

        uint id = Convert.ToUInt32(type);

        AssetDB.AddAsset(id, assetArray);
        AssetDB.AddHead(id, Utils.UrlHead + headUrl);


        JObject apStoreXml = dataJson["apStore"] as JObject;

        ApStoreDB.apStoreItemData = GetJsonData(apStoreXml["apStoreItem"]);
        ApStoreDB.apStorePartDetailData = GetJsonData(apStoreXml["apStorePartDetail"]);
        
        // The carpartasset variable is reused here for unrelated sections, so it holds
        // carpartconfig, then codeconfig, then effectasset.
        carpartassetXml = dataJson["carpartconfig"] as JObject;
        CarPartDB.partTypes = GetJsonData(carpartassetXml["PartType"]);
        CarPointDB.data = GetJsonData(carpartassetXml["Point"]);
        CarPartDB.carParts = GetJsonData(carpartassetXml["CarPart"]);
        // SetMap runs after all three car-part tables are reassigned; moving it earlier would run
        // it before the new tables are in place.
        CarPartDB.SetMap();


        carpartassetXml = dataJson["codeconfig"] as JObject;
        ServerCodeDB.data = GetJsonData(carpartassetXml["ServerCode"]);


        // The effect assets are registered under their own Type id, in the same way as the
        // car-part assets above.
        carpartassetXml = dataJson["effectasset"] as JObject;

        type = carpartassetXml["Type"].ToString();
        headUrl = carpartassetXml["HeadUrl"].ToString();
        assetArray = GetJsonData(carpartassetXml["Asset"]);

        id = Convert.ToUInt32(type);
        string url = Utils.UrlHead + headUrl;

        AssetDB.AddAsset(id, assetArray);
        AssetDB.AddHead(id, url);

        #endregion
        #region 整理后的CN配置 2014 09 17
        // From here on, each section is read straight from the top level, so a missing key only
        // logs an error and stores null; it does not throw as the nested sections above do.
        NewBeeDB.data = GetJsonData(dataJson["Newbee"]);
        NewBeeHKDB.data = GetJsonData(dataJson["NewbeeHK"]);
        BossDialogDB.data = GetJsonData(dataJson["BossDialog"]);
        FanpaiDB.data = GetJsonData(dataJson["jiangchi"]);
        GradeRatioDB.data = GetJsonData(dataJson["grade_ratio"]);
        CarDB.data = GetJsonData(dataJson["car"]);
        RoleDB.data = GetJsonData(dataJson["role"]);
        SkillDB.data = GetJsonData(dataJson["skill"]);
        MapDB.data = GetJsonData(dataJson["mapM"]);
        AutoMapDB.data = GetJsonData(dataJson["mapA"]);
        HKMapDB.data = GetJsonData(dataJson["mapHK"]);
        TWMapDB.data = GetJsonData(dataJson["mapTW"]);
        ArchiveDB.data = GetJsonData(dataJson["archivement"]);
        StoreDB.data = GetJsonData(dataJson["storeitem"]);
        StoreVehicleDB.data = GetJsonData(dataJson["storecaritem"]);
        RenderSettingDB.data = GetJsonData(dataJson["RenderSetting"]);
        EffectDB.data = GetJsonData(dataJson["CarEffect"]);
        EffectDB.skillData = GetJsonData(dataJson["SkillEffect"]);
        CPLVDB.datas = GetJsonData(dataJson["recovery"]);
        CPLVDB.plus = GetJsonData(dataJson["plus"]);
        RankPhaseDB.data = GetJsonData(dataJson["RankPhase"]);
        NoteDB.data = GetJsonData(dataJson["Note"]);
        // The flag is raised once NoteDB is filled, while the later tables in this block are still
        // unparsed.
        LoadNoteEventListener.LoadNoteEnd = true;
        ChipDB.data = GetJsonData(dataJson["Chip"]);
        RandPrefixDB.data = GetJsonData(dataJson["RandPrefix"]);
        PiecesDB.data = GetJsonData(dataJson["Pieces"]);
        BlueprintDB.data = GetJsonData(dataJson["Blueprint"]);
        BlueprintPiecesDB.data = GetJsonData(dataJson["BlueprintPieces"]);
        VIPAuthorityDB.data = GetJsonData(dataJson["VIPAuthority"]);
        VIPDetailDB.data = GetJsonData(dataJson["VIPDetail"]);
        CarLevelExpDB.data = GetJsonData(dataJson["CarLevelExp"]);
        SystemPropertyDB.data = GetJsonData(dataJson["SystemProperty"]);
        EatDB.data = GetJsonData(dataJson["Eat"]);
        FriendLevelDB.datas = GetJsonData(dataJson["friendlevel"]);
        TeamRankAwardDB.data = GetJsonData(dataJson["TeamRankAward"]);
        TeamRankAwardAllTypeDB.data = GetJsonData(dataJson["TeamRankAwardAllType"]);
        TeamZiyuanAwardAllTypeDB.data = GetJsonData(dataJson["TeamZiyuanAwardAllType"]);
        TeamSaleDB.data = GetJsonData(dataJson["TeamSale"]);
        NoSaleDB.data = GetJsonData(dataJson["NoSale"]);
        TeamStoreAllDB.data = GetJsonData(dataJson["TeamStoreAll"]);
        TeamLevelExpDB.data = GetJsonData(dataJson["TeamLevelExp"]);
        AdditionalTeamziyuanPrizeDB.data = GetJsonData(dataJson["AdditionalTeamziyuanPrize"]);
        HuaWeiProduceDB.data = GetJsonData(dataJson["HuaWeiProduce"]);
        AwardArchivementDB.data = GetJsonData(dataJson["AwardArchivement"]);
        #endregion
        return true;
    }
    #endregion
    // 重要的JsonData解析方法
    public static JObject GetJsonData(JToken jToken)
    {
        if (jToken != null)
        {
            // Re-parses the token's JSON text wrapped under a "Data" key, so the array [1,2]
            // becomes {"Data":[1,2]}; anything reading these tables indexes ["Data"] first.
            return JsonConvert.DeserializeObject<JObject>("{\"Data\":" + jToken.ToString() + "}");
        }
        else
        {
            // A missing section is logged and returned as null, and callers store that null as the
            // table.
            Debug.LogError("!!! config not find , jToken is null");
            return null;
        }
    }
}
#endregion
