using Newtonsoft.Json.Linq;

public class CarPointDB : BaseDB
{
    /// <summary>
    /// 配件点数 (carpartconfig Point)
    /// </summary>
    public static JObject data = new JObject();
}
