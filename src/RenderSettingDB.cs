/*
 * Finds the render setting row for a map, matched on "mapId".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class RenderSettingDB : BaseDB
{
    public static JObject data = new JObject();

    public static RenderSetting GetRenderSetting(int mapId)
    {
        RenderSetting renderSetting = GetDataById<RenderSetting>("mapId", mapId, data);
        if (renderSetting == null)
        {
            // Maps without their own row fall back to the mapId 0 row. The result can still be
            // null if that row is missing.
            renderSetting = GetDataById<RenderSetting>("mapId", 0, data);
        }
        return renderSetting;
    }
}
