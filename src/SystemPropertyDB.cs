using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class SystemPropertyDB : BaseDB
{
 
    public static JObject data = new JObject();

    public enum SystemPropertyEnum
    {
        openInvi = 1,
        InviAwardGem =2 ,
        eatTime = 3, //开放吃饭时间
        canEatSay = 4, // 吃饭提示
        cannotEatSay = 5, //不在吃饭提示
        carAggPrice = 7, //车库可以存放的车辆上限

        lucklyMax=8 //幸运值显示的上限
    }

    public static string getValue(int id)
    {
        return GetDataById<SystemProperty>(id, data).value;
    }

    /// <summary>
    /// The stored value is used as a string.Format pattern, so its {0}, {1}... placeholders are
    /// filled from param.
    /// </summary>
    public static string getValue(int id, params object[] param)
    {
        return string.Format(GetDataById<SystemProperty>(id, data).value, param);
    }

    /// <summary>
    /// The two arrays' elements fill the placeholders in turn: param1's first, then param2's.
    /// </summary>
    public static string getValue(int id, object[] param1, object[] param2)
    {
        return string.Format(GetDataById<SystemProperty>(id, data).value, param1.Concat(param2).ToArray());
    }
}
