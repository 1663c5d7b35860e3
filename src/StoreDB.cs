using Newtonsoft.Json.Linq;

public class StoreDB : BaseDB
{
    /// <summary>
    /// 商店配件, rows keyed by CarPart id (storeitem)
    /// </summary>
    public static JObject data = new JObject();
}
