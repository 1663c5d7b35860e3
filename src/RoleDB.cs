using Newtonsoft.Json.Linq;

public class RoleDB : BaseDB
{
    /// <summary>
    /// 车手. Ids run from 1 to Size().
    /// </summary>
    public static JObject data = new JObject();

    public static Role GetRole(int id)
    {
        return GetDataById<Role>(id, data);
    }

    /// <summary>
    /// The number of racers.
    /// </summary>
    public static int Size()
    {
        return data.ToArray().Count;
    }
}
