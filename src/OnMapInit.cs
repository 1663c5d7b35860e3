/*
 * Drives the map selection screen: it fills the scrolling map list from a JSON map table chosen by
 * edition and mode, locks maps by best times, and starts matches. svOnEnable branches on the
 * user's taskid and Utils.Edition: it either opens a guide step and calls FlushMap, or shows or
 * hides the "sv" list. For each entry, FlushMap builds a classic or fun card, positions it by
 * sort_id, locks it by comparing times with the previous entry, and fills its labels, bars,
 * texture and ranking button. mapstart stores the clicked map in the static hideMapId, and
 * HideYinDao later uses it to close the guide image and send a two-car or four-car start request,
 * chosen by Utils.isFourCars.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// 场景初始化时的主加载器
/// </summary>
public class OnMapInit : MonoBehaviour
{
	/// <summary>
	/// Card prefabs: funPrefab is used for maptype 1 and classicPrefab for every other maptype.
	/// </summary>
	public GameObject classicPrefab;
	public GameObject funPrefab;
	public GameObject zhousaiItem;
    //解决判断主页是在加载界面还是在选择模式界面
    public static bool matchFlag = false;
	short weekmap;
    //解决主页引导时第一次进入界面跳过设置默认
    public static int hideMapId = 0;


	//新增两输赛道按钮
	public UIToggle toggle_four;
	public UIToggle toggle_two;
	void Start () 
	{
	}

	/// <summary>
	/// 半路切换到主页时设置赛道数动态开启
	/// </summary>
	void OnEnable()
	{
		// The toggles are synced to Utils.isFourCars only when GameStart.mapPanel exists.
		if(GameStart.mapPanel != null)
		{
			if(Utils.isFourCars)
			{
				toggle_four.value = true;
				toggle_two.value = false;
			}
			else
			{
				toggle_four.value = false;
				toggle_two.value = true;
			}
		}
	}

    void OnDisable()
    {
    }
	public void setFour()
	{
		// The error note is shown only when switching from two cars to four. The flag is set to
		// true either way.
		if(!Utils.isFourCars)
		{
			MainStart.ShowError(NoteDB.GetNote(18).text,null);
		}
		Utils.isFourCars=true;
	}
	public void setTwo()
	{
		Utils.isFourCars=false;
	}

	private void svStart(System.Object o)
	{
		Debug.Log("start");
		//change trafic
		againclick.Again();

	}

	private	void svOnEnable(System.Object o)
	{
        if (GameStart.mapPanel != null)
        {
            // taskid 1 or 3 opens the guide and calls FlushMap. Any other value below 3 hides
            // "sv", and any value above 3 shows "sv" and calls FlushMap.
            if (Singleton<GameUser>.Instance.taskid < 3)
            {
                if (Singleton<GameUser>.Instance.taskid == 1)
                {
					// Editions 0 and 1 use the xinshouyindao panel and edition 2 uses xinshouHK.
					// Any other edition gets neither a guide nor FlushMap here.
					if(Utils.Edition==0 || Utils.Edition == 1)
					{
						if(matchFlag)
						{
							// Cleared so the guide step opens only once for each time matchFlag is
							// set.
							matchFlag = false;
							//引导图打开第一步
							GameStart.xinshouyindao.gameObject.SetActive(true);
							FuckUtils.FetchControl<UIPanel>(GameStart.xinshouyindao.transform, "EP9-1").gameObject.SetActive(true);
						    
							//EP8-4 同步服务器话语
							NewBee dialog = NewBeeDB.GetDialog(6);          
							// The guide label shows the value of NewBeeDB dialog 6.
							FuckUtils.FetchControl<UILabel>(GameStart.xinshouyindao.transform, "EP9-1/txt").text = dialog.value;
						}
						FlushMap();
					}
					else if(Utils.Edition == 2)
					{
						GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
						FlushMap();
					}
                }
                else
                {
                    Transform lutu = transform.Find("sv");
                    lutu.gameObject.SetActive(false);
                }
            }
			else if (Singleton<GameUser>.Instance.taskid == 3)
            {
				if(Utils.Edition==0 || Utils.Edition == 1)
				{
					if(matchFlag)
					{
						matchFlag = false;
						//引导图打开第一步
						GameStart.xinshouyindao.gameObject.SetActive(true);
						FuckUtils.FetchControl<UIPanel>(GameStart.xinshouyindao.transform, "EP9-1").gameObject.SetActive(true);
						    
						//EP8-4 同步服务器话语
					    NewBee dialog = NewBeeDB.GetDialog(6);          
						FuckUtils.FetchControl<UILabel>(GameStart.xinshouyindao.transform, "EP9-1/txt").text = dialog.value;
					}
					FlushMap();
				}
				else if(Utils.Edition == 2)
				{
					GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
					FlushMap();
				}
            }
            else
            {
                Transform lutu = transform.Find("sv");
                lutu.gameObject.SetActive(true);
				FlushMap();
            }
        }
	}

	void FlushMap()
	{
		// The grid is placed at x = -(panel x) - 200 with y 0: a panel at x 150 puts the grid at x
		// -350.
		Transform grid = transform.Find("sv/grid");
		    //设置地图正弦容器位置
			UIPanel map_panel = transform.Find("sv").GetComponent<UIPanel>();
			Vector3 map_panel_pos = map_panel.transform.localPosition;
			Vector3 v_pos = grid.localPosition;
			v_pos.y = 0;
			v_pos.x = -map_panel_pos.x-200;
			grid.localPosition = v_pos;
		    

		if(grid != null)
		{
           
			// Children are detached before Destroy, so childCount drops at once and the loop ends.
			while(grid.transform.childCount>0)
			{
				Transform child = grid.transform.GetChild(0);
				child.parent = null;
				NGUITools.Destroy(child.gameObject);
			}

			int index = 0;
            // last holds the best time of the previous entry and starts at 99999. A card is locked
            // when last exceeds a nonzero map.time, or when last is 0. With map.time 90: a
            // previous best of 95 locks the card, 85 unlocks it, and 0 locks it.
            float last = 99999;
            JObject mapdef = null;
            // Editions 0 and 1 use MapDB when AutoOrControl is 1 and AutoMapDB otherwise. Edition
            // 2 uses HKMapDB or TWMapDB depending on countryName.
            if(Utils.Edition == 0 || Utils.Edition == 1)
            {
                if(Utils.AutoOrControl == 1)
                {
                    mapdef = MapDB.data;
                }else
                {
                    mapdef = AutoMapDB.data;
                }
            }
            else if(Utils.Edition == 2)
            {
                if(Utils.countryName == CountryName.hongkong)
                {
                    mapdef = HKMapDB.data;
                }
                else if(Utils.countryName == CountryName.taiwan)
                {
                    mapdef = TWMapDB.data;
                }
            }
			foreach(JObject o in mapdef.ToArray())
			{
				// Each entry is turned back into a string and deserialized into a Map. The locking
				// chain follows this array order, not sort_id.
				Map map = JsonConvert.DeserializeObject<Map>(o.ToString());
				GameObject prefab = classicPrefab;
				if(map.maptype == 1) prefab = funPrefab;
				GameObject mapItem  = NGUITools.AddChild(grid.gameObject, prefab) as GameObject;
				if(mapItem == null)
				{
					Debug.LogError("NGUITools create GameObject error");
					continue;
				}

				mapItem.name = map.id.ToString();
				// Cards are placed 380 units apart by sort_id: sort_id 3 gives x = 760.
				mapItem.transform.localPosition=new Vector3(map.sort_id-1,0,0)*(float)380;
				// If no mapstart is found among the children, the one on the "map" child is used.
				// Its type, 1 for classic and 2 for fun, chooses the guide image in mapstart.
				mapstart ms = mapItem.GetComponentInChildren<mapstart>();
				if( ms == null)
					ms = mapItem.transform.Find("map").GetComponent<mapstart>();

				ms.mapid = map.id;
				if(prefab == classicPrefab)
					ms.type = 1;
				else ms.type = 2;

                float mapbesttime = map.time;
                if ((last > mapbesttime && mapbesttime != 0) || last==0)
                {
					//未开启关卡逻辑。
					mapItem.transform.Find("mask").gameObject.SetActive(true);
					ms.lockmap = true;
					mapItem.transform.Find("mask/Label").GetComponent<UILabel>().text = map.info;
					mapItem.transform.Find("new").gameObject.SetActive(false);

                    // Both branches then load this map's own best time into last, which becomes
                    // the comparison value for the next entry.
                    last = Singleton<GameUser>.Instance.GetBestTimeOfMap(map.id);
                }
                else
                {
					mapItem.transform.Find("mask").gameObject.SetActive(false);
					ms.lockmap = false;
                    //根据玩家的进度，显示之
                    last = Singleton<GameUser>.Instance.GetBestTimeOfMap(map.id);
                    // The "new" badge shows only on unlocked maps that have no best time yet.
                    if (last == 0)
                    {
                        mapItem.transform.Find("new").gameObject.SetActive(true);
                    }
                    else
                    {
                        mapItem.transform.Find("new").gameObject.SetActive(false);
                    }
				}
				
				//为每个地图添加排行按钮
				paihang pp = FuckUtils.FetchControl<paihang>(mapItem, "paiming");
				pp.mapid = map.id;
				
				mapItem.transform.Find("Label").GetComponent<UILabel>().text = map.name;
                // Shows this map's best time, because last was just updated.
                mapItem.transform.Find("time").GetComponent<UILabel>().text = Utils.FormatTime(last);
                // Difficulty is on a scale of five: 3 fills the bar to 0.6.
                FuckUtils.FetchControl<UISlider>(mapItem.transform, "Progress Bar").value = map.difficulty / 5f;

                if (map.imgasset != String.Empty)
                {
                    mapItem.transform.Find("map").GetComponent<UITexture>().mainTexture = Resources.Load(map.imgasset) as Texture;
                }

				int mapstar = 0;
				// TryGetValue leaves 0 for maps with no star entry. Stars are on a scale of three:
				// 2 gives about 0.67.
				Singleton<GameUser>.Instance.mapStar.TryGetValue(map.id,out mapstar);
				
				FuckUtils.FetchControl<UISlider>(mapItem.transform,"Star").value = mapstar / 3f;
			}

            // Runs only after the loop, so every map card is present when UIBetterGrid.Start runs.
            grid.GetComponentInChildren<UIBetterGrid>().Start();
		}
	}

	/// <summary>
	/// Hides the zhousaimode panel and shows the map list again.
	/// </summary>
	public void OnClickNormalMode()
	{
		Transform zhousai = transform.Find("zhousaimode");
		zhousai.gameObject.SetActive(false);
		Transform sv = transform.Find("sv");
		sv.gameObject.SetActive(true);
	}

    /// <summary>
    /// 隐藏引导图，并且开始比赛
    /// </summary>
    public void HideYinDao(int mapid)
    {
        // A mapid of 0 means no map was recorded, so the guide stays open and no match is
        // requested.
        if (mapid == 0) return;
        //关闭引导图
        UIPanel yindao = FuckUtils.FetchControl<UIPanel>(this.transform, "yindaotu");
        if (yindao != null)
        {
            yindao.gameObject.SetActive(false);
        }
		//开始比赛
		if(Utils.isFourCars)
		{
			gnet.RequestStart4Match start2Request = new gnet.RequestStart4Match();
			start2Request.mid = Singleton<GameUser>.Instance.MatchID(0);
			start2Request.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
			start2Request.flag = short.Parse(Utils.gameMode.ToString());//判断流程-模式
			start2Request.mapid = (short)mapid;
			start2Request.rank = 0;
			Singleton<GameUser>.Instance.lastMapid = start2Request.mapid;
			MainStart.manager.SendProtocol(start2Request);
		}
		else
		{
	        gnet.RequestStartMatch startRequest = new gnet.RequestStartMatch();
	        startRequest.mid = Singleton<GameUser>.Instance.MatchID(0);
	        startRequest.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
	        startRequest.flag = short.Parse(Utils.gameMode.ToString());//判断流程-模式
	        startRequest.rank = 0;
	        startRequest.mapid = (short)mapid;
	        Singleton<GameUser>.Instance.lastMapid = startRequest.mapid;
	        MainStart.manager.SendProtocol(startRequest);
		}
    }

    /// <summary>
    /// Both wrappers pass hideMapId, which mapstart stores when a card is clicked during the guide.
    /// </summary>
    public void HideYinDao1()
    {
        HideYinDao(hideMapId);
    }
    public void HideYinDao2()
    {
        HideYinDao(hideMapId);
    }
}
