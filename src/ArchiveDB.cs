using Newtonsoft.Json.Linq;

public class ArchiveDB : BaseDB
{
    /// <summary>
    /// 成就 (archivement)
    /// </summary>
    public static JObject data = new JObject();
}
