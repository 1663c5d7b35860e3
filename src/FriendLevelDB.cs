using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class FriendLevelDB : BaseDB
{
    /// <summary>
    /// 友情等级 (friendlevel): rows {id: level from 1, point: the friend points that level starts
    /// at}, in rising order; the first row starts at 0. The last row is the top level.
    /// </summary>
    public static JObject datas = new JObject();

    /// <summary>
    /// [0] the level the points reach, [1] the points into that level, [2] the points the level
    /// spans up to the next one. At the top level [1] and [2] are both 1 (a full bar).
    /// </summary>
    public static List<int> GetLvInfo(int friendpoint)
    {
        int level = 1;
        int low = 0;
        int next = -1;
        foreach (JObject row in datas.ToArray())
        {
            int point = (int)row["point"];
            if (point <= friendpoint)
            {
                level = (int)row["id"];
                low = point;
            }
            else
            {
                next = point;
                break;
            }
        }
        if (next < 0)
        {
            return new List<int> { level, 1, 1 };
        }
        return new List<int> { level, friendpoint - low, next - low };
    }
}
