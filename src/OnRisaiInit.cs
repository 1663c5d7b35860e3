/*
 * Drives a panel that, each time it is re-enabled after the first time, clears itself, shows a
 * loading panel and sends a daily ranking request; setDailyUI then fills statistics, a map
 * preview, a ranked list and a condition text from the reply and hides the loading panel. The
 * reply's map id is kept in weekmap, and the condition type and value are kept in conditionType
 * and conditionValue. StartDailyMap checks the current vehicle against that condition and the sp
 * cost before sending a start-match request. WorldRank and FriendRank send ranking requests for
 * weekmap offset by 1000, and FlushRank rebuilds the same list from such results. Because these
 * methods read the stored fields, they depend on setDailyUI having run first; until then weekmap
 * is 0 and StartDailyMap sends nothing.
 */
using UnityEngine;
using System.Collections.Generic;
public class OnRisaiInit : MonoBehaviour {
	private float conditionValue;//挑战条件值
	private int conditionType;//挑战条件类型
	/// <summary>
	/// Map id from the last daily reply, 0 until one arrives. Requests add 1000 to it, while the
	/// rows' infoclick components receive it unchanged.
	/// </summary>
	private short weekmap;

	/// <summary>
	/// Prefab added under sv/grid once per rank entry by both setDailyUI and FlushRank.
	/// </summary>
	public GameObject risaiItem;

	/// <summary>
	/// Starts true so the first OnEnable only clears it and returns; each later enable resets the
	/// panel and sends a new request.
	/// </summary>
	private bool flag = true;
	void Start(){
        
	}

	/// <summary>
	/// Clears the old data and shows the loading panel before sending the request; setDailyUI hides
	/// the loading panel again once it has filled the view.
	/// </summary>
	void OnEnable(){
		if(flag){
			flag=false;
			return;
		}
		intiateUI();
		FuckUtils.FetchControl<UIPanel>(transform,"loadingpanel").gameObject.SetActive(true);
		gnet.RequestDailyRankInfo rdr=new gnet.RequestDailyRankInfo();
		MainStart.manager.SendProtocol(rdr);
        Utils.dailyFlag = true;//日赛返回

		    // Shows the count label again and hides the jiage sprite, reversing the swap that
		    // setDailyUI makes when no attempts remain, so each visit starts from the count view.
		    FuckUtils.FetchControl<UILabel>(transform ,"kaishi/cishu").gameObject.SetActive(true);
        FuckUtils.FetchControl<UISprite>(transform, "kaishi/jiage").gameObject.SetActive(false);
	}
	/// <summary>
	/// Blanks the labels that setDailyUI fills, apart from the condition text, and destroys the
	/// previous list rows so that stale data is not visible while the request is pending.
	/// </summary>
	void intiateUI(){
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/time").text=string.Empty;
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/zuigaodefen").text=string.Empty;
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/tiaozhanditu").text=string.Empty;
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/shenglicishu").text=string.Empty;
		FuckUtils.FetchControl<UILabel>(transform,"dituxinxi/Label").text=string.Empty;
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/zuigaopaiming").text=string.Empty;

		Transform table = transform.Find("sv/grid");
		foreach(Transform child in table){
			Destroy(child.gameObject);
		}
	}


	/// <summary>
	/// Fills the panel from the daily reply. It reads record keys 1, 2, 4, 5 and 7: key 1 is
	/// formatted as a time, and the others are printed as plain numbers, so 3f prints as "3".
	/// </summary>
	public void setDailyUI(gnet.ReturnDailyRankInfo rwr)
	{

		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/time").text=Utils.FormatTime(rwr.records[1]);
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/zuigaodefen").text=""+rwr.records[2];
        FuckUtils.FetchControl<UILabel>(transform, "benzhouzhanji/tiaozhanditu").text = "" + rwr.records[4];
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/shenglicishu").text=""+rwr.records[5];

        // Stored before the map lookup, so StartDailyMap and the ranking requests get the id even
        // when the map has no preview.
        weekmap = (short)rwr.mapid;
		Map map=MapDB.GetMap(rwr.mapid);
		// The preview changes only when the map is found and has a non-empty image asset;
		// otherwise the name label stays blank from intiateUI.
		if(null!=map && map.imgasset != string.Empty){
			FuckUtils.FetchControl<UILabel>(transform,"dituxinxi/Label").text=map.name;
            // The slider takes difficulty as a fraction of 5; for example, difficulty 3 gives 0.6.
            FuckUtils.FetchControl<UISlider>(transform, "dituxinxi/Progress Bar").value = map.difficulty / 5f;
			transform.Find("dituxinxi/map").GetComponent<UITexture>().mainTexture = Resources.Load(map.imgasset) as Texture;
		}

		foreach(KeyValuePair<int,float> item in rwr.records){
			Debug.Log("key:"+item.Key +" value:"+item.Value);
		}
		//检测我的本周排名
		int myrank=-1;

		//检测挑战次数
		float chtime=rwr.records[7];
        Singleton<GameUser>.Instance.dailyTimes = (int)rwr.records[7];
		if(chtime>0){
			FuckUtils.FetchControl<UILabel>(transform,"kaishi/cishu").text=""+chtime;
		}else {
			FuckUtils.FetchControl<UILabel>(transform ,"kaishi/cishu").gameObject.SetActive(false);
			FuckUtils.FetchControl<UISprite>(transform ,"kaishi/jiage").gameObject.SetActive(true);
		}

		// Each child is detached before it is destroyed. Unity destroys objects only at the end of
		// the frame, so without the detach childCount would not drop and the while loop would not
		// end.
		Transform table = transform.Find("sv/grid");
		if(null!=table){
			while(table.transform.childCount>0){
				Transform child=table.transform.GetChild(0);
				child.parent=null;
				NGUITools.Destroy(child.gameObject);
			}
			// Rank numbers start at 1 and advance only when a row is created; if AddChild fails,
			// the next entry takes that number.
			int index=1;
			
			foreach(gnet.Rank item in rwr.ranks){
				GameObject go=NGUITools.AddChild(table.gameObject,risaiItem);
				if(null==go){
					Debug.LogError("NGUITools create GameObject error");
					continue;
				}
				// The player is found by comparing names with the role's nickname. If several
				// entries match, the last one gives the rank; if none match, myrank stays -1.
				if(item.name.Equals(Singleton<GameUser>.Instance.GetBasicRole.nickname)){
					myrank=index;
				}
				FuckUtils.FetchControl<UILabel>(go,"mingci").text=""+index;
                string teamname = item.name;
                // A non-blank team name is combined with the player name by TeamFormat using a
                // newline separator; a blank or whitespace-only team name leaves just the player
                // name.
                if (item.teamname.Trim() != string.Empty)
                {
                    teamname = Utils.TeamFormat(item.teamname, item.name, "\n");
                }
                FuckUtils.FetchControl<UILabel>(go, "wanjiaming").text = teamname;
				FuckUtils.FetchControl<UILabel>(go,"shijian").text=Utils.FormatTime(item.time);
				
				FuckUtils.FetchControl<UILabel>(go.transform,"info/wanjiaming").text=item.name;
				// Gives the row's info button the data it needs to request this player's view. Its
				// type is left as it was here, whereas FlushRank sets it.
				infoclick ic=go.transform.Find("info/xinxi").GetComponent<infoclick>();
				if(null!=ic){
					ic.mapid=weekmap;
					ic.uid=item.uid;
					ic.nickname=item.name;
				}
				index++;
			}
			// Calls the grid's Start directly so that the newly added rows are laid out
			// immediately.
			table.GetComponentInChildren<UIBetterGrid>().Start();
		}
		// Without a match, the label shows the text for code 110 instead of a number, and
		// dailyRank is stored as -1.
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/zuigaopaiming").text=(myrank==-1)?ServerCodeDB.GetCodeInfo(110):""+myrank;
        Singleton<GameUser>.Instance.dailyRank = myrank;

		//设置挑战条件信息
        conditionType = rwr.attrtype;
        conditionValue = rwr.attrvalue;
		// By default the value is shown as a number wrapped in NGUI colour tags. For the ACC_LEVEL
		// type, values 0 to 3 are replaced by notes 10410 to 10413, each with its own colour; any
		// other value, such as 1.5 or 4, uses note 10414. For example, value 2 gives "[0099FF]"
		// plus note 10412.
		string conditionTypeValue="[ff6600]"+conditionValue+"[-]";
		string conditiontype=string.Empty;
		switch((RisaitiaojianType)conditionType){
		case RisaitiaojianType.DAILY_RANK_ACC_LEVEL:
			conditiontype = NoteDB.GetNote(10400).text;
            if (conditionValue == 0) {
                conditionTypeValue = "[CCCCCC]" + NoteDB.GetNote(10410).text + "[-]";
            }
            else if (conditionValue == 1)
            {
                conditionTypeValue = "[00CC33]" + NoteDB.GetNote(10411).text + "[-]";
            }
            else if (conditionValue == 2)
            {
                conditionTypeValue = "[0099FF]" + NoteDB.GetNote(10412).text + "[-]";
            }
            else if (conditionValue == 3)
            {
                conditionTypeValue = "[FF33FF]" + NoteDB.GetNote(10413).text + "[-]";
            }
            else 
            {
                conditionTypeValue = "[ff6600]" + NoteDB.GetNote(10414).text + "[-]";
            }
			break;
			case RisaitiaojianType.DAILY_RANK_ACCELERATION:
			conditiontype = NoteDB.GetNote(10401).text;
			break;
			case RisaitiaojianType.DAILY_RANK_BURST:
			conditiontype = NoteDB.GetNote(10402).text;
			break;
			case RisaitiaojianType.DAILY_RANK_CP:
			conditiontype = NoteDB.GetNote(10403).text;
			break;
			case RisaitiaojianType.DAILY_RANK_DURABILITY:
			conditiontype = NoteDB.GetNote(10404).text;
			break;
			case RisaitiaojianType.DAILY_RANK_MASS:
			conditiontype = NoteDB.GetNote(10405).text;
			break;
			case RisaitiaojianType.DAILY_RANK_MAXPOWER:
			conditiontype = NoteDB.GetNote(10406).text;
			break;
			case RisaitiaojianType.DAILY_RANK_PSTA:
			conditiontype = NoteDB.GetNote(10407).text;
			break;
			case RisaitiaojianType.DAILY_RANK_WSTA:
			conditiontype = NoteDB.GetNote(10408).text;
			break;
			case RisaitiaojianType.DAILY_RANK_ZSTA:
			conditiontype = NoteDB.GetNote(10409).text;
			break;
		// An unknown condition type leaves the type text empty while still showing the value.
		default:
			break;
		}
        // Fills the format string of note 10176 with the type text and the coloured value, then
        // hides the loading panel shown in OnEnable.
        FuckUtils.FetchControl<UILabel>(transform, "dituxinxi/tiaojiaomiaoshu").text = string.Format(NoteDB.GetNote(10176).text, conditiontype, conditionTypeValue);
		FuckUtils.FetchControl<UIPanel>(transform,"loadingpanel").gameObject.SetActive(false);
	}
	/// <summary>
	/// Shows the jiangli child; CloseAward hides it again.
	/// </summary>
	public void OnClickAward(){
		transform.Find ("jiangli").gameObject.SetActive (true);
	}
	public void CloseAward(){
		transform.Find ("jiangli").gameObject.SetActive (false);
	}

	/// <summary>
	/// Refuses to start when the current vehicle exceeds conditionValue for the stored condition
	/// type, showing the text for code 13011. A value equal to the limit passes. Acceleration and
	/// burst are scaled by their Utils ratios before the comparison.
	/// </summary>
	public void StartDailyMap(){
		switch((RisaitiaojianType)conditionType){
		case RisaitiaojianType.DAILY_RANK_ACC_LEVEL:
            // With the ACC_LEVEL type, any installed accessory above the allowed level blocks the
            // start; for example, with limit 2, a single level-3 accessory fails. A vehicle with
            // no accessory map passes.
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.accs != null){
                foreach (KeyValuePair<int, gnet.Acc> entry in Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.accs)
                {
                    if (AccEntity.getLevel(entry.Value) > conditionValue)
                    {
                        MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
                        return;
                    }
                }
            }
			break;
		case RisaitiaojianType.DAILY_RANK_ACCELERATION:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.acc * Utils.ACC_RATIO > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_BURST:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.burst * Utils.BURST_RATIO > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_CP:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.spendcp > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_DURABILITY:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.maxdura > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_MASS:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.mass > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_MAXPOWER:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.maxpower > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_PSTA:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.psta > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_WSTA:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.wsta > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		case RisaitiaojianType.DAILY_RANK_ZSTA:
            if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.zsta > conditionValue)
			{
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(13011));
				return;
			}
			break;
		}
		// A weekmap of 0 means no daily map has been received, so no request is sent.
		if(0==weekmap){
			return;
		}
		// The sp cost is parsed from system property 16; a non-numeric value makes int.Parse
		// throw. If the role has less sp than this, code 112 is shown instead.
		int spCostNum=int.Parse(SystemPropertyDB.getValue(16));
        if (Singleton<GameUser>.Instance.GetBasicRole.sp < spCostNum) {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(112));
			return;
		}
        // Requests a match with flag 2 and rank 0 on weekmap. lastMapid is stored with the same
        // +1000 offset that the ranking requests use.
        gnet.RequestStartMatch rsm = new gnet.RequestStartMatch();
        rsm.mid = Singleton<GameUser>.Instance.MatchID(0);
        rsm.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
        rsm.flag = 2;
        rsm.mapid = weekmap;
        rsm.rank = 0;
        Singleton<GameUser>.Instance.lastMapid = weekmap + 1000;
        MainStart.manager.SendProtocol(rsm);
	}



	/// <summary>
	/// Both ranking requests add 1000 to weekmap, while the log prints the raw value; for example,
	/// weekmap 12 requests 1012 and logs 12.
	/// </summary>
	public void WorldRank(){
        gnet.RequestRanks r = new gnet.RequestRanks();
        r.mapid = weekmap + 1000;
		Debug.Log("request mapid:"+weekmap);
        MainStart.manager.SendProtocol(r);
	}
	public void FriendRank(){
        gnet.RequestFriendRanking r = new gnet.RequestFriendRanking();
        r.mapid = weekmap + 1000;
		Debug.Log("request mapid:"+weekmap);
        MainStart.manager.SendProtocol(r);
	}
	/// <summary>
	/// Rebuilds the list the same way setDailyUI does, but from the given ranks, and also passes
	/// type to each row's infoclick. It overwrites the best-rank label and dailyRank with the
	/// player's position in this list, or -1.
	/// </summary>
	public void FlushRank(int mapid,List<gnet.Rank> ranks,int type){
		int myrank=-1;
		Transform table = transform.Find("sv/grid");
		if(null!=table){
			while(table.transform.childCount>0){
				Transform child=table.transform.GetChild(0);
				child.parent=null;
				NGUITools.Destroy(child.gameObject);
			}
			int index=1;
			
			foreach(gnet.Rank item in ranks){
				GameObject go=NGUITools.AddChild(table.gameObject,risaiItem);
				if(null==go){
					Debug.LogError("NGUITools create GameObject error");
					continue;
				}
				if(item.name.Equals(Singleton<GameUser>.Instance.GetBasicRole.nickname)){
					myrank=index;
				}
				FuckUtils.FetchControl<UILabel>(go,"mingci").text=""+index;
                string teamname = item.name;
                if (item.teamname.Trim() != string.Empty)
                {
                    teamname = Utils.TeamFormat(item.teamname, item.name, "\n");
                }
                FuckUtils.FetchControl<UILabel>(go, "wanjiaming").text = teamname;
                FuckUtils.FetchControl<UILabel>(go, "shijian").text = Utils.FormatTime(item.time);
				
				FuckUtils.FetchControl<UILabel>(go.transform,"info/wanjiaming").text=item.name;
				infoclick ic=go.transform.Find("info/xinxi").GetComponent<infoclick>();
				if(null!=ic){
					ic.mapid=weekmap;
					ic.uid=item.uid;
					ic.nickname=item.name;
					ic.type=type;
				}
				index++;
			}
			table.GetComponentInChildren<UIBetterGrid>().Start();
		}
		FuckUtils.FetchControl<UILabel>(transform,"benzhouzhanji/zuigaopaiming").text=(myrank==-1)?ServerCodeDB.GetCodeInfo(110):""+myrank;
		//设置最高排名数据
		Singleton<GameUser>.Instance.dailyRank = myrank;
	}
}
