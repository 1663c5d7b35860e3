/*
 * Looks up one Note by id in data through the inherited GetDataById.
 */
using Newtonsoft.Json.Linq;

public class NoteDB : BaseDB
{
    /// <summary>
    /// 文字
    /// </summary>
    public static JObject data = new JObject();

    public static Note GetNote(int id)
    {
        return GetDataById<Note>(id, data);
    }
}
