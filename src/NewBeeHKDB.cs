/*
 * Looks up one NewBeeHK dialog row by id through the shared base helper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
public class NewBeeHKDB : BaseDB
{
    public static JObject data = new JObject();

    public static NewBeeHK GetDialog(int id)
    {
        return GetDataById<NewBeeHK>(id, data);
    }
}
