/*
 * Caches every team store good by id, built on the first call while the map is empty. Get throws
 * KeyNotFoundException for an unknown id. A repeated id keeps the later row.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

   public class TeamStoreAllDB : BaseDB
{
    public static JObject data = new JObject();//商品
    private static Dictionary<int, TeamStoreAll> goodsMap = new Dictionary<int, TeamStoreAll>();//战队商店商品总类型
    public static TeamStoreAll Get(int id)
    {
        return getGoodsMap()[id];
    }

    public static Dictionary<int, TeamStoreAll> getGoodsMap()
    {
        if (goodsMap.Count <= 0)
        {
            foreach (JObject item in data.ToArray())
            {
                TeamStoreAll goods = JsonConvert.DeserializeObject<TeamStoreAll>(item.ToString());
                goodsMap[goods.id] = goods;
            }
        }
        return goodsMap;
    }
}
