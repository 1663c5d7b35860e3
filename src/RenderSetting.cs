/*
 * Applies a map's fog, ambient light and skybox to Unity's global RenderSettings, using a record
 * looked up by map id. Setting copies the record's values straight into RenderSettings. When the
 * record names a skybox, Setting also starts an asynchronous bundle load, whose handler assigns
 * the first material in the bundle. The static skybox_url keeps the last requested bundle, so
 * Reset can unload it before falling back to the settings for map 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class RenderSetting : Singleton<RenderSetting>
{   
    public ushort mapId;
    
    public int fog;
    
    /// <summary>
    /// Four entries in the order red, green, blue, alpha; each is parsed from its string form.
    /// </summary>
    public List<object> fogColor = new List<object>();
    
    public int fogMode;
    
    public float fogDensity;
    
    public float linearFogStart;
    
    public float linearFogEnd;
    
    public List<object> ambientLight = new List<object>();
    
    public string skybox;
    
    public static string skybox_url;
    
    public void Reset()
    {
        Utils.rm.UnloadResource(skybox_url);
        // The bundle is unloaded before Setting runs, because Setting clears skybox_url and the
        // old url would be lost.
        Setting(0);
    }
    public void Setting(int mapId)
    {
        skybox_url = string.Empty;
        RenderSetting render = RenderSettingDB.GetRenderSetting(mapId);
        RenderSettings.fog = render.fog == 1 ? true : false;
        RenderSettings.fogColor = new Color(ConvertToFloat(render.fogColor[0]),ConvertToFloat(render.fogColor[1]),ConvertToFloat(render.fogColor[2]),ConvertToFloat(render.fogColor[3]));
        RenderSettings.fogMode = (FogMode)render.fogMode;
        RenderSettings.fogDensity = render.fogDensity;
        RenderSettings.fogStartDistance = render.linearFogStart;
        RenderSettings.fogEndDistance = render.linearFogEnd;
        RenderSettings.ambientLight = new Color(ConvertToFloat(render.ambientLight[0]),ConvertToFloat(render.ambientLight[1]),ConvertToFloat(render.ambientLight[2]),ConvertToFloat(render.ambientLight[3]));
        // The skybox is cleared first, so a map without one, or a failed load, shows no skybox
        // rather than the previous map's.
        RenderSettings.skybox = null;
        if (render.skybox != string.Empty)
        {
            skybox_url = Utils.UrlHead + "NetAssets/MapScene/SkyBox/" + render.skybox + ".unity3d";
            Utils.rm.LoadResourceAsync(skybox_url,__SkyBoxHandler,null,null);
        }
    }
    private float ConvertToFloat(object o)
    {
        // Goes through ToString, so an entry can be a number or a numeric string; Single.Parse
        // uses the current culture's number format.
        return System.Single.Parse(o.ToString());
    }
    private IEnumerator __SkyBoxHandler(Resource r)
    {
        if (r.www.error == null)
        {
            // Only the first Material in the bundle is used; a download error leaves the skybox
            // null.
            Material m = (Material)r.www.assetBundle.LoadAll(typeof(Material))[0];
            RenderSettings.skybox = m;
        }
        yield return null;
    }
}
