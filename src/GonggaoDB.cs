/*
 * Holds an announcement title, its content and a notify time as static fields assigned elsewhere.
 * The getters return them as they stand: the strings start empty and the time starts at 0.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
public class GonggaoDB : BaseDB
{
    public static string gonggaobiaoti = string.Empty;
    public static string gonggaoneirong = string.Empty;

    public static int Notify_time;

    public static string GetGonggaobiaoti()
    {
        return gonggaobiaoti;
    }

    public static string GetGonggaoneirong()
    {
        return gonggaoneirong;
    }
    public static int GetNotifyTime()
    {
        return Notify_time;
    }
}
