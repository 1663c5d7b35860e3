using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The loaded asset bundles the car and part models come from ("allcars", "carparts"). The
/// bundles themselves are unloaded by ResourceManager; removing one here only stops lookups in it.
/// </summary>
public class PrefabDB
{
    private static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

    public static void AddAssetBundle(string key, AssetBundle bundle)
    {
        bundles[key] = bundle;
    }

    public static void RemoveAssetBundle(string key)
    {
        bundles.Remove(key);
    }

    /// <summary>
    /// A new instance of the asset of this name and type, from the first registered bundle that
    /// holds it; null when none does.
    /// </summary>
    public static T GetPrefab<T>(string name) where T : Object
    {
        foreach (AssetBundle bundle in bundles.Values)
        {
            if (bundle == null)
            {
                continue;
            }
            Object asset = bundle.Load(name, typeof(T));
            if (asset != null)
            {
                return Object.Instantiate(asset) as T;
            }
        }
        return null;
    }
}
