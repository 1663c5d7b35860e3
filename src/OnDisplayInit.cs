/*
 * Fills a vehicle display panel for either the local user or another player, showing rank labels,
 * a six-value radar chart, CP and experience bars, and up to nine accessory slots. initDisplay
 * reads everything from the GameUser singleton. initOtherPlayer stores a ReturnViewPeer, and
 * setOthers builds a car from it. playState records which path ran last, so clickLeft and
 * clickRight know whether to move the user's own preview or step index through the peer's cars.
 * Both paths finish by ordering accessories with cpSort and filling slots with display. OnEnable
 * resets index and flag and requests the rank result when none is cached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using gnet;

public class OnDisplayInit : MonoBehaviour
{
    /// <summary>
    /// Set by clickLeft and clickRight. While true, display skips the delayed "zhankai" tween, so
    /// the tween plays only for the first fill after OnEnable clears it.
    /// </summary>
    bool flag = false;
    /// <summary>
    /// Flips between 1 and -1 in toggleState; closeDisplay acts only when it is -1.
    /// </summary>
    int toggle = 1;
    /// <summary>
    /// 1-based position in the peer's key-sorted car list; setOthers wraps it so stepping past
    /// either end cycles around. initDisplay declares a local of the same name and leaves this
    /// field alone.
    /// </summary>
    int index = 1;
    int playState = 0;//玩家状态1自己，2玩家
    /// <summary>
    /// Kept so setOthers can rebuild the other player's view on each left or right click without a
    /// new peer.
    /// </summary>
    ReturnViewPeer rvp;
    /// <summary>
    /// Car model built by setOthers; clickLeft and clickRight destroy its holder before building
    /// the next one.
    /// </summary>
    VehicleModel curCar;

    //添加好友
    public string nickName;

    /// <summary>
    /// setOthers shows the "jiahaoyou" object only when this is 0 and nickName differs from the
    /// local user's nickname.
    /// </summary>
    public int type;


    void OnEnable()
    {
        index = 1;
        flag = false;
        //拉取五人排行榜
        if (MainStart.manager != null && ReturnRankResult.rr == null)
        {
            // Sent only when no rank result is cached; initDisplay later reads
            // ReturnRankResult.rr.phase and scores.
            RequestRankResult request = new RequestRankResult();
            MainStart.manager.SendProtocol(request);
        }
    }

    /// <summary>
    /// 初始化自己的界面
    /// </summary>
    public void initDisplay()
    {
        // Hides the "jiahaoyou" object that setOthers may have shown for another player.
        transform.Find("jiahaoyou").gameObject.SetActive(false);
        // Value 1 routes clickLeft and clickRight to the user's own preview methods.
        playState = 1; //自己
        List<Acc> accs = new List<Acc>();
        //显示排行榜
        FuckUtils.FetchControl<UIButton>(gameObject, "shareMain/share").gameObject.SetActive(true); //显示分享按钮
        RadarGraph rGraph = GameObject.FindGameObjectWithTag("radar2").GetComponent<RadarGraph>();
        if (null != rGraph)
        {
            // Each raw stat is scaled by its Utils ratio constant. The six values come in the
            // order Acc, Wsta, Psta, Mass, Zsta, Burst, and setOthers uses the same order.
            rGraph.data = new List<float> {					//此处为雷达图的数据
             Singleton<GameUser>.Instance.Acc * Utils.ACC_RATIO	,
			 Singleton<GameUser>.Instance.Wsta *Utils.STA_RATIO	, 
			 Singleton<GameUser>.Instance.Psta *Utils.STA_RATIO	, 
			 Singleton<GameUser>.Instance.Mass *Utils.MASS_RATIO	, 
			 Singleton<GameUser>.Instance.Zsta	*Utils.STA_RATIO, 
			 Singleton<GameUser>.Instance.Burst * Utils.BURST_RATIO         }; //五围结构，需要提供加速,弯速,直速,趴坡,重量;
        }
        // A dailyRank of zero or below shows the "weishangbang" label in place of the rank number.
        if (Singleton<GameUser>.Instance.dailyRank <= 0)
        {
            //未上榜  
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/weishangbang").gameObject.SetActive(true);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").gameObject.SetActive(false);
        }
        else
        {
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/weishangbang").gameObject.SetActive(false);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").gameObject.SetActive(true);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").text = Singleton<GameUser>.Instance.dailyRank.ToString();
        }
        // The lookup uses phase plus one and the sprite uses the raw value; for example, rr.phase
        // 2 gives GetRank(3) and sprite "zhousailv2".
        int phase = ReturnRankResult.rr.phase + 1;
        RankPhase rp = RankPhaseDB.GetRank(phase);
        FuckUtils.FetchControl<UISprite>(GameStart.displayPanel.gameObject, "right/zhousai/zhousailv").spriteName = "zhousailv" + (phase - 1);
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.gameObject, "right/zhousai/phase").text = rp.name;
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.gameObject, "right/zhousai/rank").text = ReturnRankResult.rr.scores.ToString();
        //名字
        FuckUtils.FetchControl<UILabel>(gameObject, "right/Label").text = Singleton<GameUser>.Instance.GetBasicRole.nickname;
        //头像
        Role tmp_role = RoleDB.GetRole(Utils.GetRoleID());
        if (tmp_role != null)
        {
            FuckUtils.FetchControl<UISprite>(gameObject, "right/racer/headicon").spriteName = tmp_role.headimg;
        }
        //分数
        int count = 1;
        // TryGetValue sets count to 0 when the role has no entry, so the check below shows at
        // least 1. Without a role, count keeps its initial 1.
        if (tmp_role != null)
        {
            Singleton<GameUser>.Instance.m_gift.gifts.TryGetValue(tmp_role.id, out count);
        }
        if (count == 0)
        {
            count = 1;
        }
        FuckUtils.FetchControl<UILabel>(gameObject, "right/racer/Label").text = (count == 0 ? count + 1 : count).ToString();
        //fuck  车辆cp
        FuckUtils.FetchControl<UILabel>(gameObject, "zb/cp/pb/cplabel").text = Singleton<GameUser>.Instance.SpendCp + "/" + Singleton<GameUser>.Instance.MaxCp;
        // The fill is the ratio of spent to maximum CP, matching the "spent/max" text above.
        UISlider slider = FuckUtils.FetchControl<UISlider>(gameObject, "zb/cp/pb");
        if (slider != null)
        {
            slider.value = Singleton<GameUser>.Instance.SpendCp / Singleton<GameUser>.Instance.MaxCp;
        }

        #region //fuck 展示界面的车库
        int count1 = Singleton<GameUser>.Instance.m_vehiclemodels.Count;
        // m_displayidx is 0-based, so adding one gives the counter text; for example, idx 0 of 3
        // cars shows "1/3".
        int index = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_displayidx + 1; //此处把他挂在了GameStart上面.	
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.transform, "zb/cheshu").text = (index) + "/" + count1;
        GameObject GO = GameStart.displayPanel.transform.Find("zb/youqie").gameObject;  //gameobject挺容易在运行期间消失，保持一个_go挺必要
        GameObject GO2 = GameStart.displayPanel.transform.Find("zb/zuoqie").gameObject;
        GameObject GO3 = GameStart.displayPanel.transform.Find("zb/cheshu").gameObject;
        // With a single car, the left and right arrows and the counter are hidden because cycling
        // would change nothing.
        if (Singleton<GameUser>.Instance.m_vehiclemodels.Count == 1) //车辆等于1辆		
        {
            if (GO != null) GO.SetActive(false);
            if (GO != null) GO2.SetActive(false);
            if (GO3 != null) GO3.SetActive(false);
        }
        else
        { 	//此处涉及车上限.	
            if (GO != null) GO.SetActive(true);
            if (GO != null) GO2.SetActive(true);
            if (GO3 != null) GO3.SetActive(true);
        }

        #endregion
        // Copies the displayed vehicle's accessories into a list so cpSort can reorder them in
        // place.
        if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.accs != null)
        {
            foreach (KeyValuePair<int, Acc> kp in Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.accs)
            {
                int key = kp.Key;
                Acc acc = kp.Value;
                accs.Add(acc);

            }
        }
        // Clears all nine slot sprites first, so slots past the new accessory count do not keep
        // images from the previous car.
        for (int i = 0; i < 9; i++)
        {
            FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + i + "/lvsebiaoqian").spriteName = null;
            FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + i + "/item").spriteName = null;
        }
        cpSort(accs);
        display(accs);

        //经验条
        NGUITools.SetActive(transform.Find("zb/exp").gameObject, true);
        int nowExp = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.exp;
        // The level is parsed from its string form into an int before the experience lookup.
        int nowLevel = int.Parse(Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.level.ToString());
        // A nextExp of 0 means the top level: the bar is full and the label reads "max".
        // Otherwise, 30 of 120 gives a fill of 0.25 and the text "30/120".
        int nextExp = CarLevelExpDB.GetExp(nowLevel);//下一级经验信息
        FuckUtils.FetchControl<UILabel>(gameObject, "zb/exp/Label").text = "LV." + nowLevel;
        FuckUtils.FetchControl<UISlider>(gameObject, "zb/exp/pb").value = nextExp == 0 ? 1 : (1f * nowExp / nextExp);
        FuckUtils.FetchControl<UILabel>(gameObject, "zb/exp/pb/explabel").text = nextExp == 0 ? "max" : (nowExp + "/" + nextExp);
    }

    /// <summary>
    /// 初始化另一个玩家的界面
    /// </summary>
    /// <param name="rvp"></param>
    public void initOtherPlayer(ReturnViewPeer rvp)
    {
        // Stored so later clicks can rebuild from the same peer data.
        this.rvp = rvp;
        setOthers();
    }

    /// <summary>
    /// 设置上一辆和下一辆
    /// </summary>
    public void setOthers()
    {
        if (type == 0 && Singleton<GameUser>.Instance.m_br.nickname != nickName)
        {
            transform.Find("jiahaoyou").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("jiahaoyou").gameObject.SetActive(false);
        }
        // Value 2 routes clickLeft and clickRight to changing index and calling this method again.
        playState = 2; //玩家
        List<Acc> accs = new List<Acc>();
        // A freshly constructed ExtraProp; its fields are added to each radar value below.
        ExtraProp extraProp = new ExtraProp();
        //初始化角色的不一样
        FuckUtils.FetchControl<UISprite>(gameObject, "Sprite").gameObject.SetActive(false);
        FuckUtils.FetchControl<UIAnchor>(GameStart.topbar.gameObject, "bottom/a").gameObject.SetActive(false);
        FuckUtils.FetchControl<UIButton>(gameObject, "shareMain/share").gameObject.SetActive(false);//隐藏分享

        // Uses the same phase offset as initDisplay, taken from the peer's phase.
        int phase = rvp.phase + 1;
        RankPhase rp = RankPhaseDB.GetRank(phase);
        FuckUtils.FetchControl<UISprite>(GameStart.displayPanel.gameObject, "right/zhousai/zhousailv").spriteName = "zhousailv" + (phase - 1);
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.gameObject, "right/zhousai/phase").text = rp.name;
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.gameObject, "right/zhousai/rank").text = rvp.score.ToString();
        // Here only a rank of exactly 0 counts as unranked, while initDisplay treats any value at
        // or below 0 that way.
        if (rvp.rank == 0)
        {
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/weishangbang").gameObject.SetActive(true);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").gameObject.SetActive(false);
        }
        else
        {
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/weishangbang").gameObject.SetActive(false);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").gameObject.SetActive(true);
            FuckUtils.FetchControl<UILabel>(gameObject, "right/risai/rank").text = rvp.rank.ToString();
        }
        //名字
        if (nickName != null)
        {
            //名字
            FuckUtils.FetchControl<UILabel>(gameObject, "right/Label").text = nickName;
        }
        //头像+分数
        int roleid = 0;
        int giftnum = 0;
        // Picks the gift entry with the largest role id above 0. Its count becomes the label and
        // its role supplies the head icon; for example, {3:5, 7:2} gives role 7 and count 2. Empty
        // gifts leave role 0 and count 0.
        foreach (KeyValuePair<int, int> gift in rvp.gifts)
        {
            if (roleid < gift.Key)
            {
                giftnum = gift.Value;
                roleid = gift.Key; //查找最大
            }
        }
        FuckUtils.FetchControl<UILabel>(gameObject, "right/racer/Label").text = giftnum.ToString();
        Role r = RoleDB.GetRole(roleid);
        if (r != null)
        {
            FuckUtils.FetchControl<UISprite>(gameObject, "right/racer/headicon").spriteName = r.headimg;
        }
        List<Vehicle> list = new List<Vehicle>();
        Vehicles v = rvp.vehicles;
        //这里需要考虑排序问题,下列的for循环是依靠vehicle的,所以需要考虑排序，t:2014-4-21。
        Dictionary<int, Vehicle> cars = dicSort(v.cars);
        foreach (KeyValuePair<int, Vehicle> pair in cars)
        {
            list.Add(pair.Value);
        }
        #region //此处把播放玩家的车绑定.
        // Wraps index both ways; with 3 cars, index 4 becomes 1 and index 0 becomes 3.
        if (index > list.Count)
        {
            index = 1;
        }
        if (index < 1)
        {
            index = list.Count;
        }
        curCar = new VehicleModel();
        // index is 1-based, so the list is read at index - 1.
        curCar.InstallCar(1, list[index - 1], 100, true, nickName);
        foreach (KeyValuePair<int, Acc> kp in curCar.m_vehicle.accs)
        {
            int key = kp.Key;
            Acc acc = kp.Value;
            accs.Add(acc);

        }
        Singleton<GameUser>.Instance.PreviewPlayerCar(curCar);
        FuckUtils.FetchControl<UILabel>(gameObject, "cheming").text = curCar.m_name;//车辆名字; 
        #endregion
        RadarGraph rGraph = GameObject.FindGameObjectWithTag("radar2").GetComponent<RadarGraph>();
        #region 战车雷达图
        if (null != rGraph)
        {
            // Each value is the ExtraProp field plus the car's stat times its ratio, in the same
            // order as initDisplay.
            rGraph.data = new List<float> {					//此处为雷达图的数据
							extraProp.acc+curCar.acc * Utils.ACC_RATIO
							,extraProp.wsta+curCar.wsta *Utils.STA_RATIO 
							,extraProp.psta+curCar.psta * Utils.STA_RATIO 
							,extraProp.mass+curCar.mass * Utils.MASS_RATIO  
							,extraProp.zsta+curCar.zsta	*Utils.STA_RATIO
							,extraProp.burst+curCar.burst * Utils.BURST_RATIO         }; //五围结构，需要提供加速,弯速,直速,趴坡,重量;
        }
        #endregion

        //fuck  车辆cp
        FuckUtils.FetchControl<UILabel>(gameObject, "zb/cp/pb/cplabel").text = curCar.spendcp + "/" + curCar.maxcp;
        UISlider slider = FuckUtils.FetchControl<UISlider>(gameObject, "zb/cp/pb");
        if (slider != null)
        {
            // The float cast keeps a fractional ratio; for example, 45 of 60 gives 0.75.
            slider.value = (float)curCar.spendcp / curCar.maxcp;
        }

        // Clears all nine slots so a car with fewer parts does not show the previous car's images.
        for (int i = 0; i < 9; i++)
        {
            FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + i + "/lvsebiaoqian").spriteName = null;
            FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + i + "/item").spriteName = null;
        }
        #region //fuck 展示界面的车库
        int count = list.Count;
        // Shows the 1-based field index over the car count, such as "2/3".
        FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.transform, "zb/cheshu").text = index + "/" + count;
        GameObject GO = GameStart.displayPanel.transform.Find("zb/youqie").gameObject;  //gameobject挺容易在运行期间消失，保持一个_go挺必要
        GameObject GO2 = GameStart.displayPanel.transform.Find("zb/zuoqie").gameObject;
        GameObject GO3 = GameStart.displayPanel.transform.Find("zb/cheshu").gameObject;
        if (list.Count == 1) //车辆等于1辆		
        {
            if (GO != null) GO.SetActive(false);
            if (GO != null) GO2.SetActive(false);
            if (GO3 != null) GO3.SetActive(false);
        }
        else
        { //此处涉及车上限.		
            if (GO != null) GO.SetActive(true);
            if (GO != null) GO2.SetActive(true);
            if (GO3 != null) GO3.SetActive(true);
        }

        #endregion
        cpSort(accs);
        display(accs);
    }


    /// <summary>
    /// 显示配件
    /// </summary>
    /// <param name="accs"></param>
    public void display(List<Acc> accs)
    {
        //先初始化配件
        for (int i = 0; i < 9; i++)
        {
            // Clears acc on every slot handler first, so a slot left empty below does nothing when
            // clicked.
            itemClickEvent itemClick = FuckUtils.FetchControl<itemClickEvent>(gameObject, "zb/" + i);
            if (itemClick != null)
            {
                itemClick.acc = null;
            }
        }
        // Counts only the slots actually filled, so skipped drawings and chips leave no gaps. For
        // example, [part, chip, part] fills slots 0 and 1.
        int index = 0;
        if (accs != null)
        {
            foreach (Acc acc in accs)
            {
                CarPart carpart = CarPartDB.GetModelAssetInfo(acc.id);
                if (carpart.partType == (long)CarPartDB.CPPT.CPPT_PROP_DRAWING
                    || carpart.partType == (long)CarPartDB.CPPT.CPPT_PROP_CHIP)
                {//图纸,开发芯片，不显示
                    continue;
                }
                string atlasname = "";
                Dictionary<string, float> extraProp = new Dictionary<string, float>();
                // Only atlasname is used here, as the slot's label sprite; the extra properties
                // are filled and then dropped.
                AccEntity.RetriveProperty(acc, out atlasname, extraProp);
                FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + index + "/lvsebiaoqian").spriteName = atlasname;
                // The atlas is chosen from the part type before the sprite name is set on the same
                // slot.
                FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + index + "/item").atlas = FuckUtils.GetAtlasByCarpartType(carpart.partType);
                string name = AssetDB.GetCarpartUrl(carpart.imgAsset, carpart.assetType);
                FuckUtils.FetchControl<UISprite>(gameObject, "zb/" + index + "/item").spriteName = name;
                itemClickEvent itemClick = FuckUtils.FetchControl<itemClickEvent>(gameObject, "zb/" + index);
                if (itemClick != null)
                {
                    itemClick.acc = acc;
                }
                index++;
            }
        }
        // Plays the "zhankai" tween 1.2 seconds later, but only when the car was not switched by a
        // click since OnEnable.
        if (!flag)
        {
            StartCoroutine(WaitAndPlay());
        }
    }

    /// <summary>按键Key进行排序
    /// 
    /// </summary>
    /// <param name="cars"></param>
    /// <returns></returns>
    public Dictionary<int, Vehicle> dicSort(Dictionary<int, Vehicle> cars)
    {
        // Copies the pairs, sorts them by key in ascending order, then clears and refills the same
        // dictionary. The caller's dictionary (rvp.vehicles.cars in setOthers) is therefore
        // changed in place, and the same object is returned.
        List<KeyValuePair<int, Vehicle>> s = new List<KeyValuePair<int, Vehicle>>(cars);
        s.Sort(delegate (KeyValuePair<int, Vehicle> s1, KeyValuePair<int, Vehicle> s2) { return s1.Key.CompareTo(s2.Key); }); //按"键"升序
        cars.Clear();
        foreach (KeyValuePair<int, Vehicle> p in s)
        {
            cars.Add(p.Key, p.Value);
        }
        return cars;
    }

    /// <summary>
    /// 零件按照cp进行排序
    /// </summary>
    /// <param name="accs"></param>
    public void cpSort(List<Acc> accs)
    {
        // Builds a parallel list of CarPart records so comparisons can use partType.
        List<CarPart> temp = new List<CarPart>();
        if (accs != null)
        {
            foreach (Acc acc in accs)
            {
                CarPart carpart = CarPartDB.GetModelAssetInfo(acc.id);
                temp.Add(carpart);
            }
        }

        // Selection sort by ascending partType, swapping both lists together so they stay aligned.
        // For example, types [3,1,2] end as [1,2,3] with their accessories.
        for (int i = 0; i < accs.Count; i++)
        {
            int flag = i;
            for (int j = i + 1; j < accs.Count; j++)
            {
                if (temp[j].partType < temp[flag].partType)
                {
                    flag = j;
                }
            }
            CarPart carpart1 = temp[flag];
            temp[flag] = temp[i];
            temp[i] = carpart1;

            Acc acc = accs[flag];
            accs[flag] = accs[i];
            accs[i] = acc;
        }
    }
    IEnumerator WaitAndPlay()
    {
        // Waits 1.2 seconds, then plays the "zhankai" tween forward if it exists.
        yield return new WaitForSeconds(1.2f);
        UIPlayTween tween = FuckUtils.FetchControl<UIPlayTween>(gameObject, "zhankai");
        if (tween != null)
        {
            tween.Play(true);
        }
    }

    public void closeDisplay()
    {
        // Acts only after an odd number of toggleState calls, when toggle is -1.
        if (toggle == -1)
        {
            UIPlayTween tween = FuckUtils.FetchControl<UIPlayTween>(gameObject, "zhankai");
            if (tween != null)
            {
                tween.Play(true);
            }
        }
    }

    /// <summary>
    /// 移动中心部分的时候关闭切换的按钮
    /// </summary>
    public void toggleState()
    {
        // Alternates toggle between 1 and -1.
        toggle = toggle * (-1);
    }

    public void clickRight()
    {
        // Setting flag stops display from replaying the delayed tween after a car switch.
        flag = true;
        if (playState == 1)
        {
            // Moves the user's preview to the next car, then rebuilds the panel from it.
            Singleton<GameUser>.Instance.PreviewNextCar(gameObject);
            //重新初始化界面
            initDisplay();
        }
        else if (playState == 2)
        {
            //玩家
            Object.Destroy(curCar.m_holder.gameObject);
            // The old car's holder is destroyed first, so only the newly built car remains.
            // setOthers wraps an index past the last car back to 1.
            index++;
            setOthers();
        }
    }

    public void clickLeft()
    {
        flag = true;
        if (playState == 1)
        {
            Singleton<GameUser>.Instance.PreviewPreviousCar(gameObject);
            initDisplay();
        }
        else if (playState == 2)
        {
            Object.Destroy(curCar.m_holder.gameObject);
            // An index that drops to 0 is wrapped to the last car by setOthers.
            index--;
            //玩家	
            setOthers();
        }
    }

    public void AddFriend()
    {
        // Sends a friend request that names the player currently shown by nickName.
        RequestAddFriend rad = new RequestAddFriend();
        rad.nickname = nickName;
        MainStart.manager.SendProtocol(rad);
    }
}
