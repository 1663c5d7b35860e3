/*
 * Looks up the RandPrefix row for a level through the shared id lookup.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class RandPrefixDB : BaseDB
{
    public static JObject data = new JObject();

    public static RandPrefix GetLevel(int lv)
    {
        return GetDataById<RandPrefix>(lv, data);
    }
}
