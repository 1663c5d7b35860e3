/*
 * Looks up one server info row by id through the shared base helper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class ServerInfoDB : BaseDB
{
    /// <summary>
    /// 服务器数据
    /// </summary>
    public static JObject data = new JObject();

    public static ServerInfo GetServerInfo(int id)
    {
        return GetDataById<ServerInfo>(id, data);
    }
}
