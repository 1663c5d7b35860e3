using Newtonsoft.Json.Linq;

public class TWMapDB : BaseDB
{
    /// <summary>
    /// 台湾版赛道 (mapTW)
    /// </summary>
    public static JObject data = new JObject();
}
