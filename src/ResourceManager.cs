/*
 * Downloads URLs through WWW and caches the finished Resource wrappers by URL. LoadResourceAsync
 * starts the Load coroutine for a new URL, records it in prepLoad so repeat requests join its
 * callback list instead of downloading again, and answers cache hits at once; Load moves the
 * result into wwwCache and starts every callback as a coroutine. Update reports progress each
 * frame for entries in progressMap. LoadResource<T> is a blocking variant, and the unload methods
 * drop cache entries and free bundle memory.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Resource
{
	
	
	public string url;
	public ResourceType rt;
	public int asset=-1;
	public WWW www;
	public List<CallBackHandler> callBackHandler = new List<CallBackHandler>();
	public List<ProgressHandler> progressHandler = new List<ProgressHandler>();
	public System.Object extend;
	
	/// <summary>
	/// Null when the request produced no asset bundle.
	/// </summary>
	public Object mainAsset
	{
		get
		{
			if (www.assetBundle)
			{
				return www.assetBundle.mainAsset;
			}
			return null;
		}
	}
}

//需要小心处理加载成功与失败的回调，
//缓存目前没有加入过期失效机制
public class ResourceManager : MonoBehaviour 
{

	private List<Resource> loadedResource;

	
	public event CallBackHandler callBackHandler;
	public event ProgressHandler progressHandler;
	
	private Dictionary<string, Resource> prepLoad = new Dictionary<string, Resource>();
	private Dictionary<string, Resource> wwwCache = new Dictionary<string, Resource>();
	private Dictionary<Resource, List<ProgressHandler>> progressMap = new Dictionary<Resource, List<ProgressHandler>>();
	
	public void LoadResourceAsync(string url, CallBackHandler callBackHandler, ProgressHandler progressHandler = null, System.Object extend = null)
	{
		if (!wwwCache.ContainsKey(url))
		{
			if (!prepLoad.Keys.Contains(url))
			{
				Resource r = SetResource(url, callBackHandler, progressHandler, extend);
				prepLoad.Add(url, r);
				StartCoroutine(Load(r));

			}
			else
			{
				// Joining an in-flight load: both handlers are appended even if null, and Update
				// skips null progress handlers.
				Resource r = prepLoad[url];
				r.callBackHandler.Add(callBackHandler);
				r.progressHandler.Add(progressHandler);
			}
		}
		else
		{
			// A non-null extend replaces the stored one on the cached Resource, so a later hit
			// passing null sees the earlier value.
			if (extend != null)
				wwwCache[url].extend = extend;
			StartCoroutine(callBackHandler(wwwCache[url]));
		}

	}
	public void UnloadResource(string url)
	{
		// Unload(true) also destroys objects already loaded from the bundle, unlike Unload(false)
		// in ReleaseFreeResource, which leaves them alive.
		if (wwwCache.ContainsKey(url))
		{
			Debug.Log("Unload.");
			if (wwwCache[url].www.assetBundle)
				wwwCache[url].www.assetBundle.Unload(true);
			Resources.UnloadUnusedAssets();
			wwwCache[url] = null;
			wwwCache.Remove(url);
			System.GC.Collect();
		}
	}
	
	//释放不常用的，消耗大的资源，加载赛车配件和汽车个数的的assetbundle
	//但是不释放汽车模型---audi_1.unity3d
	public void ReleaseFreeResource()
	{
		// These keys must equal the URLs the bundles were loaded with, or the cache lookups below
		// miss.
		string url_carpart = Utils.UrlHead + "NetAssets/Car/CarPart/CarParts.unity3d";
		string url_carnumber = Utils.UrlHead + "NetAssets/Car/CarPart/AllCars.unity3d";
		
		List<string> urlList = new List<string>();
		urlList.Add( url_carpart );
		urlList.Add( url_carnumber );
		foreach(string url in urlList)
		{
			if (wwwCache.ContainsKey( url ))
			{
				Debug.Log("Release Free Resource.");
				if (wwwCache[url].www.assetBundle)
					wwwCache[url].www.assetBundle.Unload(false);
				Resources.UnloadUnusedAssets();
				wwwCache[url] = null;
				wwwCache.Remove(url);
				System.GC.Collect();
			}
		}
	}
	
	/// <summary>
	/// Polls the request in a loop on the calling thread until it finishes or reports an error,
	/// then caches it; returns default(T) on error or when the URL is already loading
	/// asynchronously.
	/// </summary>
	public T LoadResource<T>(string url)
	{
		if (!wwwCache.ContainsKey(url))
		{
			if (!prepLoad.Keys.Contains(url))
			{
				Resource r = SetResource(url);
				r.www = new WWW(url);
				prepLoad.Add(url, r);
				if (r.www.error != null)
				{
					return default(T);
				}
				while (true)
				{
					if (r.www.progress == 1.0f && r.www.isDone){
						prepLoad.Remove(r.url);
						wwwCache[r.url] = r;
						return ReturnAssetByType<T>(r);
					}	
					if (r.www.error != null )
					{
						Debug.Log("error:"+r.www.error);
						prepLoad.Remove(r.url);
						return default(T);
					}
					
				}
			}
			else
			{
				return default(T);
			}
		}
		return ReturnAssetByType<T>(wwwCache[url]);
	}

    public void GetAssetById(uint id, uint type, CallBackHandler callBackHandler)
    {
        string url = AssetDB.GetAssetUrl(id, type);
        LoadResourceAsync(url, callBackHandler, null, null);
    }

    public string GetUrlByAssetId(uint id, uint type)
    {
        return AssetDB.GetAssetUrl(id, type);
    }

    private static Resource SetResource(string url, CallBackHandler callBackHandler = null, ProgressHandler progressHandler = null,object extend = null)
	{
		Resource r = new Resource();
		r.url = url;
		
		// Checks run in order and a later match wins, so "a.xml.unity3d" becomes AssetBundle; a
		// URL matching none keeps rt's default value.
		if (url.IndexOf(".xml") != -1)
			r.rt = ResourceType.XML;
		if (url.IndexOf(".jpg") != -1 || url.IndexOf(".jpeg") != -1 || url.IndexOf(".png") != -1 || url.IndexOf(".gif") != -1)
			r.rt = ResourceType.IMG;
		if (url.IndexOf(".mp3") != -1)
			r.rt = ResourceType.MP3;
		if (url.IndexOf(".unity3d") != -1)
			r.rt = ResourceType.AssetBundle;
		if (callBackHandler != null)
			r.callBackHandler.Add(callBackHandler);
		if (progressHandler != null)
			r.progressHandler.Add(progressHandler);

		r.extend = extend;
		return r;
	}
	
	/// <summary>
	/// Picks the WWW property matching T: Object means the bundle's mainAsset, Resource returns the
	/// wrapper itself, and any other type gives default(T).
	/// </summary>
	private T ReturnAssetByType<T>(Resource r)
	{
		System.Type type = typeof(T);
		WWW www = r.www;
	    if (type == typeof(AssetBundle))
	    {
	    	return (T)(System.Object)www.assetBundle;
	    }
	    if (type == typeof(Object))
	    {
	    	return (T)(System.Object)www.assetBundle.mainAsset;
	    }
	    if (type == typeof(Texture2D))
	    {
	    	return (T)(System.Object)www.texture;
	    }
	    if (type == typeof(string))
	    {
	    	return (T)(System.Object)www.text;
	    }       
	    if (type == typeof(AudioClip))
	    {
	    	return (T)(System.Object)www.audioClip;
	    }    
	    if (type == typeof(Resource))
	    {
	        return (T)(System.Object)r;
	    }
	    return default(T);
	}

	private IEnumerator Load(Resource r)
	{
        while (true)
        {
            Debug.Log("load:" + r.url);
            r.www = new WWW(r.url);
            if (r.progressHandler != null && !progressMap.ContainsKey(r))
                progressMap.Add(r, r.progressHandler);
            yield return r.www;
            if (r.www.error != null)
            {
                prepLoad.Remove(r.url);
                // A failed non-http URL is retried under Utils.WWWHeader; Substring removes
                // Utils.UrlHead.Length characters, so the URL is expected to start with UrlHead,
                // e.g. UrlHead + "a.unity3d" becomes WWWHeader + "a.unity3d".
                if (!r.url.StartsWith("http"))
                {
                    r.url = Utils.WWWHeader + r.url.Substring(Utils.UrlHead.Length);
                    continue;
                }
                Debug.LogError("load error: " + r.www.error + " url:" + r.www.url);
            }
            else
            {
                // The cache key is r.url, which after a retry is the rewritten URL.
                wwwCache[r.url] = r;

                Debug.Log("loaded and cached url:" + r.url);
            }
            break;
        }

		prepLoad.Remove(r.url);
		foreach (CallBackHandler call in r.callBackHandler)
		{
			StartCoroutine(call(r));
		}
	}

	private void Update()
	{
		loadedResource = new List<Resource>();
		if (progressMap.Count > 0)
		{
			Resource r = null;
			foreach (KeyValuePair<Resource, List<ProgressHandler>> progressPair in progressMap)
			{
				r = progressPair.Key;
				WWW www = progressPair.Key.www;
				if (www.progress != 1)
				{
					foreach (ProgressHandler progress in progressPair.Value)
					{
                        if (progress != null)
                        {
						    progress(r, www.progress);
                        }
					}
				}
				else
				{
					foreach (ProgressHandler progress in progressPair.Value)
					{
                        if (progress != null)
                        {
						    progress(r, 1f);
                         }
                     }
					// Finished entries are removed after the loop because a Dictionary cannot be
					// modified while it is being enumerated.
					loadedResource.Add(r);
				}
			}
			foreach (Resource loaded in loadedResource)
			{
				progressMap.Remove(loaded);
			}
		}
	}
}
