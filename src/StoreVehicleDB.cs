/*
 * Looks up one store vehicle row by id. storeTypeEnum lists store kinds numbered from 0 to 2.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class StoreVehicleDB : BaseDB
{
    /// <summary>
    /// 商店车辆
    /// </summary>
    public static JObject data = new JObject();

    public enum storeTypeEnum
    {
        STORE = 0,
        AP_STORE = 1,
        BLUEPRINT_STORE = 2
    }

    public static StoreVehicle GetVehicle(int id)
    {
        return GetDataById<StoreVehicle>(id, data);
    }
}
