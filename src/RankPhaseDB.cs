/*
 * Looks up the RankPhase row for a level through the shared id lookup.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class RankPhaseDB : BaseDB
{
    public static JObject data = new JObject();

    public static RankPhase GetRank(int lv)
    {
        return GetDataById<RankPhase>(lv, data);
    }

}
