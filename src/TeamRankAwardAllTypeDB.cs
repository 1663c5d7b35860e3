/*
 * Groups the team rank award rows by their order value, keeping the table's order within each
 * group. The map is built only once, when empty, with no flush. Get reads the table directly
 * rather than the map.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

   public class TeamRankAwardAllTypeDB : BaseDB
{
	public static JObject data = new JObject();
	private static Dictionary<int, List<TeamRankAwardAllType>> map = new Dictionary<int, List<TeamRankAwardAllType>>();//所有的战队资源排行榜奖励
	public static TeamRankAwardAllType Get(int id)
	{
		return GetDataById<TeamRankAwardAllType>(id, data);
	}

	public static Dictionary<int, List<TeamRankAwardAllType>> getData()
	{
		if (map.Count == 0)
		{
			foreach (JObject item in data.ToArray())
			{
				TeamRankAwardAllType sale = JsonConvert.DeserializeObject<TeamRankAwardAllType>(item.ToString());
				List<TeamRankAwardAllType> temp = null;
				map.TryGetValue(sale.order, out temp);
				if (temp == null)
				{
					// The first row for an order creates its list.
					map[sale.order] = new List<TeamRankAwardAllType>();
				}
				map[sale.order].Add(sale);
			}
		}
		return map;
	}
}
