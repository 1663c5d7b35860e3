/*
 * Looks up the row whose "level" field equals the given team level.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class TeamLevelExpDB : BaseDB
{
    public static JObject data = new JObject();
    public static TeamLevelExp Get(int level)
    {
        return GetDataById<TeamLevelExp>("level", level, data);
    }

}
