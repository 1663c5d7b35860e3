/*
 * Maps a numeric server code to its text under data["Data"]. On any failure, including a missing
 * key or a bad format, the error is logged and the code's own digits are returned. The second
 * overload fills the text's placeholders from param with string.Format.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public class ServerCodeDB : BaseDB
{
    /// <summary>
    /// 服务器代码
    /// </summary>
    public static JObject data = new JObject();

    public static string GetCodeInfo(int id)
    {
        string code = id.ToString();
        try
        {
            // A missing key makes ToString fail on null, which the catch handles.
            code = data["Data"][id.ToString()].ToString();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.ToString());
        }
        return code;
    }

    public static string GetCodeInfo(int id, params object[] param)
    {
        string code = id.ToString();
        try
        {
            // Too few params for the text's placeholders throws FormatException, which also falls
            // back to the id text.
            code = string.Format(data["Data"][id.ToString()].ToString(), param);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError(e.ToString());
        }
        return code;
    }
}
