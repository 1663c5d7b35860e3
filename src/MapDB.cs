using Newtonsoft.Json.Linq;

public class MapDB : BaseDB
{
    /// <summary>
    /// 赛道 (mapM). Every map the other map tables list is looked up here.
    /// </summary>
    public static JObject data = new JObject();

    public static Map GetMap(int id)
    {
        return GetDataById<Map>(id, data);
    }
}
