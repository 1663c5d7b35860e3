using Newtonsoft.Json.Linq;

public class CarLevelExpDB : BaseDB
{
    /// <summary>
    /// 车辆等级经验, rows CarLevelExp {level, exp, upCp}.
    /// </summary>
    public static JObject data = new JObject();

    /// <summary>
    /// The exp a car needs at this level to reach the next. 0 at the top level or an unknown one:
    /// callers show that as max.
    /// </summary>
    public static int GetExp(int level)
    {
        CarLevelExp row = GetDataById<CarLevelExp>("level", level, data);
        if (row == null)
        {
            return 0;
        }
        return row.exp;
    }
}
