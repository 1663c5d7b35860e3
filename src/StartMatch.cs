/*
 * Moves the player from the menus into a race. Start checks power and durability, removes the menu
 * scene, loads GameScene additively, sets up the GameMatch panel, and then requests the map's
 * asset bundle. __CallBackHandler runs when the bundle arrives: it loads Main additively, adds the
 * road and audio components, starts the match with the bundle, and applies the map's render
 * settings. The static map and gameMatch fields carry state from Start to the callback, so a
 * second Start before the callback runs replaces the values it will use.
 */
using UnityEngine;
using System.Collections;

public class StartMatch
{   
    private static Map map;
    
    private static GameMatch gameMatch;
    
    /// <summary>
    /// Cleared when the power or durability check fails, so the rest of the coroutine loads
    /// nothing.
    /// </summary>
    private static bool state;
    
    /// <summary>
    /// Names of the scene objects that DestoryScene removes, separated by pipes.
    /// </summary>
    private static string destorys = "NGUIRoot|ShowPlace4";
    
    public static IEnumerator Start(int mapId,int roadIndex,string matchData,int aid = -1)
    {
		state =true;
        if (Singleton<GameUser>.Instance.Power == 0 || Singleton<GameUser>.Instance.Dura == 0)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(109),null);
			state = false;
            // This yield only waits one frame; the state flag is what stops the loading.
            yield return null;
        }
		if(state) {
			DestoryScene();
			GameStart.Reset();
			AsyncOperation ao = Application.LoadLevelAdditiveAsync("GameScene");
			// Waits until GameScene has finished loading before any of its UI is looked up.
			yield return ao;    
			GameObject game_ui = GameMatch.game_ui;
			game_ui.active = true;
			// The game panel stays hidden behind a loading screen until the map bundle has been
			// handled; the boss flag chooses which loading screen is shown.
			game_ui.transform.Find("GamePanel").active = false;
			if (GameMatch.isBoss)
			{
				game_ui.transform.Find("bossloading").active = true;
			}
			else
			{
				game_ui.transform.Find("MapLoading").active = true;
			}
			gameMatch = game_ui.transform.Find("GamePanel").GetComponent<GameMatch>();
			gameMatch.roadIndex = roadIndex;
			gameMatch.mainCamera.active = false;
			gameMatch.matchData = matchData;
			GameMatch.aid = aid;
			map = MapDB.GetMap(mapId);
			string url = Utils.UrlHead + "NetAssets/MapScene/" + map.mapasset + ".unity3d";
			Utils.rm.LoadResourceAsync(url,__CallBackHandler,null,null);
		}
    }
    
    private static IEnumerator __CallBackHandler(Resource r)
    {
        if (r.www.error == null)
        {
			MainStart.waitingPanel.gameObject.SetActive(false);
            r.www.assetBundle.LoadAll();
            AsyncOperation ao = Application.LoadLevelAdditiveAsync("Main");
            yield return ao; 
            Debug.Log("Load Scene Completed!!!");
            GameObject raceHolder = GameObject.Find("3DRoot");
            raceHolder.AddComponent<RoadInfo>();
            raceHolder.AddComponent<AudioSource>();
            GameObject game_ui = GameMatch.game_ui;
            game_ui.active = true;
            game_ui.transform.Find("GamePanel").active = true;
            // Map type 0 gives GameType 0, and any other map type gives 1.
            GameType type = (GameType)(map.maptype == 0 ? 0 : 1);
            gameMatch.raceAsset = r.www.assetBundle;
            gameMatch.url = r.url;
            gameMatch.InitMatch(map,type);
            // The render settings are applied last, after the map scene and the match are set up.
            Singleton<RenderSetting>.Instance.Setting(map.id);
        }
        else
        {
            Debug.LogError(r.www.error);
        }
        yield return null;
    }
    private static void DestoryScene()
    {
        string[] array = destorys.Split(new char[] {'|'});
        foreach (string name in array)
        {
            UnityEngine.Object.DestroyImmediate(GameObject.Find(name));
        }
        UnityEngine.Object.DestroyImmediate(GameStart.vCamera);
        DestoryAtlas(ref GameStart.instance.atalas_chilun);
        DestoryAtlas(ref GameStart.instance.atalas_daolun);
        DestoryAtlas(ref GameStart.instance.atalas_luntai);
        DestoryAtlas(ref GameStart.instance.atalas_dianchi);
        DestoryAtlas(ref GameStart.instance.atalas_mada);
        DestoryAtlas(ref GameStart.instance.atalas_hujia);
        DestoryAtlas(ref GameStart.instance.atalas_zhouchen);
        // The atlas references are cleared first, so UnloadUnusedAssets can free assets that are
        // no longer referenced.
        Resources.UnloadUnusedAssets();
    }
    private static void DestoryAtlas(ref UIAtlas atlas)
    {
        atlas = null;
    }
}
