/*
 * Looks up the row whose "id" field equals the given string key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class HuaWeiProduceDB : BaseDB
{
	public static JObject data = new JObject();
	public static HuaWeiProduce Get(string id)
	{
		return GetDataById<HuaWeiProduce>("id", id, data);
	}
}
