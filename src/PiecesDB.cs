/*
 * Looks up one Pieces row by id in data through the inherited GetDataById.
 */
using Newtonsoft.Json.Linq;

public class PiecesDB : BaseDB
{
    /// <summary>
    /// 碎片
    /// </summary>
    public static JObject data = new JObject();

    public static Pieces GetPieces(int id)
    {
        return GetDataById<Pieces>(id, data);
    }
}
