using Newtonsoft.Json.Linq;

public class AutoMapDB : BaseDB
{
    /// <summary>
    /// 自动赛道 (mapA)
    /// </summary>
    public static JObject data = new JObject();
}
