using Newtonsoft.Json.Linq;

public class CarDB : BaseDB
{
    /// <summary>
    /// 车辆
    /// </summary>
    public static JObject data = new JObject();

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public static Car GetCar(int id)
    {
        return GetDataById<Car>(id, data);
    }
}
