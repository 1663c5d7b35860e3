using System.Collections.Generic;
using Newtonsoft.Json.Linq;

/// <summary>
/// Lookups shared by the tables. Each table is the JObject XMLManager.GetJsonData makes:
/// {"Data": [row, row, ...]}. A row is found by its "id" field or by any other field; a null table,
/// one without "Data", or no matching row gives null (an empty list for the list lookups).
/// </summary>
public class BaseDB
{
    public static T GetDataById<T>(int id, JObject data) where T : class
    {
        return GetDataById<T>("id", id, data);
    }

    /// <summary>
    /// The first row whose field key holds value, compared as text, so 5 finds "5" and 5.
    /// </summary>
    public static T GetDataById<T>(string key, object value, JObject data) where T : class
    {
        string text = value.ToString();
        foreach (JToken item in data.ToArray())
        {
            JObject row = item as JObject;
            if (row != null && row[key] != null && row[key].ToString() == text)
            {
                return ToData<T>(row);
            }
        }
        return null;
    }

    public static List<T> GetDatas<T>(JObject data)
    {
        List<T> list = new List<T>();
        foreach (JToken item in data.ToArray())
        {
            list.Add(item.ToObject<T>());
        }
        return list;
    }

    /// <summary>
    /// Every row whose field key holds value, in table order.
    /// </summary>
    public static List<T> GetDatasById<T>(string key, int value, JObject data)
    {
        List<T> list = new List<T>();
        string text = value.ToString();
        foreach (JToken item in data.ToArray())
        {
            if (item[key] != null && item[key].ToString() == text)
            {
                list.Add(item.ToObject<T>());
            }
        }
        return list;
    }

    private static T ToData<T>(JObject row) where T : class
    {
        if (typeof(T) == typeof(JObject))
        {
            return row as T;
        }
        return row.ToObject<T>();
    }
}

/// <summary>
/// The rows of a table, as the tables and their callers walk them: foreach (JObject row in
/// X.data.ToArray()). A null table or one without a "Data" array gives no rows.
/// </summary>
public static class BaseDBExtensions
{
    public static JArray ToArray(this JObject data)
    {
        JArray rows = (data == null) ? null : data["Data"] as JArray;
        return rows ?? new JArray();
    }
}
