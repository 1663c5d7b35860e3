/*
 * Looks up the row whose "index" field equals the given id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class NoSaleDB : BaseDB
{
    public static JObject data = new JObject();
    public static NoSale Get(int id)
    {
        return GetDataById<NoSale>("index", id, data);
    }
}
