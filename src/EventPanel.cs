/*
 * Drives a timed-event panel. CheckEvent scans the static events list, parses each event's time
 * window, and stores the first event running now in the static data field, which every other
 * method reads. SetData fills the map and description labels and sends the world-rank and
 * per-event rank requests. FlushRank and ReturnActionRank paint rank data into the list and the
 * summary. StartEventMatch checks money and stamina before sending the match request, and
 * ReturnActvityAwardInfo lays out award tiers in the jiangli panel. CheckEvent must set data
 * before any other method here runs, because only SetData checks it for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using gnet;

public class EventPanel : MonoBehaviour
{
    /// <summary>
    /// Never assigned in this class. While it is null, CheckEvent logs a message and returns null.
    /// </summary>
    public static List<gnet.ActivityAward> events = null;
    public GameObject prefab;

    /// <summary>
    /// Holds the event chosen by CheckEvent. Because the field is static, every panel instance
    /// shares it. It stays null until an event is found to be running.
    /// </summary>
    static gnet.ActivityAward data;
    /// <summary>
    /// Raised before each rank request sent by SetData, WorldRank and FriendRank. No method here
    /// clears it.
    /// </summary>
    public static bool event_request;

    public void OnEnable()
    {
    }

    /// <summary>
    /// Only sends the request. Nothing in this class reads a reply or fills events.
    /// </summary>
    static public void GetEventInfo()
    {
        RequestGetActivityInfo req = new RequestGetActivityInfo();
        MainStart.manager.SendProtocol(req);
    }

    /// <summary>
    /// Checks money first: below 1000 shows server code 102. Then checks stamina: sp below the cost
    /// shows code 112. Either failure returns before actionFlag is set. The request carries the
    /// selected event's id and map, so data must be set.
    /// </summary>
    public void StartEventMatch()
    {
        if (Singleton<GameUser>.Instance.Money < 1000)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
            return;
        }
        // Stamina cost is 3, or 5 when Utils.Edition is 1. For example, sp 4 passes on other
        // editions but fails on edition 1.
        int spCost = 3;
        if (Utils.Edition == 1)
        {
            spCost = 5;
        }
        if (Singleton<GameUser>.Instance.GetBasicRole.sp < spCost)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(112), null);
            return;
        }
        Utils.actionFlag = true;
        RequestStartActivityMatch req = new RequestStartActivityMatch();
        req.aid = data.activityid;
        // flag 4 and rank 0 are fixed values. mapid is narrowed to short, so a map id above 32767
        // would wrap.
        req.flag = 4;
        req.mid = Singleton<GameUser>.Instance.MatchID(0);
        req.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
        req.mapid = (short)data.activitymapid;
        req.rank = 0;
        MainStart.manager.SendProtocol(req);
    }

    void ReturnStartEventMatch()
    {
    }

    /// <summary>
    /// Returns quietly when no event is selected. Every child path under dituxinxi must exist, or
    /// Find returns null and GetComponent throws.
    /// </summary>
    public void SetData()
    {
        if (data == null) return;
        Transform diTuXinXi = transform.Find("dituxinxi");
        UILabel huodongming = diTuXinXi.Find("huodongming").GetComponent<UILabel>();
        UILabel timeLabel = diTuXinXi.Find("time").GetComponent<UILabel>();
        UILabel info = diTuXinXi.Find("tiaojian").GetComponent<UILabel>();
        UILabel mapName = diTuXinXi.Find("mapname").GetComponent<UILabel>();
        UITexture map = diTuXinXi.Find("map").GetComponent<UITexture>();
        UISlider star = diTuXinXi.Find("Progress Bar").GetComponent<UISlider>();

        huodongming.text = data.activityname;
        // activitytime holds start and end stamps joined by '|'. GetShortTime shortens each stamp.
        timeLabel.text = GetShortTime(data.activitytime);
        info.text = data.activitydescription;
        // The map lookup is used without a null check, so activitymapid must name a known map.
        Map m = MapDB.GetMap(data.activitymapid);
        mapName.text = m.name;
        map.mainTexture = Resources.Load(m.imgasset) as Texture;
        // Difficulty maps onto the star bar in steps of 0.2. Difficulty 3 gives 0.6, and
        // difficulty 5 fills the bar at 1.0.
        star.value = (float)(0.2f * m.difficulty);

        // action rank
        event_request = true;
        // Same world-ranking request that WorldRank sends, for the event map with maptype 1.
        RequestRanks rr = new RequestRanks();
        rr.mapid = data.activitymapid;
        rr.maptype = 1;
        MainStart.manager.SendProtocol(rr);

        // local rank
        RequestActionRank rar = new RequestActionRank();
        rar.mapid = data.activitymapid;
        rar.actionid = data.activityid;
        MainStart.manager.SendProtocol(rar);

    }

    /// <summary>
    /// Re-sends the world-ranking request. FriendRank uses the same map and maptype with the
    /// friend-ranking request instead.
    /// </summary>
    public void WorldRank()
    {
        event_request = true;
        RequestRanks rr = new RequestRanks();
        rr.mapid = data.activitymapid;
        rr.maptype = 1;
        MainStart.manager.SendProtocol(rr);
    }

    public void FriendRank()
    {
        event_request = true;
        RequestFriendRanking rr = new RequestFriendRanking();
        rr.mapid = data.activitymapid;
        rr.maptype = 1;
        MainStart.manager.SendProtocol(rr);
    }

    /// <summary>
    /// Rebuilds the rank list under sv/grid from scratch. Existing rows are destroyed, then one
    /// prefab row is added per Rank in list order, numbered from 1. type is copied into each row's
    /// infoclick along with the map, uid and name. If sv/grid is missing, nothing changes.
    /// </summary>
    public void FlushRank(int mapid, List<Rank> ranks, int type)
    {
        Debug.Log("Action Ranks List...");
        Transform duanwei = transform.Find("sv/grid");
        if (duanwei != null)
        {
            while (duanwei.transform.childCount > 0)
            {
                // Detaching the child first lowers childCount at once. Unity destroys objects only
                // at the end of the frame, so without this the while loop would keep finding the
                // same child.
                Transform t = duanwei.transform.GetChild(0);
                t.parent = null;
                NGUITools.Destroy(t.gameObject);
            }

            int count = 1;
            foreach (Rank r in ranks)
            {
                GameObject go = NGUITools.AddChild(duanwei.gameObject, prefab);
                // A failed row is skipped without advancing count, so the remaining rows keep
                // consecutive numbers.
                if (go == null)
                {
                    Debug.LogError("NGUITools create GameObject error");
                    continue;
                }

                string tname = r.name;
                // A player with a team gets a two-line name built by TeamFormat. A blank or
                // whitespace-only team name keeps the plain name. The info sub-label always gets
                // the plain name.
                if (r.teamname.Trim() != string.Empty)
                {
                    tname = Utils.TeamFormat(r.teamname, r.name, "\n");
                }

                go.FetchControl<UILabel>("mingci").text = count.ToString();
                go.FetchControl<UILabel>("wanjiaming").text = tname;
                go.FetchControl<UILabel>("shijian").text = Utils.FormatTime(r.time);

                go.transform.FetchControl<UILabel>("info/wanjiaming").text = r.name;
                infoclick ic = go.transform.Find("info/xinxi").GetComponent<infoclick>();
                if (ic != null)
                {
                    ic.mapid = data.activitymapid;
                    ic.uid = r.uid;
                    ic.nickname = r.name;
                    ic.type = type;
                }
                count++;
            }
            // Re-runs the grid's Start after every row has been added, so it works on the new
            // children.
            duanwei.GetComponentInChildren<UIBetterGrid>().Start();
        }
    }

    /// <summary>
    /// Fills the benzhouzhanji summary from the reply. A rank of 0 shows the text for server code
    /// 110 instead of a number.
    /// </summary>
    public void ReturnActionRank(ReturnActionRank info)
    {
        Debug.Log("ActionRank...");
        Transform pphuobidi = transform.Find("benzhouzhanji");
        UILabel zuigaopaiming = pphuobidi.Find("zuigaopaiming").GetComponent<UILabel>();
        UILabel time = pphuobidi.Find("time").GetComponent<UILabel>();
        UILabel zuigaodefen = pphuobidi.Find("zuigaodefen").GetComponent<UILabel>();
        UILabel tiaozhanditu = pphuobidi.Find("tiaozhanditu").GetComponent<UILabel>();
        UILabel shenglicishu = pphuobidi.Find("shenglicishu").GetComponent<UILabel>();

        zuigaopaiming.text = info.rank == 0 ? ServerCodeDB.GetCodeInfo(110) : info.rank.ToString();
        time.text = Utils.FormatTime(info.time);
        zuigaodefen.text = info.scores.ToString();
        tiaozhanditu.text = info.challenges.ToString();
        shenglicishu.text = info.wins.ToString();
    }

    /// <summary>
    /// Turns a '|'-separated list of 'yyyy-MM-dd HH:mm:ss' stamps into 'MM/dd HH:mm' parts joined
    /// by '-'. Substring(5) drops the year and its dash, and Substring(0, 5) keeps hours and
    /// minutes. A start|end pair therefore becomes 'MM/dd HH:mm-MM/dd HH:mm'. Each stamp needs a
    /// date of at least five characters followed by a space and a time, or Substring or indexing
    /// throws.
    /// </summary>
    string GetShortTime(string long_time)
    {
        string time = string.Empty;
        string[] t_array = long_time.Split('|');
        for (int i = 0; i < t_array.Length; i++)
        {
            string t = t_array[i].Split(' ')[0].Substring(5).Replace("-", "/") + " " + t_array[i].Split(' ')[1].Substring(0, 5);
            time += t + "-";
        }
        // Removes the trailing '-' left after the last part.
        time = time.Substring(0, time.Length - 1);

        return time;
    }

    /// <summary>
    /// Asks for the award table of the selected event, so data must be set.
    /// </summary>
    public void CheckAward()
    {
        RequestActivityAward req = new RequestActivityAward();
        req.actionid = data.activityid;
        MainStart.manager.SendProtocol(req);
        Debug.Log("Request ActivityAward...");
    }

    /// <summary>
    /// Shows the jiangli panel and fills one row per award tier. The i-th entry goes to the grid
    /// child named i+2, so the lowest key fills child '2' and the next fills '3'. Within a row,
    /// award j uses the slots huobiJ and itemJ. Currency awards show the huobi slot and hide the
    /// item slot; parts, chips and blueprint pieces do the reverse. Award types outside the switch
    /// leave both slots as they were.
    /// </summary>
    public void ReturnActvityAwardInfo(Dictionary<int, ActivityAwardInfos> infos)
    {
        Transform jiangli = transform.Find("jiangli");
        jiangli.gameObject.SetActive(true);
        Transform grid = jiangli.GetComponentInChildren<UIGrid>().transform;
        Debug.Log("ActionAwardInfos Count : " + infos.Values.ToArray().Length);

        // Sorting by key and then copying into a fresh Dictionary inserts the entries in ascending
        // key order, which the loop below reads back through Values.
        SortedDictionary<int, ActivityAwardInfos> sinfos = new SortedDictionary<int, ActivityAwardInfos>(infos);
        infos = new Dictionary<int, ActivityAwardInfos>(sinfos);
        foreach (KeyValuePair<int, ActivityAwardInfos> kv in infos)
        {
            Debug.Log("Key : "+kv.Key);
        }

        // Each row needs huobi and item slots for as many awards as its tier holds. A missing
        // child makes Find return null, and the following lookups throw.
        for (int i = 0; i < infos.Values.ToArray().Length; i++)
        {
            Transform moneyGrid = grid.Find((i+2).ToString());
            List<DBAward> award_list = infos.Values.ToArray()[i].awards;
            for (int j = 1; j <= award_list.Count; j++)
            {
                Transform icon = moneyGrid.Find("huobi"+j);
                UISprite iconName = icon.Find("gga").GetComponent<UISprite>();
                UILabel nMumber = icon.Find("Label").GetComponent<UILabel>();

                Transform ditem = moneyGrid.Find("item" + j);
                UISprite itemImg = ditem.Find("itemimg").GetComponent<UISprite>();
                UISprite lvda = ditem.Find("lvda").GetComponent<UISprite>();
                UILabel iName = ditem.Find("name").GetComponent<UILabel>();
                UILabel suipian = ditem.Find("suipian").GetComponent<UILabel>();
                DBAward da = award_list[j-1];
                int award_type = da.award_type;

                switch (award_type)
                {
                    case (int)AwardType.F_Gold: // Gold
                        icon.gameObject.SetActive(true);
                        ditem.gameObject.SetActive(false);
                        iconName.spriteName = "金币";
                        nMumber.text = da.num.ToString();
                        break;
                    case (int)AwardType.F_GameGold: // Game Gold
                        icon.gameObject.SetActive(true);
                        ditem.gameObject.SetActive(false);
                        iconName.spriteName = "宝石";
                        nMumber.text = da.num.ToString();
                        break;
                    case (int)AwardType.F_CMoney: // CMoney
                        icon.gameObject.SetActive(true);
                        ditem.gameObject.SetActive(false);
                        iconName.spriteName = "jjd3";
                        nMumber.text = da.num.ToString();
                        break;
                    // Car-part awards also show a level badge taken from da.lv.
                    case (int)AwardType.F_CarPart: // CarPart
                        icon.gameObject.SetActive(false);
                        ditem.gameObject.SetActive(true);
                        lvda.gameObject.SetActive(true);
                        suipian.gameObject.SetActive(false);
                        CarPart part = CarPartDB.GetModelAssetInfo(da.id);
                        itemImg.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                        itemImg.spriteName = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                        lvda.spriteName = ChipDB.GetSprintName(da.lv);
                        iName.text = part.name;
                        break;
                    // Chips hide the level badge and use the chip atlas.
                    case (int)AwardType.F_Chip: // Chip
                        icon.gameObject.SetActive(false);
                        ditem.gameObject.SetActive(true);
                        lvda.gameObject.SetActive(false);
                        suipian.gameObject.SetActive(false);
                        Chip c = ChipDB.GetChip(da.id);
                        itemImg.atlas = FuckUtils.GetAtlasByCarpartType((int)CarPartType.CHIP);
                        itemImg.spriteName = c.image;
                        iName.text = c.name;
                        break;
                    // Follows the chain from piece to blueprint link to blueprint. Vehicle
                    // blueprints borrow the atlas of BlueprintPanel's showItem/pic sprite;
                    // car-part blueprints use the atlas for their part type. Other blueprint types
                    // keep the previous sprite. The badge follows the blueprint level, and the
                    // name reads 'blueprint (piece)'.
                    case (int)AwardType.F_CarPartBP: // CarPartBP
                        icon.gameObject.SetActive(false);
                        ditem.gameObject.SetActive(true);
                        lvda.gameObject.SetActive(true);
                        suipian.gameObject.SetActive(true);
                        Pieces piece = PiecesDB.GetPieces(da.id);
                        BlueprintPieces api = BlueprintPiecesDB.getBPByPiecesId(piece.id);
                        Blueprint bp = BlueprintDB.GetBlueprint(api.BlueprintId);
                        if (bp.bpType == (int)Blueprint.BlueprintType.VEHICLE)
                        {
                            StoreVehicle vehicle = StoreVehicleDB.GetVehicle(bp.itemId);
                            itemImg.atlas = GameStart.BlueprintPanel.transform.Find("showItem").FetchControl<UISprite>("pic").atlas;
                            itemImg.spriteName = vehicle.imgasset;
                        }
                        else if (bp.bpType == (int)Blueprint.BlueprintType.CAR_PART)
                        {
                            CarPart p = CarPartDB.GetPart(bp.itemId);
                            itemImg.atlas = FuckUtils.GetAtlasByCarpartType(p.partType);
                            itemImg.spriteName = AssetDB.GetCarpartUrl(p.imgAsset, p.assetType);
                        }
                        lvda.spriteName = ChipDB.GetSprintName(bp.level);
                        iName.text = bp.name + " (" + piece.name + ")";
                        suipian.text = piece.name;
                        break;
                }
            }
        }
    }

    public void CloseAward()
    {
        Transform jiangli = transform.Find("jiangli");
        jiangli.gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns the first event, in list order, whose window contains the current local time, and
    /// stores it in data. Returns null when none matches or the list is null. The first stamp in
    /// activitytime is the start and the last is the end. The start is inclusive and the end
    /// exclusive, so an event is live from exactly its start until just before its end.
    /// </summary>
    static public gnet.ActivityAward CheckEvent()
    {
        DateTime start = new DateTime(1970, 1, 1); ;
        DateTime end = new DateTime(1970, 1, 1);
        if (events == null)
        {
            Debug.Log("ActionList is Null .");
            return null;
        }
        foreach (gnet.ActivityAward e in events)
        {
            string[] t_array = e.activitytime.Split('|');
            int t_flag = 0;
            foreach (string times in t_array)
            {
                // Fields missing from a stamp stay 0. A missing date therefore gives month 0,
                // which the DateTime constructor rejects by throwing. Non-numeric text makes
                // Int32.Parse throw.
                int year = 0;
                int month = year, date = year, hour = year, minute = year, second = year;
                int i = 0;
                foreach (string s in times.Split(' '))
                {
                    string[] array = null;
                    // The first space-separated token is read as the date and split on '-'. Every
                    // later token is read as a time and split on ':'.
                    if (i == 0)
                    {
                        array = s.Split('-');
                        for (int k = 0; k < array.Length; k++)
                        {
                            if (k == 0) year = Int32.Parse(array[k]);
                            if (k == 1) month = Int32.Parse(array[k]);
                            if (k == 2) date = Int32.Parse(array[k]);
                        }
                    }
                    else
                    {
                        array = s.Split(':');
                        for (int k = 0; k < array.Length; k++)
                        {
                            if (k == 0) hour = Int32.Parse(array[k]);
                            if (k == 1) minute = Int32.Parse(array[k]);
                            if (k == 2) second = Int32.Parse(array[k]);
                        }
                    }
                    i++;
                }
                if (t_flag == 0)
                {
                    start = new DateTime(year, month, date, hour, minute, second);
                    // Each event's start is written to TimeCount.dt_TA during the scan. Afterwards
                    // it holds the start of the matched event, or of the last event checked when
                    // none matched.
                    TimeCount.dt_TA = start;
                }
                else
                    end = new DateTime(year, month, date, hour, minute, second);
                t_flag++;
            }
            if (DateTime.Compare(DateTime.Now, start) != -1 && DateTime.Compare(DateTime.Now, end) == -1)
            {
                data = e;
                return data;
            }
        }
        return null;
    }
}
