using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class BlueprintDB : BaseDB
{
    /// <summary>
    /// 图纸. bpType 4 makes a car, 2 a part (ItemType).
    /// </summary>
    public static JObject data = new JObject();

    private static Dictionary<int, List<Blueprint>> bpLists = new Dictionary<int, List<Blueprint>>();

    public static Blueprint GetBlueprint(int id)
    {
        return GetDataById<Blueprint>(id, data);
    }

    /// <summary>
    /// The blueprints of one bpType, in table order. Each type's list is built once and rebuilt
    /// when flush is set or it is empty.
    /// </summary>
    public static List<Blueprint> getBlueprintList(bool flush, int bpType)
    {
        List<Blueprint> list = null;
        bpLists.TryGetValue(bpType, out list);
        if (flush || list == null || list.Count == 0)
        {
            list = new List<Blueprint>();
            foreach (JObject item in data.ToArray())
            {
                Blueprint bp = item.ToObject<Blueprint>();
                if (bp.bpType == bpType)
                {
                    list.Add(bp);
                }
            }
            bpLists[bpType] = list;
        }
        return list;
    }

    /// <summary>
    /// True when the player holds at least count of every piece the blueprint takes.
    /// refresh rebuilds the blueprint-pieces map first; (0, true) does only that.
    /// </summary>
    public static bool HaveAllPieces(int blueprintId, bool refresh)
    {
        List<BlueprintPieces> pieces = null;
        BlueprintPiecesDB.GetBlueprintPieces(refresh).TryGetValue(blueprintId, out pieces);
        if (pieces == null)
        {
            return false;
        }
        foreach (BlueprintPieces piece in pieces)
        {
            int held = 0;
            Singleton<GameUser>.Instance.m_item.designs.TryGetValue(piece.PiecesId, out held);
            if (held < piece.count)
            {
                return false;
            }
        }
        return true;
    }
}
