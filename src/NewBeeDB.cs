/*
 * Looks up one NewBee dialog row by id through the shared base helper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class NewBeeDB : BaseDB
{
    public static JObject data = new JObject();

    public static NewBee GetDialog(int id)
    {
        return GetDataById<NewBee>(id, data);
    }
}
