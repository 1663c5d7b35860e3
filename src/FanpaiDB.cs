/*
 * Reads the "type", "value" or "name" field of a card row by id. Each getter returns the field as
 * a string, or an empty string when no row matches.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class FanpaiDB : BaseDB
{
    public static JObject data = new JObject();

    public static string GetType(int id)
    {
        JObject item = GetDataById<JObject>(id, data);
        if (item != null)
        {
            return item["type"].ToString();
        }
        return string.Empty;
    }

    public static string GetValue(int id)
    {
        JObject item = GetDataById<JObject>(id, data);
        if (item != null)
        {
            return item["value"].ToString();
        }
        return string.Empty;
    }

    public static string GetName(int id)
    {
        JObject item = GetDataById<JObject>(id, data);
        if (item != null)
        {
            return item["name"].ToString();
        }
        return string.Empty;
    }
}
