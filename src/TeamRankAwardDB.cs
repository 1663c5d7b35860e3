/*
 * Looks up one team rank award row by id through the shared base helper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class TeamRankAwardDB : BaseDB
{
	public static JObject data = new JObject();
	public static TeamRankAward Get(int id)
	{
		return GetDataById<TeamRankAward>(id, data);
	}
}
