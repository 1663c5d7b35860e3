/*
 * Keeps one shared copy of the signed-in player's state and draws it into NGUI labels, sliders and
 * grids: role data, vehicles, gifts, stats, items, quests, currencies and car stats scaled by role
 * bonuses. Server replies come in through LoadBasicFromServer and LoadChiefFromServer.
 * LoadChiefFromServer starts a chain of two asset bundle loads, then InstallVehicles builds one
 * VehicleModel per car, picks the car on display, asks for mail and calls InstallFinished, which
 * sets the status to INITED and builds the main menu. Most preview, top-bar, stat and cp methods
 * dereference m_currentDisplayVehicle, so it must be set before they run. Stamina regenerates when
 * Update feeds elapsed real seconds, measured from m_sptime, into SpTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using gnet;
using GNET.Common;

public class GameUser:Singleton<GameUser>
{
	/// <summary>
	/// Static and writable, so any change to it moves the clamp in FlushSp and the point where
	/// Update stops regenerating.
	/// </summary>
	public static int SPLIMIT = 60;			//最大体力
	/// <summary>
	/// SpTime turns accumulated seconds into whole points by dividing by this value and shows the
	/// remainder as a mm:ss countdown.
	/// </summary>
	public static int SPROLLTIME = 5*60;	//恢复1次体力所需要的时间
	
	/// <summary>
	/// The account and response octets are only stored and returned through the two properties
	/// here.
	/// </summary>
	private GNET.Common.Octets m_account;
	public GNET.Common.Octets Response
	{
		set{m_response = value;}
		get{return m_response;}
	}
	public GNET.Common.Octets Account
	{
		set{m_account = value;}
		get{return m_account;}
	}
	private GNET.Common.Octets m_response;
	
	/// <summary>
	/// Reset and the server load methods replace these beans wholesale. m_props is the exception:
	/// it is reset in place and collects role bonuses through AddProps, and every derived stat
	/// property below reads it.
	/// </summary>
	public BasicRole m_br = new BasicRole();
	public Vehicles m_vehicles = new Vehicles();
	public GiftBean m_gift = new GiftBean();
	public StatBean m_stat = new StatBean();
	public RoleItems m_item = new RoleItems();
	public QuestsBean m_quest = new QuestsBean();
	public ExtraProp m_props = new ExtraProp();
	
	/// <summary>
	/// FlushAp and FlushTp add a delta to these and redraw their shop labels.
	/// </summary>
	public int ap;	//汽油币
	public int tp;	//车队币
	public int starNum;
	/// <summary>
	/// Not created here. BuildRole calls ContainsKey on it for any role with nonzero goodwill, so
	/// it must be assigned before the role grid is built.
	/// </summary>
	public Dictionary<int,gnet.BossInfo> allBossInfo;//个人所有bossId及混熟等级  
	public int taskid;//new player task
	public int task_state;//new player task state
	public bool isFirstBlood;//是否第一次一血
	/// <summary>
	/// Decides whether Update regenerates stamina (not in ORGIN), whether InstallFinished switches
	/// to the main view (only from ORGIN) and whether FlushMoney reports daily progress (only in
	/// INITED).
	/// </summary>
	private UserStatus status;
	public int mailid;
	public int matchid;//matchid
	public int vipExp;
	public int luckly;
	public int dailyTimes;
	public int dailyRank;
	public Daily GetDaily(){return m_quest.daily;}
	/// <summary>
	/// A flag of 0 stores and returns a fresh non-negative random int. Any other flag returns the
	/// stored value unchanged.
	/// </summary>
	public int MatchID(int _flag = 1)
	{
		if(_flag == 0)
		{
			matchid = new System.Random().Next();
			return matchid;
		}
		else
		{
			return matchid;
		}
	}

	/// <summary>
	/// Keyed by car id and sorted, so the fallback in InstallVehicles and DelVehicle picks the
	/// smallest id. Each model's m_displayidx is its slot in the preview row, numbered from 0 in
	/// the order the cars were installed.
	/// </summary>
	public SortedDictionary<int,VehicleModel> m_vehiclemodels = new SortedDictionary<int, VehicleModel>();
	public VehicleModel m_currentDisplayVehicle;
	public VehicleModel previousVehicle;
	/// <summary>
	/// Page-dot sprites made by FlushVehicleHint. A dot's list position is matched against
	/// m_displayidx to place the highlight.
	/// </summary>
	List<UISprite> hintControls = new List<UISprite>();
	public Dictionary<int,int> mapStar = new Dictionary<int,int>();//地图星星状态
	public int lastMapid;
	public GameObject m_spot;
	
	/// <summary>
	/// Returns the user to an empty state before a new login. Setting m_sptime to -1 stops Update
	/// from regenerating stamina until LoadBasicFromServer starts the clock again. ap, tp, matchid
	/// and the team fields are not touched.
	/// </summary>
	public void Reset()
	{
		lastMapid = 0;
		status = UserStatus.NULL;
		m_sptime = -1f;
		mailid = 0;
		m_br = new BasicRole();
		m_vehicles = new Vehicles();
		m_gift = new GiftBean();
		m_stat = new StatBean();
		m_item = new RoleItems();
		m_quest = new QuestsBean();
		
		m_vehiclemodels.Clear();
		// The spot is found by name on each reset instead of reusing the cached reference.
		m_spot = GameObject.Find("VehicleSpot");
		if(m_spot != null)
		{
			if(m_spot.transform.childCount > 0)
			{
				// Each child is detached before Destroy because Destroy only takes effect at the
				// end of the frame. Without the detach, childCount would never drop and the loop
				// would not end.
				while(m_spot.transform.childCount>0)
				{
					Transform t = m_spot.transform.GetChild(0);
					if(t != null)
					{
						t.parent = null;
						GameObject.Destroy(t.gameObject);
					}
				}
			}
		}
		
		// Empties the mail list, so that a later LoadMail, which sends mailid 0 after Reset or
		// FlushAll, can fill it from the start.
		if(GameStart.mailPanel != null)
		{
			mailgridview mgv = FuckUtils.FetchControl<mailgridview>(GameStart.mailPanel.transform,"mailbox/mailsv/mailgrid");
			if(mgv != null)
			{
				mgv.Clear();
			}
		}

		m_props.Reset();
	}

	/// <summary>
	/// Places the spot at (0,0,1.68) plus 2 units along the spot's own right axis for each display
	/// index. For example, index 3 gives the base plus 6 units along right. Mode 0 with a non-null
	/// go also shows only the displayed car's holder and hides the others. Both m_spot and
	/// m_currentDisplayVehicle must be set.
	/// </summary>
	public void MoveVCamera(GameObject go = null,int mode = 0)
	{
		int idx = m_currentDisplayVehicle.m_displayidx;
		Vector3 goTo = new Vector3(0f,0f,1.68f) + m_spot.transform.right * 2f * idx;
		
		if(mode == 0)
		{
			if(go!=null)
			{
				m_spot.transform.localPosition = goTo;
				foreach(KeyValuePair<int,VehicleModel> pair in GameUser.Instance.m_vehiclemodels)
				{
					if(pair.Value != GameUser.Instance.DisplayVehicle)
					{
						pair.Value.m_holder.SetActive(false);
					}
					else
					{
						pair.Value.m_holder.SetActive(true);
					}
				}
			}
			else
			{
				m_spot.transform.localPosition = goTo;
			}
		}
		else
		{
			m_spot.transform.localPosition = goTo;
		}
	}

	/// <summary>
	/// Steps back one car and wraps around: with 3 cars, index 0 goes to 2. The model is found by
	/// matching m_displayidx, so indexes must run without gaps from 0. The chosen key is saved with
	/// Utils.SaveLocalDisplayID, so InstallVehicles and FlushAll open on the same car next time.
	/// The previous holder is hidden only through MoveVCamera's go branch.
	/// </summary>
	public void PreviewPreviousCar(GameObject go)
	{
		if(m_currentDisplayVehicle == null)
		{
			return;
		}
		if(m_vehicles.cars.Count <= 1)
		{
			return;
		}
		int idx = m_currentDisplayVehicle.m_displayidx-1;
		if(idx < 0)
		{
			idx = m_vehicles.cars.Count-1;
		}
		bool foundIt = false;
		foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
		{
			if(idx == pair.Value.m_displayidx)
			{
				foundIt = true;
				pair.Value.m_holder.SetActive(true);
				m_currentDisplayVehicle = pair.Value;
				Utils.SaveLocalDisplayID(pair.Key);
				break;
			}
		}
		if(!foundIt)
		{
			return;
		}
		if(!m_currentDisplayVehicle.ModelLoaded)
		{
			// The chassis is loaded only when a car is first shown, so browsing pays the loading
			// cost one car at a time.
			m_currentDisplayVehicle.LoadChassis();
		}
		MoveVCamera(go);
		FlushTop();
		FlushNumOfCar();
	}


	/*	选车界面，浏览下一辆	*/
	public void PreviewNextCar(GameObject go)
	{
		if(m_currentDisplayVehicle == null)
		{
			return;
		}
		if(m_vehicles.cars.Count <= 1)
		{
			return;
		}
		// Steps forward one car and wraps around: with 3 cars, index 2 gives (2+1)%3 = 0. The
		// count comes from m_vehicles.cars, which is built in step with m_vehiclemodels.
		int idx = (m_currentDisplayVehicle.m_displayidx+1)%(m_vehicles.cars.Count);
		bool foundIt = false;
		foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
		{
			if(idx == pair.Value.m_displayidx)
			{
				foundIt = true;
				pair.Value.m_holder.SetActive(true);
				m_currentDisplayVehicle = pair.Value;
				Utils.SaveLocalDisplayID(pair.Key);
				break;
			}
		}
		if(!foundIt)
		{
			return;
		}
		if(!m_currentDisplayVehicle.ModelLoaded)
		{
			m_currentDisplayVehicle.LoadChassis();
		}
		MoveVCamera(go);
		FlushTop();
		FlushNumOfCar();
	}
	
	/// <summary>
	/// Shows the given model at the base position and stores it in previousVehicle.
	/// m_currentDisplayVehicle does not change, so MoveVCamera and FlushTop still use the current
	/// car's index and stats.
	/// </summary>
	public void PreviewPlayerCar(VehicleModel curCar){
		previousVehicle = curCar;
		m_currentDisplayVehicle.m_holder.SetActive(false);
		curCar.m_holder.SetActive(true);
		curCar.m_holder.transform.position = new Vector3(0f,0f,1.68f);
		MoveVCamera();
		FlushTop();
	}
	
	public BasicRole GetBasicRole
	{
		get{return m_br;}
		set{m_br = value;}
	}
	public Vehicles GetVehicles
	{
		get{return m_vehicles;}
	}
	public int Money
	{
		get{return m_br.money;}
	}
	public VehicleModel DisplayVehicle
	{
		get
		{
			return m_currentDisplayVehicle;
		}
	}
	/// <summary>
	/// Passing 0 makes each flush redraw from the current values without changing them.
	/// </summary>
	public void FlushTop()
	{
		FlushPower(0);
		FlushDura(0);
		FlushSp(0);
	}
	/// <summary>
	/// Fills the garage panel for the displayed car. Each shown stat is the bonus-scaled property
	/// times its Utils ratio, rounded to the nearest int. The flag is passed on to the part scroll
	/// refresh.
	/// </summary>
	public void FlushZuChe(int flag = 0)
	{
		VehicleModel vm = m_currentDisplayVehicle;
		if(vm == null)
		{
			return;
		}
		
		FuckUtils.FetchControl<UILabel>(GameStart.zuchePanel.transform,"left/cheming").text = vm.m_name;
		
		Transform t = GameStart.zuchePanel.transform.Find("left/shuxing");
		if(t != null)
		{
			int wsta = Mathf.RoundToInt(Wsta * Utils.STA_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"guowan").text = wsta.ToString();
	
			int acc = Mathf.RoundToInt(Acc * Utils.ACC_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"jiasu").text = acc.ToString();

			int burst = Mathf.RoundToInt(Burst * Utils.BURST_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"jisu").text = burst.ToString();
	
			int sta = Mathf.RoundToInt(Psta * Utils.STA_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"papo").text = sta.ToString();
			
			int zsta = Mathf.RoundToInt(Zsta * Utils.STA_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"zhixian").text = zsta.ToString();
				
			int mass = Mathf.RoundToInt(Mass * Utils.MASS_RATIO);
			FuckUtils.FetchControl<UILabel>(t,"zhongliang").text = mass.ToString();
			
			FuckUtils.FetchControl<UILabel>(t,"jiedian").text = GreenPower.ToString();
			FuckUtils.FetchControl<UILabel>(t,"naimo").text = GreenDura.ToString();
		}
		// Moves from left/shuxing up to its parent, so the exp paths below resolve under it.
		t = t.parent;
		NGUITools.SetActive(t.Find("exp").gameObject,true);
		int exp = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.exp;
	    int lvInt = int.Parse(Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.level.ToString());
	    int upExp = CarLevelExpDB.GetExp(lvInt);
	    FuckUtils.FetchControl<UILabel>(t,"exp/lvlabel").text = "LV."+lvInt;
	    // An upExp of 0 is treated as the top level: a full bar and the text "max". Otherwise 30
	    // exp toward 120 gives 0.25 and "30/120".
	    FuckUtils.FetchControl<UISlider>(t,"exp").value = upExp == 0? 1f : 1f *exp/upExp;
	    FuckUtils.FetchControl<UILabel>(t,"exp/explabel").text = upExp == 0? "max" : exp+"/"+upExp;
		if(null != GameStart.rg)
		{
			// The radar chart takes the same scaled stats as the labels, in this fixed order.
			GameStart.rg.data = new System.Collections.Generic.List<float>(){
				Acc * Utils.ACC_RATIO,
				Wsta * Utils.STA_RATIO,
				Psta * Utils.STA_RATIO,
				Mass * Utils.MASS_RATIO,
				Zsta * Utils.STA_RATIO,
				Burst * Utils.BURST_RATIO,
			};
		}
		
		FuckUtils.UpdateCarPartScroll(flag);
		FlushCp(0);
		FlushBriefAttribute();
	}
	
	//刷新简要属性
	public void FlushBriefAttribute()
	{
		BriefAttribute briefAt = FuckUtils.FetchControl<BriefAttribute>(GameStart.zuchePanel.transform,"left/jianyaoshuxing");
		if(briefAt != null)
		{
			briefAt.SetCurrentCar();
		}
	}

	/*	成就界面	*/
	public void FlushArchivement()
	{
		Transform t = null;
		Transform grid = GameStart.chengjiuPanel.transform.Find("center/sv/grid");
		if(grid != null)
		{
			while(grid.childCount>0)
			{
				Transform tmp = grid.GetChild(0);
				if(tmp != null)
				{
					tmp.parent = null;
				}
				// Only the child detached when the grid becomes empty is kept as the template; all
				// earlier ones are destroyed.
				if(grid.childCount == 0)
				{
					t = tmp;
				}
				else
				{
					NGUITools.Destroy(tmp.gameObject);
				}
			}
		}
		else
		{
			Debug.LogError("FlushArchivement error for structure of center/sv/grid does not exists.");
			return;
		}
		if(t == null)
		{
			return;
		}
		int i =0;
		foreach(Newtonsoft.Json.Linq.JObject data in ArchiveDB.data.ToArray())
		{
			Archive a = Newtonsoft.Json.JsonConvert.DeserializeObject<Archive>(data.ToString());
			if(a != null)
			{
				GameObject childT = NGUITools.AddChild(grid.gameObject,t.gameObject);
				if(childT != null)
				{
					childT.transform.localPosition = new Vector3(0,-104*i++,0);
					childT.name = a.id.ToString();
					FuckUtils.FetchControl<UILabel>(childT,"chengjiutiaojian").text = a.desc;
					string v = "0";
					// TryGetValue sets v to null when the id is missing, because null is the
					// default for an out string. That is why "0" is substituted on the next line.
					m_stat.stats.TryGetValue((short)a.id,out v);
					FuckUtils.FetchControl<UILabel>(childT,"jindu").text = string.Format("{0}/{1}",v==null?"0":v,a.max);
					FuckUtils.FetchControl<UISprite>(childT,"chengjiuiconimg").spriteName = a.imgasset;
					// 100/255 dims rows that are not complete. Full alpha is set below once the
					// parsed stat is at least a.max.
					childT.GetComponent<UIWidget>().alpha = 100.0f / 255.0f;
					if(m_stat.stats.ContainsKey((short)a.id))
					{
						int rt =0;
						int.TryParse(m_stat.stats[(short)a.id],out rt);
						if(rt >= a.max)
						{
							childT.GetComponent<UIWidget>().alpha = 1;
						}
					}
				}
			}
		}
		grid.GetComponent<UIGrid>().Reposition();
		t.parent = null;
		NGUITools.Destroy(t.gameObject);
	}
	
	/// <summary>
	/// Sends the current role id as the racer and hides the loading screen. LoadBasicFromServer
	/// calls it after a fresh role arrives.
	/// </summary>
	public void SetRacerToServer()
	{
		int sex = Singleton<GameUser>.Instance.m_br.sex;
		RequestSetRacer rfs = new RequestSetRacer();
		rfs.racer = sex;
		MainStart.manager.SendProtocol(rfs);
		MainStart.Loading(false);
	}
	
	/// <summary>
	/// The server role is taken as it comes except sex, which is replaced with the locally chosen
	/// role id. SpTime(-1) first turns the server-sent stamina seconds into points; then the
	/// regeneration clock starts from now.
	/// </summary>
	public void LoadBasicFromServer(ReturnBasicRole rbr)
	{
		m_br = rbr.role;
		m_br.sex = (short)(Utils.GetRoleID());
		SpTime(-1);//-1 form server
		m_sptime = Time.realtimeSinceStartup;
		SetRacerToServer();
	}
	/// <summary>
	/// Stores the vehicle, gift, stat and item beans, then starts the chain AllCars bundle, then
	/// CarParts bundle, then InstallVehicles.
	/// </summary>
	public void LoadChiefFromServer(ReturnVehicleInfo rvi)
	{
		Debug.Log("************************************************************************************");
		m_vehicles = rvi.info;
		m_gift = rvi.gift;
		m_stat = rvi.stat;
		m_item = rvi.item;
		Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/Car/CarPart/AllCars.unity3d",__CompleteLoadAllCars);
	}
	IEnumerator __CompleteLoadAllCars(Resource r)
	{
		try
		{
			// A load error shuts down only for http URLs. For other URLs the chain stops here and
			// the car parts bundle is not requested.
			if(r.www.error != null)
			{
				if(r.url.StartsWith("http")){
					MainStart.Shutdown(true,true);
				}
			}
			else
			{
				Debug.Log("__CompleteLoadAllCars "+r.url+" \n Utils.rm.wwwCache[r.url].async().as = "+r.www.assetBundle);
				PrefabDB.AddAssetBundle("allcars",r.www.assetBundle);
				Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/Car/CarPart/CarParts.unity3d",__CompleteLoadCarParts);
			}
		}
		catch(Exception ex)
		{
			Debug.LogError(ex.StackTrace);
			MainStart.Shutdown(true,true);
		}
		// All the work runs before this single yield, so the coroutine finishes in one step.
		yield return null;
	}
	
	IEnumerator __CompleteLoadCarParts(Resource r)
	{
		Debug.Log("************************************************************************************");
		try
		{
			if(r.www.error != null)
			{
				if(r.url.StartsWith("http")){
					MainStart.Shutdown(true,true);
				}
			}
			else
			{
				Debug.Log("__CompleteLoadCarParts "+r.url+" \n Utils.rm.wwwCache[r.url].async().as = "+r.www.assetBundle);
				PrefabDB.AddAssetBundle("carparts",r.www.assetBundle);
				InstallVehicles();
			}
		}
		catch(Exception ex)
		{
			Debug.LogError(ex.StackTrace);
			MainStart.Shutdown(true,true);
		}
		// Runs on success and on failure, because it sits after the catch.
		GameStart.instance.showView();
		yield return null;
	}
	
	/// <summary>
	/// Rebuilds the role cards from a single template child, one card per role id 1..RoleDB.Size(),
	/// 240 units apart. The role whose id equals Size has all its badges hidden. Other roles show
	/// upgrade if a gift exists for them, a price if they are a normal locked role, or friendship
	/// progress if they are a boss role. The selected role is marked and its bonuses are added to
	/// m_props.
	/// </summary>
	public void BuildRole()
	{
		UIGrid rgrid = FuckUtils.FetchControl<UIGrid>(GameStart.rolePanel.transform,"scrollpanel/racergrid");
		if(rgrid != null)
		{
			// DestroyImmediate and detaching lower childCount at once, so the loop leaves exactly
			// one child to use as the template.
			while(rgrid.transform.childCount>1)
			{
				Transform t = rgrid.transform.GetChild(0);
				t.parent = null;
				GameObject.DestroyImmediate(t.gameObject);
			}
			GameObject go = rgrid.transform.GetChild(0).gameObject;
			for(int i=0; i<RoleDB.Size(); ++i)
			{
				Role role = RoleDB.GetRole(i+1);

				if(role == null){continue;}
				GameObject ctr = GameObject.Instantiate(go) as GameObject;
				ctr.transform.localPosition = new Vector3(i*240,0,0);
				FuckUtils.FetchControl<UILabel>(ctr.transform,"cheshouming").text = role.name;
				FuckUtils.FetchControl<UISprite>(ctr.transform,"cheshouimg").spriteName = role.imgasset;
				
				if(role.id == RoleDB.Size())
				{
					ctr.transform.Find("shengji").gameObject.SetActive(false);
					ctr.transform.Find("jiesuo").gameObject.SetActive(false);
					ctr.transform.Find("yixuanze").gameObject.SetActive(false);
					ctr.transform.Find("boss").gameObject.SetActive(false);
					ctr.transform.Find("huode").gameObject.SetActive(false);
				}
				else
				{
					ctr.GetComponent<roleSelectEvent>().id = i+1;
					FuckUtils.FetchControl<showDetail>(ctr,"shengji").id = i+1;
					FuckUtils.FetchControl<showDetail>(ctr,"jiesuo").id = i+1;
					FuckUtils.FetchControl<showDetail>(ctr,"huode").id = i+1;
					if(m_gift.gifts.ContainsKey(i+1))
					{
						ctr.transform.Find("shengji").gameObject.SetActive(true);
						ctr.transform.Find("jiesuo").gameObject.SetActive(false);
					}
					else
					{
						if(role.goodwill == 0)//not boss
						{
							ctr.transform.Find("shengji").gameObject.SetActive(false);
							ctr.transform.Find("jiesuo").gameObject.SetActive(true);
							// A positive gold price shows code 0's sprite with the price.
							// Otherwise code 1's sprite is shown with the gem cost.
							if(role.price>0)
							{
								FuckUtils.FetchControl<UISprite>(ctr,"jiesuo/jiesuoimg").spriteName = ServerCodeDB.GetCodeInfo(0);
								FuckUtils.FetchControl<UILabel>(ctr,"jiesuo/jiesuoprice").text = role.price.ToString();
							}
							else
							{
								FuckUtils.FetchControl<UISprite>(ctr,"jiesuo/jiesuoimg").spriteName = ServerCodeDB.GetCodeInfo(1);
								FuckUtils.FetchControl<UILabel>(ctr,"jiesuo/jiesuoprice").text = role.gem.ToString();
							}
						}
						else
						{
							UILabel boss_label = ctr.transform.Find("boss/haoganPB/haogan").GetComponent<UILabel>();
							UIProgressBar boss_hg = ctr.transform.Find("boss/haoganPB").GetComponent<UIProgressBar>();
							BossDialog bossSkill = BossDialogDB.GetDialog(role.bossid);
							// Friendship thresholds are separated by '|' and indexed by
							// friendlevel. In this branch friendlevel is at most 4, so the ternary
							// always picks friendlevel. For example, thresholds
							// {"50","100","200"}, level 1 and friendship 40 give "40/100" and a
							// bar of 0.4.
							string[] fbStar = bossSkill.goodwill.Split('|');
							
							ctr.transform.Find("boss").gameObject.SetActive(true);
							ctr.transform.Find("huode").gameObject.SetActive(false);
							
							if(allBossInfo.ContainsKey(role.bossid))
							{
								foreach(KeyValuePair<int, BossInfo> kvp in allBossInfo)
								{ 
									if(kvp.Key == role.bossid)
									{ 
										if(kvp.Value.friendlevel <= 4)
										{
											boss_label.text = string.Concat(kvp.Value.friendship,"/",fbStar[kvp.Value.friendlevel < 5 ? kvp.Value.friendlevel : kvp.Value.friendlevel - 1]);
											boss_hg.value = (1f * kvp.Value.friendship / int.Parse(fbStar[kvp.Value.friendlevel < 5 ? kvp.Value.friendlevel : kvp.Value.friendlevel - 1]));
										
											// All five heart icons are hidden and rewound first.
											// Then the first friendlevel of them are shown and
											// played, so leftovers from the template never stay
											// visible.
											for(int j = 1;j <= 5;j++)
											{
												ctr.transform.Find("boss/haoganPB/hgd/h"+j).gameObject.SetActive(false);
												FuckUtils.FetchControl<UITweener>(ctr.transform,"boss/haoganPB/hgd/h"+j).ResetToBeginning();
											}
											
											for(int j = 1;j <= kvp.Value.friendlevel;j++)
											{
												ctr.transform.Find("boss/haoganPB/hgd/h"+j).gameObject.SetActive(true);
												FuckUtils.FetchControl<UITweener>(ctr.transform,"boss/haoganPB/hgd/h"+j).Play(true);
											}
										}
										else
										{ 
											ctr.transform.Find("boss").gameObject.SetActive(false);
											ctr.transform.Find("huode").gameObject.SetActive(true);
										}
									}
								}
							}
							else
							{
								// A boss with no entry shows 0 against the first threshold, with
								// no hearts.
								boss_label.text = string.Concat(0,"/",fbStar[0]);
								boss_hg.value = 0f;
								
								for(int j = 1;j <= 5;j++)
								{
									ctr.transform.Find("boss/haoganPB/hgd/h"+j).gameObject.SetActive(false);
								}
							}
						}
					}

					if(m_br.sex == i+1)
					{
						ctr.transform.Find("yixuanze").gameObject.SetActive(true);
						int level = 1;
						// TryGetValue overwrites level with 0 when the role has no gift entry, so
						// the initial 1 only holds when the key exists.
						m_gift.gifts.TryGetValue((int)m_br.sex,out level);
						m_props.AddProps(role,level);
					}
					else
					{
						ctr.transform.Find("yixuanze").gameObject.SetActive(false);
					}
				}
				FuckUtils.AddChild(rgrid.gameObject,ctr);
			}
			go.transform.parent = null;
			GameObject.Destroy(go);
		}
		rgrid.Reposition();
	}
	
	public UserStatus Status
	{
		get { return status; }
		set { status = value; }
	}
	
	/// <summary>
	/// Adds a signed delta to money; 0 only redraws. Once INITED, spending is reported to one daily
	/// counter as its absolute value and earning to another. For example, -50 reports 50 to
	/// ST_DAILY_9.
	/// </summary>
	public void FlushMoney(int _money)
	{
		if(_money != 0)
		{
			m_br.money = m_br.money + _money;
		}
		
		if((Singleton<GameUser>.Instance.status == UserStatus.INITED) && _money != 0)
		{
			if(_money < 0)
			  DailyHYDView.UpdateDaily(ST_type.ST_DAILY_9,Mathf.Abs(_money));
			if(_money > 0)
			  DailyHYDView.UpdateDaily(ST_type.ST_DAILY_3,_money);
		}
		
		UILabel monenyNo = FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bg/b/goldpanel/goldno");
		if(monenyNo != null)
		{
			monenyNo.text = m_br.money.ToString();
		}
	}
	
	public int Gem
	{
		get {return m_br.gem;}
	}
	
	public int GemBuyGoldPrice;
	
	/// <summary>
	/// Stores the price and shows it on the gold purchase panel, if that label exists.
	/// </summary>
	public void SetGemBuyGoldPrice(int _GemBuyGoldPrice)
	{
		GemBuyGoldPrice = _GemBuyGoldPrice;
		
		UILabel goldPrice = FuckUtils.FetchControl<UILabel>(GameStart.goldPanel.transform,"goumai/Label");
		if(goldPrice != null)
		{
			goldPrice.text =  _GemBuyGoldPrice.ToString();
		}
	}
	
	/// <summary>
	/// Adds a signed delta to gems; 0 only redraws the top-bar count.
	/// </summary>
	public void FlushGem(int _gem)
	{
		if(_gem != 0)
		{
			m_br.gem += _gem;
		}
		
		UILabel gemNo = FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bg/b/rmbpanel/rmbno");
		if(gemNo != null)
		{
			gemNo.text =  m_br.gem.ToString();
		}
	}
	
	/// <summary>
	/// The slider is the luck value divided by SystemPropertyDB entry 8 parsed as an int, and the
	/// label shows "luck/that value".
	/// </summary>
	public void SetLuckly(int _luckly)
	{
		luckly = _luckly;
		
		UISlider luckSlider = FuckUtils.FetchControl<UISlider>(GameStart.shangchengPanel.transform, "niudanpanel/niudanfenyePanel/center_car/xinyunzhi");
		UILabel luckLabel = FuckUtils.FetchControl<UILabel>(GameStart.shangchengPanel.transform,"niudanpanel/niudanfenyePanel/center_car/xinyunzhi/zhi");
		
		if(luckSlider != null)
		{
			luckSlider.value = (1f * _luckly / int.Parse(SystemPropertyDB.getValue(8)));
		}
		if(luckLabel != null)
		{
			luckLabel.text = string.Concat(_luckly,"/",int.Parse(SystemPropertyDB.getValue(8)));
		}
	}
	
	/*	汽油币	*/
	public void FlushAp(int _ap)
	{
		if(_ap != 0)
		{
			ap = ap + _ap;
		}
		Debug.Log("ap+++++++++++++++++:"+ap);
		
		UILabel UI_AP = FuckUtils.FetchControl<UILabel>(GameStart.shangchengPanel.transform,"apshangdian/appanel/apno");
		if(UI_AP != null)
		{
			UI_AP.text = ap.ToString();
		}
	}
	
	/*	车队币	*/
	public void FlushTp(int _tp)
	{
		if(_tp != 0)
		{
			tp = tp +_tp;
		}
		Debug.Log("tp+++++++++++++++++:"+tp);
		
		UILabel UI_TP = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"cdscPanel/tppanel/tpno");
		if(UI_TP != null)
		{
			UI_TP.text = tp.ToString();
		}
	}
	
	public int getAp()
	{
		return ap;
	}
	
	public int getTp()
	{
		return tp;
	}
	
	/// <summary>
	/// Real-time mark from which Update counts regeneration seconds. Any negative value switches
	/// regeneration off.
	/// </summary>
	float m_sptime = -1;
	/// <summary>
	/// Adds a signed stamina delta and returns true once the result reaches SPLIMIT, clamping it
	/// there. Spending from exactly full restarts the clock, because Update does not advance
	/// m_sptime while stamina is full. For example, sp 60 spending 6 resets the clock and leaves
	/// 54, while 58 gaining 5 becomes 60 and returns true. Only values above the cap are clamped,
	/// and only when the delta is nonzero.
	/// </summary>
	public bool FlushSp(int _sp)
	{
		bool fullSp = false;
		if(_sp != 0)
		{
			if(_sp < 0)
			{
				if (m_br.sp == SPLIMIT)//recover from full sp
				{
					m_sptime = Time.realtimeSinceStartup;
				}
			}
			m_br.sp += _sp;
			if(m_br.sp >= SPLIMIT)
			{
				fullSp = true;
				m_br.sp = SPLIMIT;
			}
		}
		UILabel ui_sp = FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bg/a/jinglizhibg/spno");
		if(ui_sp != null)
		{
			ui_sp.text  = "x"+m_br.sp.ToString();
		}
		
		Debug.Log("sp: "+m_br.sp);
		return fullSp;
	}
	
	/// <summary>
	/// Adds the delta without the SPLIMIT clamp or the clock reset, so stamina can go past the cap.
	/// The return value is always false.
	/// </summary>
	public bool ForceFlushSp(int _sp)
	{
		bool fullSp = false;
		if(_sp != 0)
		{                                   
			m_br.sp += _sp; 
		}
		UILabel ui_sp = FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bg/a/jinglizhibg/spno");
		if(ui_sp != null)
		{
			ui_sp.text  = "x"+m_br.sp.ToString();
		}
		
		Debug.Log("sp: "+m_br.sp);
		return fullSp;
	}
	
	/// <summary>
	/// Sets endurance (property 2) of each part with a positive maxEndure back to that maximum,
	/// then writes the bonus-scaled MaxDura, cut to int, as the car's dura.
	/// </summary>
	public void Repair()
	{
		foreach(KeyValuePair<int,CarPart> pair in m_currentDisplayVehicle.m_parts)
		{
			if(pair.Value.maxEndure>0)
			{
				if(m_currentDisplayVehicle.m_vehicle.accs.ContainsKey(pair.Key))
				{
					m_currentDisplayVehicle.m_vehicle.accs[pair.Key].property[2] = pair.Value.maxEndure;
				}
				else
				{
					Debug.LogError("fatal error in Repair: m_part is not consistant with m_vehicle");
				}
			}
		}
		Singleton<GameUser>.Instance.FlushDura((int)MaxDura);
	}
	
	/// <summary>
	/// Recharges the first part with positive maxPower that the vehicle's accessories contain; the
	/// break stops after that part. If the part's spendPower is not positive, the car's maxpower
	/// and the part's property 7 both drop by 10; property 7 is created as -10 if absent. Property
	/// 1 is then set to the new bonus-scaled MaxPower. For example, maxpower 100 with no bonus
	/// becomes 90 and property 1 becomes 90.
	/// </summary>
	public void ChargePower()
	{
		foreach(KeyValuePair<int,CarPart> pair in m_currentDisplayVehicle.m_parts)
		{
			if(pair.Value.maxPower > 0)
			{
				if(m_currentDisplayVehicle.m_vehicle.accs.ContainsKey(pair.Key))
				{
					if(pair.Value.spendPower <= 0)
					{
						m_currentDisplayVehicle.maxpower -= 10;
						if(m_currentDisplayVehicle.m_vehicle.accs[pair.Key].property.ContainsKey(7))//sub spendPower
						{
							m_currentDisplayVehicle.m_vehicle.accs[pair.Key].property[7] -= 10;
						}
						else
						{
							m_currentDisplayVehicle.m_vehicle.accs[pair.Key].property[7] = -10;
						}
					}
					m_currentDisplayVehicle.m_vehicle.accs[pair.Key].property[1] = MaxPower;
					break;
				}
				else
				{
					Debug.LogError("fatal error in Repair: m_part is not consistant with m_vehicle");
				}
			}
		}
		Singleton<GameUser>.Instance.FlushPower((int)MaxPower);
	}

	/// <summary>
	/// A non-negative argument replaces the stored seconds, while -1 keeps the server's value.
	/// Whole points are handed to FlushSp and the remainder is kept. For example, 730 seconds gives
	/// 2 points and 130 left over, so the countdown shows 300-130 = 170 seconds, "02:50". When
	/// stamina ends up full, "05:00" is shown instead.
	/// </summary>
	public void SpTime(int _s)
	{
		if(_s >= 0)
		{
			m_br.sptime = _s;
		}
		bool fullSp = false;
		if(m_br.sptime >= SPROLLTIME)
		{
			int sp = m_br.sptime / SPROLLTIME;
			m_br.sptime = m_br.sptime - sp * SPROLLTIME;
			fullSp = FlushSp(sp);
		}
		
		int minute = (SPROLLTIME - m_br.sptime) / 60;
		
		int second = SPROLLTIME - m_br.sptime - minute * 60;
		if(fullSp)
		{
			minute = SPROLLTIME / 60;
			second = 0;
		}
		
		UILabel UI_time = FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bg/a/jinglizhibg/time");
		if(UI_time != null)
		{
			UI_time.text  = (minute<10?"0"+minute.ToString():minute.ToString())
			+":"+(second<10?"0"+second.ToString():second.ToString());
		}
	}
	
	/// <summary>
	/// _p is the new absolute power, not a delta, and 0 only redraws. The bar is Power/MaxPower.
	/// The pulse tween runs while Power is 15 or less in absolute units, not as a fraction.
	/// </summary>
	public void FlushPower(int _p)
	{
		VehicleModel vm = m_currentDisplayVehicle;
		if(vm == null)
		{
			return;
		}
		if(_p != 0)
		{
			vm.power = _p;
		}
		FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bottom/a/dian/dianlabel").text = Mathf.RoundToInt(Power)+"/"+MaxPower;
		UISlider ui_power = FuckUtils.FetchControl<UISlider>(GameStart.topbar,"bottom/a/dian");
		if(ui_power != null)
		{
			ui_power.value = Power / MaxPower;
		}
		UITweener tw = FuckUtils.FetchControl<UITweener>(GameStart.topbar,"bottom/a/dian/Foreground");
		if(Power <= 15f)
		{
			if(tw != null)
			{
				tw.enabled = true;
				tw.Play(true);
			}
		}
		else if(tw != null)
		{
			tw.ResetToBeginning();
			tw.enabled = false;
		}
	}
	
	/// <summary>
	/// Works like FlushPower, for durability.
	/// </summary>
	public void FlushDura(int _p)
	{
		VehicleModel vm = m_currentDisplayVehicle;
		if(vm == null)
		{
			return;
		}
		if(_p != 0)
		{
			vm.dura = _p;
		}
		FuckUtils.FetchControl<UILabel>(GameStart.topbar,"bottom/a/naijiu/xiulabel").text = Mathf.RoundToInt(Dura)+"/"+MaxDura;
		UISlider ui_dura = FuckUtils.FetchControl<UISlider>(GameStart.topbar,"bottom/a/naijiu");
		if(ui_dura != null)
		{
			ui_dura.value = Dura / MaxDura;
		}
		UITweener tw = FuckUtils.FetchControl<UITweener>(GameStart.topbar,"bottom/a/naijiu/Foreground");
		if(Dura <= 15f)
		{
			if(tw != null)
			{
				tw.enabled = true;
				tw.Play(true);
			}
		}
		else if(tw != null)
		{
			tw.ResetToBeginning();
			tw.enabled = false;
		}
	}
	
	/// <summary>
	/// Adds bonuses only for the currently selected role, at its gift level. The gifts indexer
	/// requires an entry for id.
	/// </summary>
	public void FlushRole(int id)
	{
		if(id != m_br.sex)
		{
			return;
		}
		Role role = RoleDB.GetRole(id);
		if(role != null)
		{
			m_props.AddProps(role,Singleton<GameUser>.Instance.m_gift.gifts[id]);
		}
	}
	
	
	/// <summary>
	/// Does nothing if the role is already selected. Otherwise m_props is rebuilt from scratch, so
	/// only the new role's bonus applies. Grid child i is taken to be role i+1, the order BuildRole
	/// creates them in. The server is not told here.
	/// </summary>
	public void SelectRole(int id)
	{
		int oldRoleId = -1;
		if(m_br.sex != id)
		{
			oldRoleId = m_br.sex;
		}
		else
		{
			return;
		}
		m_br.sex=(short)id;
		
		UIGrid rgrid = FuckUtils.FetchControl<UIGrid>(GameStart.rolePanel.transform,"scrollpanel/racergrid");
		if(rgrid != null)
		{
			m_props.Reset();
			for(int i=0; i<RoleDB.Size(); ++i)
			{
				Role role = RoleDB.GetRole(i+1);
				if(m_br.sex == i+1)
				{
					rgrid.transform.GetChild(i).Find("yixuanze").gameObject.SetActive(true);
					m_props.AddProps(role,m_gift.gifts[m_br.sex]);
				}
				else if(oldRoleId == i+1)
				{
					rgrid.transform.GetChild(i).Find("yixuanze").gameObject.SetActive(false);
				}
				else
				{
					rgrid.transform.GetChild(i).Find("yixuanze").gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Redraws stamina, countdown, money and gems without changing them, then rebuilds the role
	/// grid, top bar, garage panel and achievements. It runs at the end of InstallFinished.
	/// </summary>
	public void BuildMainMenu()
	{
		FlushSp(0);
		SpTime(-1);
		FlushMoney(0);
		FlushGem(0);

		BuildRole();
		FlushTop();
		FlushZuChe();
		FlushArchivement();
	}
	/// <summary>
	/// Logs a type-2 operation on the displayed car, drops the accessory and frees one slot in
	/// accslot key 0, the free-slot count.
	/// </summary>
	public void DelAcc(int aid)
	{
		DisplayVehicle.AddOperation(aid,2);
		m_vehicles.accs.Remove(aid);
		m_vehicles.accslot[0]+=1;
		Debug.Log("当前配件格数:"+m_vehicles.accslot[0].ToString());
		FlushZuChe();
	}
	/// <summary>
	/// Frees one slot per id. Unlike DelAcc, no operation is logged on the displayed car.
	/// </summary>
	public void DelAccs(List<int> aids)
	{
		foreach(int aid in aids)
		{
			m_vehicles.accs.Remove(aid);
			m_vehicles.accslot[0]+=1;
		}
		FlushZuChe();
	}
	/// <summary>
	/// Removes a car. The loop stops on the removed entry itself, so dis becomes its display index
	/// and the car's part count is returned to the free slots. Each remaining model at or beyond
	/// dis then moves down one index and 2 units along right, and the one that lands on dis becomes
	/// the displayed car. For example, removing index 1 of 4 turns 2 and 3 into 1 and 2 and shows
	/// the new index 1. Removing the last car, or an id that is not present, shows the car with the
	/// smallest id.
	/// </summary>
	public void DelVehicle(int vid)
	{
		m_vehicles.cars.Remove(vid);
		int dis = 999;
		bool found = false;
		foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
		{
			if(pair.Key == vid)
			{
				found = true;
				
				GameObject.Destroy (pair.Value.m_holder);
				
			}
			if(found)
			{
				dis = pair.Value.m_displayidx;
				pair.Value.m_displayidx = pair.Value.m_displayidx-1;
				int sp = pair.Value.m_displayidx;
				pair.Value.m_holder.transform.localPosition=new Vector3(sp*-2f,0,0);
				m_vehicles.accslot[0]+=(short)pair.Value.m_partCount;
				break;
			}
		}

		m_vehiclemodels.Remove(vid);
		bool isLessthanMe = true;
		foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
		{
			if(pair.Value.m_displayidx >= dis)
			{
				isLessthanMe = false;
				pair.Value.m_displayidx-- ;
				pair.Value.m_holder.transform.localPosition += m_spot.transform.right * 2f;
				if(pair.Value.m_displayidx == dis)
				{
					m_currentDisplayVehicle = pair.Value;
					m_currentDisplayVehicle.m_holder.gameObject.SetActive(true);
					if(!m_currentDisplayVehicle.ModelLoaded)
					{
						m_currentDisplayVehicle.LoadChassis();
					}
				}
			}
		}
		if(isLessthanMe)
		{
			foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
			{
				m_currentDisplayVehicle = pair.Value;
				m_currentDisplayVehicle.m_holder.gameObject.SetActive(true);
				if(!m_currentDisplayVehicle.ModelLoaded)
				{
					m_currentDisplayVehicle.LoadChassis();
				}
				break;
			}
		}
		// The garage panel is refreshed through SendMessage only while it is active.
		if(GameStart.zuchePanel.gameObject.activeSelf){
			GameStart.zuchePanel.SendMessage("FlushLanWei");
		}
		MoveVCamera(null,1);
		FlushNumOfCar();
	}
	/// <summary>
	/// The dictionary indexer requires aid to be present. Mode 1 only moves the spot; holder
	/// visibility is left as it was.
	/// </summary>
	public void SetCurrentVehicle(int aid)
	{
		VehicleModel vm = m_vehiclemodels[aid];
		if(vm != null)
		{
			m_currentDisplayVehicle = vm;
		}
		if(GameStart.zuchePanel.gameObject.activeSelf){
			GameStart.zuchePanel.SendMessage("FlushLanWei");
		}
		MoveVCamera(null,1);
		FlushNumOfCar();
	}
	/// <summary>
	/// Same rebuild as InstallVehicles, but first clears the models, hint dots and mail cursor and
	/// looks up the spot again, so it can run on a user who is already installed.
	/// </summary>
	public void FlushAll()
	{
		mailid = 0;
		m_vehiclemodels.Clear();
		hintControls.Clear();
		m_spot = GameObject.Find("VehicleSpot");
		Debug.Log("Flush ALl");
		int carIdx = 0;
		foreach(KeyValuePair<int,Vehicle> pair in m_vehicles.cars)
		{
			VehicleModel _vm = new VehicleModel();

			m_vehiclemodels.Add(pair.Key,_vm);
			_vm.InstallCar(pair.Key,pair.Value,carIdx++,false);
		}
		
		// Restores the saved display id, falling back to the smallest car id. This needs at least
		// one car.
		int localId = Utils.GetDisplayID();
		if(!m_vehiclemodels.ContainsKey(localId))
		{
			using(SortedDictionary<int,VehicleModel>.Enumerator e = m_vehiclemodels.GetEnumerator())
			{
				e.MoveNext();
				localId = e.Current.Key;
			}
		}
		m_currentDisplayVehicle = m_vehiclemodels[localId];		
		m_currentDisplayVehicle.LoadChassis();
		LoadMail();
		Singleton<GameUser>.Instance.InstallFinished();
	}
	
	/// <summary>
	/// Adds models to m_vehiclemodels without clearing it, and Dictionary.Add throws on duplicate
	/// keys, so it expects an empty dictionary, as after Reset.
	/// </summary>
	protected void InstallVehicles()
	{
		Debug.Log("INSTALL VEHILCES");
		int carIdx = 0;
		foreach(KeyValuePair<int,Vehicle> pair in m_vehicles.cars)
		{
			VehicleModel _vm = new VehicleModel();

			m_vehiclemodels.Add(pair.Key,_vm);
			_vm.InstallCar(pair.Key,pair.Value,carIdx++,false);
		}
		int localId = Utils.GetDisplayID();
		if(!m_vehiclemodels.ContainsKey(localId))
		{
			using(SortedDictionary<int,VehicleModel>.Enumerator e = m_vehiclemodels.GetEnumerator())
			{
				e.MoveNext();
				localId = e.Current.Key;
			}
		}
		m_currentDisplayVehicle = m_vehiclemodels[localId];		
		m_currentDisplayVehicle.LoadChassis();
		LoadMail();
		Singleton<GameUser>.Instance.InstallFinished();
	}
	
	/// <summary>
	/// Gives the accessory a new id from MaxAid, sets a PlayerPrefs flag keyed by the id text
	/// followed by the role id (aid 57 with role 12 gives "5712") and uses one free slot.
	/// </summary>
	public void InstallPart(Acc acc)
	{
		int maxaid = MaxAid();
		PlayerPrefs.SetInt(maxaid.ToString()+m_br.id.ToString(),1);
		m_vehicles.accs.Add(maxaid,acc);
		m_vehicles.accslot[0]-=1;
	}

	/// <summary>
	/// Builds the accessory from CarPartDB. Batteries start at full power in property 1, and any
	/// part with endurance starts at full endurance in property 2.
	/// </summary>
	public Acc InstallPart(int id)
	{
		int maxaid = MaxAid();
		PlayerPrefs.SetInt(maxaid.ToString()+m_br.id.ToString(),1);
		Acc acc = new Acc();
		acc.id = id;
		CarPart part = CarPartDB.GetPart(acc.id);
		CarPartType type = (CarPartType)part.partType;
		if(type == CarPartType.BATTERY)
		{
			acc.property[1] = part.maxPower;
		}
		if(part.maxEndure != 0)
		{
			acc.property[2] = part.maxEndure;
		}
		m_vehicles.accs.Add(maxaid,acc);
		m_vehicles.accslot[0]-=1;
		return acc;
	}


	/// <summary>
	/// Each part gets a new id; here only chassis parts get endurance set. The free-slot count
	/// drops by parts.Length - 2, so 5 parts use 3 slots. The car id is drawn after the parts, so
	/// it is larger than theirs. The new model is added at the last display index, and the
	/// displayed car does not change.
	/// </summary>
	public void InstallVehicle(int id,string[] parts)
	{
		Vehicle _v = new Vehicle(id, 0,1,0,new List<int>(),new Dictionary<int,Acc>());
		for(int i=0;i<parts.Length;++i)
		{
			Acc acc = new Acc();
			acc.id = int.Parse(parts[i]);
			CarPart part = CarPartDB.GetPart(acc.id);
			switch((CarPartType)part.partType)
			{
			case CarPartType.BATTERY:
				acc.property[1] = part.maxPower;
				break;
			case CarPartType.CHASSIS:
				acc.property[2] = part.maxEndure;
				break;
			}
			_v.accs.Add(MaxAid(),acc);
		}
		m_vehicles.accslot[0]-=(short)(parts.Length-2);
		int _vid = MaxAid();
		m_vehicles.cars.Add(_vid,_v);
		
		VehicleModel _vm = new VehicleModel();
		m_vehiclemodels.Add(_vid,_vm);
		_vm.InstallCar(_vid,_v,m_vehicles.cars.Count-1,false);

		Singleton<GameUser>.Instance.InstallFinished();
	}
	
	/// <summary>
	/// Shows only the displayed car's holder. It switches to the main view only on the first
	/// install from ORGIN, then sets INITED before BuildMainMenu, so FlushMoney calls from then on
	/// count toward daily progress.
	/// </summary>
	public void InstallFinished()
	{
		foreach(KeyValuePair<int,VehicleModel> pair in m_vehiclemodels)
		{
			if(pair.Value == m_currentDisplayVehicle)
			{
				pair.Value.m_holder.SetActive(true);
			}
			else
			{
				pair.Value.m_holder.SetActive(false);
			}
		}
		
		MoveVCamera();
		if(Status == UserStatus.ORGIN)
		{
			GameStart.Transmit(ViewIndex.MAINVIEW, null, true);
		}
		Status = UserStatus.INITED;
		Singleton<GameUser>.Instance.BuildMainMenu();
		FlushNumOfCar();
	}
	
	/// <summary>
	/// Shows "index+1/count", so the third of 5 cars reads "3/5". The arrows and counter are hidden
	/// when there is only one car.
	/// </summary>
	public void FlushNumOfCar()
	{
		int sp = m_vehiclemodels.Count;
		int thisSum = m_currentDisplayVehicle.m_displayidx+1;
		
		FuckUtils.FetchControl<UILabel>(GameStart.mainPanel.transform,"cheshu").text = thisSum+"/"+sp;
		
		GameStart.displayPanel.transform.Find("cheming").GetComponent<UILabel>().text = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_name;
		
		GameObject go1 = GameStart.mainPanel.transform.Find("youqie").gameObject;
		GameObject go2 = GameStart.mainPanel.transform.Find("zuoqie").gameObject;
		GameObject go3 = GameStart.mainPanel.transform.Find("cheshu").gameObject;
		if(m_vehiclemodels.Count == 1)
		{
			if(go1 != null)
			{
				go1.SetActive(false);
			}
			if(go1 != null)
			{
				go2.SetActive(false);
			}
			if(go3 != null)
			{
				go3.SetActive(false);
			}
		}
		else
		{
			if(go1 != null)
			{
				go1.SetActive(true);
			}
			if(go1 != null)
			{
				go2.SetActive(true);
			}
			if(go3 != null)
			{
				go3.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// With _create, it lays the dots out 40 units apart, centred on half the widget width: x
	/// starts at width/2 - (n-1)/2*40. For example, width 200 with 3 cars gives 60, 100 and 140.
	/// The first dot reuses the bg sprite and the rest are copies. In both modes the highlight
	/// moves to the dot whose list position equals the display index.
	/// </summary>
	public void FlushVehicleHint(bool _create = true)
	{
		if(_create)
		{
			hintControls.Clear();
		}
		GameObject xuandianOBJ = GameStart.mainPanel.transform.Find("yemianyuandian").gameObject;
		if(xuandianOBJ != null)
		{
			if(_create)
			{
				foreach(UISprite sp in hintControls)
				{
					if(sp.name.IndexOf("Clone") != -1)
					{
						sp.gameObject.transform.parent = null;
						NGUITools.Destroy(sp.gameObject);
					}
				}
				hintControls.Clear();
				UISprite spt = xuandianOBJ.transform.Find("bg").GetComponent<UISprite>();
				if(spt == null)
				{
					Debug.LogError("xuanding or bg control is not there");
					return;
				}
				Vector3 vp = Vector3.zero;
				vp.x = xuandianOBJ.GetComponent<UIWidget>().width/2;
				float disPerUI = 40f;
				float carSum = m_vehiclemodels.Count;
				carSum = (carSum - 1f)/ 2f;
				vp.x -= carSum * disPerUI;
				spt.transform.localPosition = vp;
				hintControls.Add(spt);
				for(int i=1;i<m_vehiclemodels.Count;++i)
				{
					vp.x+=disPerUI;
					GameObject go = GameObject.Instantiate(spt.gameObject) as GameObject;
					if(go != null)
					{
						go.transform.localPosition = vp;
						FuckUtils.AddChild(xuandianOBJ,go);
						hintControls.Add(go.GetComponent<UISprite>());
					}
				}
			}
			GameObject xuanding = xuandianOBJ.transform.Find("xuanding").gameObject;
			if(xuanding != null)
			{
				int i=0;
				foreach(UISprite spt in hintControls)
				{
					if(i == m_currentDisplayVehicle.m_displayidx)
					{
						xuanding.transform.localPosition = spt.transform.localPosition;
					}
					++i;
				}
				Debug.Log("current display:"+m_currentDisplayVehicle.m_displayidx+" aid:"+m_currentDisplayVehicle.m_aid);
			}
		}
	}
	
	/// <summary>
	/// Adds the whole seconds elapsed since m_sptime and moves m_sptime forward by the same amount,
	/// so fractions carry into the next call. For example, a mark of 100.0 at time 102.7 adds 2
	/// seconds and leaves the mark at 102.0. It pauses while racing, while in ORGIN and while
	/// stamina is full.
	/// </summary>
	public void Update()
	{
		if(Status != UserStatus.ORGIN && m_sptime >= 0 && !GameMatch.isRacing)
		{
			if(m_br.sp < SPLIMIT)
			{
				int sp = (int)(Time.realtimeSinceStartup- m_sptime);
				if(sp > 0)
				{
					m_sptime += sp;
					SpTime(m_br.sptime + sp);
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the accessory with the same id between vehicle v and the spare pool, whichever side it
	/// is on now. It is logged as an error if neither side has it.
	/// </summary>
	public void ExchangeAcc(int aid,Vehicle v)
	{
		if(v.accs.ContainsKey(aid))
		{
			Acc acc = v.accs[aid];
			v.accs.Remove(aid);
			m_vehicles.accs.Add(aid,acc);
		}
		else if(m_vehicles.accs.ContainsKey(aid))
		{
			Acc acc = m_vehicles.accs[aid];
			m_vehicles.accs.Remove(aid);
			v.accs.Add(aid,acc);
		}
		else
		{
			Debug.LogError("exchange acc error: aid("+aid);
		}
	}

	public void CloseAnimation()
	{
		// The bool test on a Unity object is also false for a destroyed component, not only for
		// null.
		InstallCarAnime ica = Singleton<GameUser>.Instance.DisplayVehicle.m_installAnimation;
		if(ica)
		{
			ica.CloseByStep();
		}
	}
	
	public int GetLeftAccSlot()
	{
		// Key 0 of accslot holds the free accessory slots, which the install and delete methods
		// adjust.
		return m_vehicles.accslot[0];
	}
	
	public int GetExtendAccSlot()
	{
		// The base of 60 plus any extra slots stored at key 1, which count as 0 when absent. For
		// example, 10 extra gives 70.
		short value = 0;
		m_vehicles.accslot.TryGetValue(1,out value);
		return (60 + value);
	}
	
	public int GetLeftCarSlot()
	{
		return m_vehicles.carslot-m_vehicles.cars.Count;
	}
	
	/// <summary>
	/// Pre-increments the shared counter, so every call uses up a new id. Accessories and vehicles
	/// draw from the same sequence.
	/// </summary>
	public int MaxAid()
	{
		return ++m_vehicles.maxid;
	}
	
	public int teamResourcesMatchType;
	public int lastGetResouces;
	public int lastTP;
	public int last3win ;
	public ReturnGetTeamInfo myTeamInfo;
	public gnet.TeamMem myTeamMem;
	public int sweeptime;
	public int currentSweepMapId;
	/// <summary>
	/// Asks for mail starting from mailid, which FlushAll and Reset set to 0 beforehand.
	/// </summary>
	public void LoadMail()
	{
		RequestMails rm = new RequestMails();
		rm.mailid = mailid;
		MainStart.manager.SendProtocol(rm);
	}
	
	/// <summary>
	/// Sets the chassis cp (property 3) to an absolute value and shifts maxcp by the difference.
	/// For example, old 20 and point 35 give property 35 and maxcp +15. A point of 0 or less only
	/// redraws SpendCp/MaxCp.
	/// </summary>
	public void FlushCp(float point)
	{
		if(point > 0)
		{
		float cp = 0;
		m_currentDisplayVehicle.m_accChasis.property.TryGetValue(3,out cp);
		float offset = point - cp;
		m_currentDisplayVehicle.m_accChasis.property[3] = point;
		m_currentDisplayVehicle.maxcp += offset;
		}
		
		if(GameStart.zuchePanel != null)
		{
			UILabel ui_cp = FuckUtils.FetchControl<UILabel>(GameStart.zuchePanel.transform,"left/cp/cplabel");
			if(ui_cp != null)
			{
				ui_cp.text  = SpendCp+"/"+MaxCp;
			}
			UISlider ui_cps = FuckUtils.FetchControl<UISlider>(GameStart.zuchePanel.transform,"left/cp");
			if(ui_cps != null)
			{
				ui_cps.value = SpendCp / MaxCp;
				Debug.Log("cp:"+ui_cps.value);
			}
		}
	}
	/// <summary>
	/// Adds point to the chassis cp and to maxcp. For example, old 20 and point 5 give 25, with
	/// maxcp up by 5.
	/// </summary>
	public void FlushUpCp(float point)
	{
		if(point > 0)
		{
			float cp = 0;
			m_currentDisplayVehicle.m_accChasis.property.TryGetValue(3,out cp);
			m_currentDisplayVehicle.m_accChasis.property[3] = point + cp;
			m_currentDisplayVehicle.maxcp += point;
		}
		
		if(GameStart.zuchePanel != null)
		{
			UILabel ui_cp = FuckUtils.FetchControl<UILabel>(GameStart.zuchePanel.transform,"left/cp/cplabel");
			if(ui_cp != null)
			{
				ui_cp.text  =SpendCp+"/"+MaxCp;
			}
			UISlider ui_cps = FuckUtils.FetchControl<UISlider>(GameStart.zuchePanel.transform,"left/cp");
			if(ui_cps != null)
			{
				ui_cps.value = SpendCp / MaxCp;
				Debug.Log("cp:"+ui_cps.value);
			}
		}
	}
	
	/// <summary>
	/// Stats are stored as strings, so the old value is parsed, with unparsable text counting as 0,
	/// and the sum is written back. Key 0 is ignored. Achievement rows already on screen are
	/// brightened once their stat reaches the entry's max.
	/// </summary>
	public void AddArchive(short _key ,float _value)
	{
		if(_key != 0)
		{
			float v = 0;
			if(m_stat.stats.ContainsKey(_key))
			{
				if(!float.TryParse(m_stat.stats[_key],out v))
				{
					v = 0;
				}
			}
			m_stat.stats[_key] = (v+_value).ToString();
			if(GameStart.chengjiuPanel != null)
			{
				Transform grid = GameStart.chengjiuPanel.transform.Find("center/sv/grid");
				if(grid != null)
				{
					foreach(Newtonsoft.Json.Linq.JObject data in ArchiveDB.data.ToArray())
					{
						Archive a = Newtonsoft.Json.JsonConvert.DeserializeObject<Archive>(data.ToString());
						if(a != null)
						{
							string vv = "0";
							m_stat.stats.TryGetValue((short)a.id,out vv);
							float vt = 0;
							float.TryParse(vv,out vt);
							if(vt >= a.max)
							{
								Transform tr = grid.Find(a.id.ToString());
								if(tr != null)
								{
									tr.GetComponent<UISprite>().alpha = 1;
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Map records sit at key mapid+2000 as "mapid|wins|plays|bestScore|bestTime". A result of 1
	/// counts as a win; other positive results count only as a play. A best time of 0 is treated as
	/// unset. For example, "5|2|4|900|61.5" plus a win with score 950 and time 60 becomes
	/// "5|3|5|950|60". A record that fails to parse is replaced by a single-play record.
	/// </summary>
	public void AddStat(int mapid,int _result,int _score,float _time)
	{
		if(_result > 0)
		{
			short rid =(short)(mapid + 2000);
			if(m_stat.stats.ContainsKey(rid))
			{
				try
				{
					string[] dt = m_stat.stats[rid].Split('|');
					int a = int.Parse(dt[1]);
					int p = int.Parse(dt[2]);
					int s = int.Parse(dt[3]);
					float t = float.Parse(dt[4]);
					if(_result == 1)
					{
						a = a + 1;
					}
					p = p + 1;
					if(_score > s)
					{
						s = _score;
					}
					if(t == 0 || _time < t)
					{
						t = _time;
					}
					m_stat.stats[rid] = string.Format("{0}|{1}|{2}|{3}|{4}",dt[0],a,p,s,t);
				}
				catch(Exception)
				 {
					 m_stat.stats[rid] = string.Format("{0}|{1}|{2}|{3}|{4}",mapid,_result==1?1:0,1,_score,_time);
				 }
			}
			else
			{
				m_stat.stats[rid] = string.Format("{0}|{1}|{2}|{3}|{4}",mapid,_result==1?1:0,1,_score,_time);
			}
		}
	}
	
	/// <summary>
	/// Returns field 4 of the map record, or 0 when the record is missing or does not have exactly
	/// five fields.
	/// </summary>
	public float GetBestTimeOfMap(int mapid)
	{
		float mt = 0f;
		mapid = mapid + 2000;
		string dt;
		if(m_stat.stats.TryGetValue((short)mapid,out dt))
		{
			string[] dts = dt.Split('|');
			if(dts.Length == 5)
			{
				float.TryParse(dts[4],out mt);
			}
		}
		return mt;
	}
	
	/// <summary>
	/// Each derived stat is the car's base value scaled by a percent bonus from m_props: (bonus/100
	/// + 1) × base. For example, a 20 bonus on a base of 50 gives 60. All of them need a displayed
	/// car.
	/// </summary>
	public float Acc
	{
		get
		{
			return (m_props.acc / 100f + 1)* m_currentDisplayVehicle.acc;
		}
	}
	public float Burst
	{
		get
		{
			return (m_props.burst / 100f + 1)* m_currentDisplayVehicle.burst;
		}
	}
	public float Wsta
	{
		get
		{
			return (m_props.wsta / 100f + 1)* m_currentDisplayVehicle.wsta;
		}
	}
	public float Zsta
	{
		get
		{
			return (m_props.zsta / 100f + 1)* m_currentDisplayVehicle.zsta;
		}
	}
	public float Psta
	{
		get
		{
			return (m_props.psta / 100f + 1)* m_currentDisplayVehicle.psta;
		}
	}
	public float Mass
	{
		get
		{
			return (m_props.mass / 100f + 1)* m_currentDisplayVehicle.mass;
		}
	}
	public float GreenPower
	{
		get
		{
			return (m_props.greenpower / 100f + 1)* m_currentDisplayVehicle.greenpower;
		}
	}
	public float GreenDura
	{
		get
		{
			return (m_props.greendura / 100f + 1)* m_currentDisplayVehicle.greendura;
		}
	}
	public float MaxCp
	{
		get
		{
			return (m_props.maxcp / 100f + 1)* m_currentDisplayVehicle.maxcp;
		}
	}
	public float SpendCp
	{
		get
		{
			return (m_props.spendcp / 100f + 1)* m_currentDisplayVehicle.spendcp;
		}
	}
	public float Power
	{
		get
		{
			return (m_props.power / 100f + 1)* m_currentDisplayVehicle.power;
		}
	}
	public float MaxPower
	{
		get
		{
			return (m_props.maxpower / 100f + 1)* m_currentDisplayVehicle.maxpower;
		}
	}
	public float Dura
	{
		get
		{
			return (m_props.dura / 100f + 1)* m_currentDisplayVehicle.dura;
		}
	}
	public float MaxDura
	{
		get
		{
			return (m_props.maxdura / 100f + 1)* m_currentDisplayVehicle.maxdura;
		}
	}
	
	/// <summary>
	/// Sets a PlayerPrefs flag keyed by chip id followed by role id, then adds the delta to the
	/// count. A count of 0 or less removes the entry; for example, 3 chips minus 3 deletes the key.
	/// </summary>
	public void FlushChip(int chip_id, int value)
	{
		PlayerPrefs.SetInt(chip_id.ToString()+Singleton<GameUser>.Instance.m_br.id.ToString(),1);
        int ct = 0;
        Singleton<GameUser>.Instance.m_item.chips.TryGetValue(chip_id, out ct);
        Singleton<GameUser>.Instance.m_item.chips[chip_id] = ct + value;
        if(Singleton<GameUser>.Instance.m_item.chips[chip_id] <= 0)
        {
            Singleton<GameUser>.Instance.m_item.chips.Remove(chip_id);
       }
	}
    /// <summary>
    /// Same counting rule as FlushChip for designs, without the flag, and raises the exchange-tips
    /// event after each change.
    /// </summary>
    public void FlushDesigns(int designs_id, int value)
    {
        int ct = 0;
        Singleton<GameUser>.Instance.m_item.designs.TryGetValue(designs_id, out ct);
        Singleton<GameUser>.Instance.m_item.designs[designs_id] = ct + value;
        if(Singleton<GameUser>.Instance.m_item.designs[designs_id] <= 0)
        {
            Singleton<GameUser>.Instance.m_item.designs.Remove(designs_id);
        }
       Messenger.DispatchEvent("DUIHUANMODULE_TIPS");
    }
		
	public List<FanpaiCard> fanpaiCards = new List<FanpaiCard>();

	public int lastUpExp;
	
	public int ticketsBuyGem;

	public bool alreadyInputInvi;
	public string mInviCode = string.Empty;
	public string mInviCount = string.Empty;
}
