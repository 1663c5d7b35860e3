/*
 * Gives single team sale rows by id, and the whole table as a list through GetDatas.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class TeamSaleDB : BaseDB
{
    public static JObject data = new JObject();

    public static TeamSale Get(int id)
    {
        return GetDataById<TeamSale>(id, data);
    }

    public static List<TeamSale> getTeamSaleList()
    {
        return GetDatas<TeamSale>(data);
    }
}
