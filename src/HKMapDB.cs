using Newtonsoft.Json.Linq;

public class HKMapDB : BaseDB
{
    /// <summary>
    /// 香港版赛道 (mapHK)
    /// </summary>
    public static JObject data = new JObject();
}
