/*
 * Drives an NGUI friends screen with three modes held in `type`: 0 for Facebook friends, 1 for
 * in-game friends and 2 for a list of nicknames from RequestGetAddFriendList. ShowFB,
 * ShowGameFriend and ShowDCL set the mode and send a request; SetFriendList and SetAddFriendList
 * rebuild the scroll grid from prefabs when list data is passed in. RightPanelTop fills the upper
 * detail pane for one friend, remembers that friend in curFriendInfo and sends RequestViewPeer.
 * RightPanelBottom fills the rest of the pane from a ReturnViewPeer and keeps it for ChaKanTa. The
 * gift, egg and delete requests and the private handlers ReturnGiveGift, ReturnGetEgg and
 * ReturnAcceptGift all act on curFriendInfo, so a friend must have been shown first.
 */
using UnityEngine;
using System.Collections.Generic;
using gnet;

public class SheJiaoPanel : MonoBehaviour {
	/// <summary>
	/// Assigned in the inspector and read only by ReturnGiveGift; SetFriendList and
	/// SetAddFriendList look the grid up by path into a local that hides this field.
	/// </summary>
	public UIGrid grid;
	public GameObject prefab;
	/// <summary>
	/// Set by SetData and read by loginCall to choose between fetching the Facebook friend list and
	/// binding on the server.
	/// </summary>
	private bool bindingState;
	/// <summary>
	/// The friend last passed to RightPanelTop; null until then, yet GetEgg, AcceptGift, DelFriend
	/// and both gift handlers dereference it.
	/// </summary>
	private FriendInfo curFriendInfo;
	/// <summary>
	/// Last ReturnViewPeer given to RightPanelBottom; ChaKanTa forwards it to the display panel.
	/// </summary>
	private ReturnViewPeer curFriendPeer;
	/// <summary>
	/// 0 = Facebook list, 1 = in-game friends, 2 = nickname list; it decides whether the count
	/// label, add-friend item and delete button show and which head image widget is used.
	/// </summary>
	private int type;
	/// <summary>
	/// Set to true by GetEgg and never reset in this class.
	/// </summary>
	public static bool sj_egg = false;
	/// <summary>
	/// Set to true each time RightPanelTop runs and never reset in this class.
	/// </summary>
	public static bool sjks = false;
	/// <summary>
	/// When not null, ReturnAcceptGift pushes the updated friend info to this list item.
	/// </summary>
	public static HYFBItem curHYFBItem;
	public GameObject gameFriendPrefab;
	public UIToggle fb;
	public UIToggle gameFriend;
	public UIToggle dcl;
	/// <summary>
	/// Holds the caller's list by reference, so UpdateGetAddFriendList's Remove also changes the
	/// list that was passed to SetAddFriendList.
	/// </summary>
	List<string> gameFriends = new List<string>();
	/// <summary>
	/// Last friend list passed to SetFriendList; ReturnGiveGift counts its givegifttime down.
	/// </summary>
	ReturnGetFriendList _friendData;
	/// <summary>
	/// Read as [level, current points, points needed for next level] from FriendLevelDB.GetLvInfo.
	/// </summary>
	List<int> lv_info = new List<int>();
	/// <summary>
	/// Nickname used by the accept/reject requests, the {name} text substitution and
	/// UpdateGetAddFriendList.
	/// </summary>
	public string curSelNickName = string.Empty;
	
	private void Init()
	{ 
	}
	
	void OnEnable()
	{
		// Closes every popup each time the panel is enabled so none left open from a previous
		// visit shows over the list.
		transform.Find("haoyouliwu").active = false;
		transform.Find("infoPanel").active = false;
		transform.Find("haoyoulist/tianjiahaoyouinput").gameObject.SetActive (false);
		transform.Find("haoyouchulipanel").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Shows the list and detail pane, hides the loading and empty tips, then rebuilds one HYFBItem
	/// per friend. The 20 in the count label is the displayed cap; the label and the add-friend
	/// item show only in mode 1.
	/// </summary>
	public void SetFriendList(ReturnGetFriendList data)
	{
		_friendData = data;
		Transform panel = transform.Find("haoyoulist");
		Transform xiangxi = transform.Find("xiangxi");
		Transform noneTips = transform.Find("nonetips");
		Transform loadingTips = transform.Find("loadingpanel");
		
		panel.gameObject.SetActive(true);
		xiangxi.gameObject.SetActive(true);
		noneTips.gameObject.SetActive(false);
		loadingTips.gameObject.SetActive(false);

		panel.Find("haoyoushulabel").gameObject.SetActive(type == 1);
		panel.Find("haoyoushulabel").GetComponent<UILabel>().text = data.friendlist.Count + "/20";
		panel.Find("jiafrienditem").gameObject.SetActive(type == 1);

		List<FriendInfo> list = data.friendlist;
		// With an empty list every child of the detail pane is hidden, so nothing stale shows.
		bool haveFriend = list.Count > 0 ? true : false;
		for (int i = 0; i < xiangxi.childCount; i++)
		{
			xiangxi.GetChild(i).gameObject.SetActive(haveFriend);
		}
		
		UILabel cishu = transform.Find("haoyoulist/cishulabel").GetComponent<UILabel>();
		cishu.gameObject.SetActive(true);
		cishu.text = data.givegifttime.ToString();
		Debug.Log("give_gift_time : " + data.givegifttime);
		// Gift sending is allowed for items only while the daily give count is above zero; 0 or a
		// negative count turns it off.
		HYFBItem.songxin_state = true;
		if (data.givegifttime <= 0)
		{
			HYFBItem.songxin_state = false;
		}
		
		UIGrid grid = transform.Find("haoyoulist/haoyousv/Grid").GetComponent<UIGrid>();
		// The loop ends only because each destroy removes child 0 from the grid straight away; a
		// deferred destroy would leave childCount unchanged and spin forever.
		while (grid.transform.childCount > 0)
		{
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
		
		int index = 0;
		// Clears any friend selected for giving before the new items are built.
		HYFBItem.cur_give_friendid = 0;
		foreach (FriendInfo friendInfo in data.friendlist)
		{
			GameObject fd = NGUITools.AddChild (grid.gameObject, prefab);
			HYFBItem fdb = fd.GetComponent<HYFBItem>();
			// Items get indexes 0..n-1 in server list order.
			fdb.index = index;
			fdb.SetData(friendInfo);
			index++;
		}
		// Start is called by hand so the grid re-lays out the children added this frame.
		grid.GetComponent<UIBetterGrid>().Start();
		
		UIPanel framePanel = transform.Find("haoyoulist/haoyousv").GetComponent<UIPanel>();
		// Position and clipOffset are set as a pair to scroll back to the top; changing one
		// without the other shifts the visible area.
		framePanel.transform.localPosition = new Vector3(26, 196, 0);
		framePanel.clipOffset = new Vector2(0, -176);
	}
	
	/// <summary>
	/// Rebuilds the grid with one DCLItem per nickname, giving each a reference to this panel;
	/// unlike SetFriendList it leaves the detail pane and gift count label as they are.
	/// </summary>
	public void SetAddFriendList(List<string> friendList)
	{
		gameFriends = friendList;
		Transform panel = transform.Find("haoyoulist");
		Transform noneTips = transform.Find("nonetips");
		Transform loadingTips = transform.Find("loadingpanel");
		
		panel.gameObject.SetActive(true);
		noneTips.gameObject.SetActive(false);
		loadingTips.gameObject.SetActive(false);
		panel.Find("haoyoushulabel").gameObject.SetActive(type == 1);
		panel.Find("jiafrienditem").gameObject.SetActive(type == 1);

		UIGrid grid = transform.Find("haoyoulist/haoyousv/Grid").GetComponent<UIGrid>();
		while (grid.transform.childCount > 0)
		{
			NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
		}
		
		foreach (string nickname in friendList)
		{
			GameObject fd = NGUITools.AddChild (grid.gameObject, gameFriendPrefab);
			DCLItem fdb = fd.GetComponent<DCLItem>();
			fdb.panel = this;
			fdb.SetData(nickname);
		}
		grid.GetComponent<UIBetterGrid>().Start();
		
		UIPanel framePanel = transform.Find("haoyoulist/haoyousv").GetComponent<UIPanel>();
		framePanel.transform.localPosition = new Vector3(26, 196, 0);
		framePanel.clipOffset = new Vector2(0, -176);
	}
	
	public void UpdateGetAddFriendList()
	{
		// List.Remove drops only the first matching nickname and does nothing if it is absent; the
		// whole grid is then rebuilt from what remains.
		gameFriends.Remove(curSelNickName);
		SetAddFriendList(gameFriends);
	}
	
	/// <summary>
	/// Refreshes every list item's send state, then credits the friend in
	/// HYFBItem.cur_give_friend_data with one give and one friend point. It spends one of today's
	/// gives; when the count reaches 0 every item is disabled, e.g. givegifttime 1 goes to 0 and
	/// all items turn off.
	/// </summary>
	private void ReturnGiveGift()
	{
		for (int i = 0; i < grid.transform.childCount; i++)
		{
			HYFBItem item = grid.transform.GetChild(i).GetComponent<HYFBItem>();
			item.CheckSongxinState();
		}
		HYFBItem.cur_give_friend_data.givetime++;
		HYFBItem.cur_give_friend_data.friendpoint++;
		// Redraws the detail pane only if the friend just given to is the one shown there.
		if (curFriendInfo.thirdpartyid == HYFBItem.cur_give_friend_data.thirdpartyid)
		{
			Debug.Log("Update Panel Top");
			RightPanelTop(curFriendInfo);
		}
		_friendData.givegifttime--;
		UILabel cishu = transform.Find("haoyoulist/cishulabel").GetComponent<UILabel>();
		cishu.text = _friendData.givegifttime.ToString();
		if (_friendData.givegifttime > 0)
		{
			return;
		}
		for (int i = 0; i < grid.transform.childCount; i++)
		{
			HYFBItem item = grid.transform.GetChild(i).GetComponent<HYFBItem>();
			item.SetIsEnabled(false);
		}
	}
	
	/// <summary>
	/// Shows the loading state, then with a bound account hands FBManager both callbacks before
	/// CheckFBState so the check can call them; unbound, it shows the empty tip and hides loading.
	/// </summary>
	private void SetData(bool state)
	{
		Transform panel = transform.Find("haoyoulist");
		Transform xiangxi = transform.Find("xiangxi");
		Transform noneTips = transform.Find("nonetips");
		Transform loadingTips = transform.Find("loadingpanel");
		
		panel.gameObject.SetActive(false);
		xiangxi.gameObject.SetActive(false);
		noneTips.gameObject.SetActive(true);
		loadingTips.gameObject.SetActive(true);
		Debug.Log("Binding State : " + state);
		bindingState = state;
		if (state == true)
		{
			Singleton<FBManager>.Instance.checkCall = Singleton<FBManager>.Instance.GetFriendList;
			Singleton<FBManager>.Instance.loginCall = loginCall;
			Singleton<FBManager>.Instance.CheckFBState();
		} else {
			panel.gameObject.SetActive(false);
			xiangxi.gameObject.SetActive(false);
			noneTips.gameObject.SetActive(true);
			loadingTips.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Used as FBManager's login callback: a bound account goes straight to fetching friends, an
	/// unbound one is bound on the server first.
	/// </summary>
	void loginCall()
	{
		if (bindingState)
		{
			Singleton<FBManager>.Instance.GetFriendList();
		}
		else
		{
			Singleton<FBManager>.Instance.ServerBinding();
		}
		
	}
	
	public void FBConnect()
	{
		// Replaces any login callback set by SetData, so logging in from here always goes on to
		// server binding.
		Singleton<FBManager>.Instance.loginCall = Singleton<FBManager>.Instance.ServerBinding;
		Singleton<FBManager>.Instance.FaceBookConnect();
	}
	
	/// <summary>
	/// Fills the upper detail pane for a friend, stores it as curFriendInfo and sends
	/// RequestViewPeer for the friend's uid and nickname. The rank, head image for mode 1 and
	/// delete button are filled later by RightPanelBottom.
	/// </summary>
	public void RightPanelTop(FriendInfo data)
	{
		Transform panel = transform.Find("xiangxi");
		
		UILabel wanjiamingLabel = panel.Find("wanjiamingLabel").GetComponent<UILabel>();
		UILabel youqingdengjiLabel = panel.Find("youqingdengjiLabel").GetComponent<UILabel>();
		UISlider cpSlider = panel.Find("cp").GetComponent<UISlider>();
		UILabel cplabel = panel.Find("cp/cplabel").GetComponent<UILabel>();
		
		
		Transform meirilinqutip = panel.Find("mantipsLabel");
		Transform lingqubutton = panel.Find("liwu");
		Transform lv1 = panel.Find("liwu_1");		
		Transform lv2 = panel.Find("liwu_2");	
		Transform lv3 = panel.Find("liwu_3");	
		UILabel iv = panel.Find("vip/VIP").GetComponent<UILabel>();
		UISlider niudan = panel.Find("linquniudan").GetComponent<UISlider>();
		
		wanjiamingLabel.text = data.nickname;
		curFriendInfo = data;

		iv.text = data.vip.ToString();
		
		// Facebook friends get a texture head loaded asynchronously; mode 1 clears the sprite,
		// which RightPanelBottom sets from the friend's racers.
		if (type == 0)
		{
			panel.Find("wanjia").gameObject.SetActive(true);
			panel.Find("wanjia1").gameObject.SetActive(false);
			UITexture sprite = panel.Find("wanjia/touxiang").GetComponent<UITexture>();	
			sprite.mainTexture = null;
			Singleton<FBManager>.Instance.LoadPicture(data.thirdpartyid, LoadPicCallBack);
		}
		else if (type == 1)
		{
			panel.Find("wanjia").gameObject.SetActive(false);
			panel.Find("wanjia1").gameObject.SetActive(true);
			UISprite sprite = panel.Find("wanjia1/touxiang").GetComponent<UISprite>();	
			sprite.spriteName = string.Empty;
		}

		// The level equal to the number of FriendLevelDB entries is treated as max level and shows
		// the max-level text instead of points.
		lv_info = FriendLevelDB.GetLvInfo(data.friendpoint);
		youqingdengjiLabel.text = lv_info[0].ToString();
		if (lv_info[0] == FriendLevelDB.datas.ToArray().Count)
		{
			cplabel.text = "已经满级";
		}
		else
		{
			cplabel.text = lv_info[1] + "/" + lv_info[2];
		}
		// Progress is current over needed points, e.g. 30 of 120 gives 0.25.
		cpSlider.value = lv_info[1] * 1.0f / lv_info[2];

		// All gift icons are hidden first, then icons 1..receivetime are shown, so the count shown
		// always matches the data.
		lv1.gameObject.SetActive(false);		
		lv2.gameObject.SetActive(false);		
		lv3.gameObject.SetActive(false);
		for (int i = 0; i < data.receivetime; i++)
		{
			panel.Find("liwu_" + (i + 1)).gameObject.SetActive(true);
		}
		// The tip appears only when exactly 3 gifts have been received.
		if (data.receivetime == 3)
		{
			meirilinqutip.gameObject.SetActive(true);
		} else {
			meirilinqutip.gameObject.SetActive(false);
		}
		
		// Gives needed for the egg button are 7 minus the friendship level: level 2 needs 5, so
		// givetime 5 or more enables it and the bar shows givetime / 5.
		int ci = 8 - lv_info[0] - 1;
		if (data.givetime >= ci)
		{
			lingqubutton.GetComponent<UIButton>().isEnabled  = true;
		}
		else
		{
			lingqubutton.GetComponent<UIButton>().isEnabled  = false;
		}

		UISprite bgi = niudan.transform.Find("Background").GetComponent<UISprite>();
		UISprite fgi = niudan.transform.Find("Foreground").GetComponent<UISprite>();
		UISprite sprit = niudan.transform.Find("Sprite").GetComponent<UISprite>();
		// The egg bar is 20 units shorter per level above 1: level 1 gives 165 tall and 150 wide,
		// level 3 gives 125 and 110.
		bgi.SetDimensions(14, 165 - (lv_info[0] - 1) * 20);
		fgi.SetDimensions(14, 165 - (lv_info[0] - 1) * 20);
		sprit.SetDimensions(150 - (lv_info[0] - 1) * 20, 6);
		niudan.value = (data.givetime * 1.0f / (float)ci);
		sjks = true;
		
		RequestViewPeer request = new RequestViewPeer();
		request.uid = data.frienduid;
		request.nickname = data.nickname;
		// The nickname is also stored on the display panel, whose OnDisplayInit is used when
		// ChaKanTa opens it.
		GameStart.displayPanel.GetComponent<OnDisplayInit>().nickName = request.nickname;
		MainStart.manager.SendProtocol(request);
	}
	
	/// <summary>
	/// Finds the head texture by path when the picture arrives; a null texture leaves the head
	/// blank as RightPanelTop set it.
	/// </summary>
	private void LoadPicCallBack(Texture texture)
	{
		Debug.Log("FB User Img ... " + texture);
		Transform panel = transform.Find("xiangxi");
		UITexture sprite = panel.Find("wanjia/touxiang").GetComponent<UITexture>();	
		if (texture != null)
		{
			sprite.mainTexture = texture;
		}
	}
	
	/// <summary>
	/// Fills the rank, score and placing part of the detail pane and, for in-game friends, the head
	/// image; the delete button shows only in mode 1.
	/// </summary>
	public void RightPanelBottom(ReturnViewPeer data)
	{
		curFriendPeer = data;
		Transform panel = transform.Find("xiangxi");
		
		UISprite paiweisaiicon = panel.Find("paiweisaiicon").GetComponent<UISprite>();
		UILabel jinjidianshuLabel = panel.Find("jinjidianshuLabel").GetComponent<UILabel>();
		UILabel paiweisaiLabel = panel.Find("paiweisaiLabel").GetComponent<UILabel>();
		UILabel risaimingciLabel = panel.Find("risaimingciLabel").GetComponent<UILabel>();
		panel.Find("shanchu").gameObject.SetActive(type == 1);

		// The largest key in gifts (the racers the friend has) picks the head image for in-game
		// friends. A player who has none drives the first racer (Utils.GetRoleID's default).
		int maxLevelCar = 1;
		foreach(KeyValuePair<int, int> de in data.gifts)
		{
			if (maxLevelCar < de.Key)
			{
				maxLevelCar = de.Key;
			}
		}

		if (type == 1)
		{
			panel.Find("wanjia").gameObject.SetActive(false);
			panel.Find("wanjia1").gameObject.SetActive(true);
			UISprite sprite = panel.Find("wanjia1/touxiang").GetComponent<UISprite>();	
			Role role = RoleDB.GetRole(maxLevelCar);
			sprite.spriteName = role.headimg;
		}
		

		// phase is 0-based: phase 2 looks up rank level 3 and uses sprite suffix 2.
		int level = data.phase + 1;
		RankPhase rank = RankPhaseDB.GetRank(level);
		paiweisaiicon.spriteName = "zhousailv" + (level - 1);
		paiweisaiLabel.text = rank.name;

		jinjidianshuLabel.text = data.score.ToString();
		risaimingciLabel.text = data.rank.ToString();
	}
	
	/// <summary>
	/// Opens the display view and sends it curFriendPeer, which is null until RightPanelBottom has
	/// run.
	/// </summary>
	public void ChaKanTa()
	{
		GameStart.Transmit(ViewIndex.DISPLAYVIEW, null, true);
		GameStart.displayPanel.transform.SendMessage("initOtherPlayer", curFriendPeer);
	}

	/// <summary>
	/// Sends the social egg request and then a give-time update for the current friend, in that
	/// order.
	/// </summary>
	public void GetEgg()
	{
		sj_egg = true;
		RequestEgg re = new RequestEgg();
		re.egg_type = (int)EggType.Su_Jiao;//社交扭蛋
		MainStart.manager.SendProtocol(re);

		RequestUpdateGiveTime ure = new RequestUpdateGiveTime();
		ure.frienduid = curFriendInfo.frienduid;
		MainStart.manager.SendProtocol(ure);
		
	}
	
	/// <summary>
	/// Disables the egg button and zeroes both the bar and the local givetime, then opens the info
	/// popup with the sub-panel for the award type. Award types without a case show the popup with
	/// no sub-panel turned on.
	/// </summary>
	private void ReturnGetEgg(ReturnEgg data)
	{
		Transform panel = transform.Find("xiangxi");
		Transform lingqubutton = panel.Find("liwu");
		UISlider niudan = panel.Find("linquniudan").GetComponent<UISlider>();
		lingqubutton.GetComponent<UIButton>().isEnabled = false;
		niudan.value = 0;
		curFriendInfo.givetime = 0;
		
		Transform infopanel = transform.Find("infoPanel");
		infopanel.active = true;
		switch((AwardType)data.item_type)
		{
			case AwardType.Award_Acc:
			{
				UISprite peijian = FuckUtils.FetchControl<UISprite>(infopanel.transform, "peijianinfo");
                peijian.gameObject.SetActive(true);
                UIPlayTween play = peijian.gameObject.GetComponent<UIPlayTween>();
                if (play != null)
                {
                    play.Play(true);//修复并不是每次都有动画的bug
                }
				showAccInfo(peijian, data.acc);
				break;
			}
			
			case AwardType.Award_Design:
			{
				UISprite shejitu = FuckUtils.FetchControl<UISprite>(infopanel.transform, "shejituinfo");
                shejitu.gameObject.SetActive(true);
                UIPlayTween play = shejitu.gameObject.GetComponent<UIPlayTween>();
                if (play != null)
                {
                    play.Play(true);//修复并不是每次都有动画的bug
                }
				ShowPieceInfo(shejitu, PiecesDB.GetPieces(data.item));
				break;
			}
			
			case AwardType.Award_Chip:
			{
				UISprite xinpian = FuckUtils.FetchControl<UISprite>(infopanel.transform, "xinpianinfo");
                xinpian.gameObject.SetActive(true);
                UIPlayTween play = xinpian.gameObject.GetComponent<UIPlayTween>();
                if (play != null)
                {
                    play.Play(true);//修复并不是每次都有动画的bug
                }
				ShowChipInfo(xinpian, ChipDB.GetChip(data.item));
				break;
			}
			
		}
	}

	/// <summary>
	/// Adds the accessory to the user's parts before showing its stats, each scaled by its Utils
	/// ratio and rounded.
	/// </summary>
	private void showAccInfo(UISprite sprite, Acc acc)
	{
		CarPart asset = CarPartDB.GetModelAssetInfo(acc.id);
		Singleton<GameUser>.Instance.InstallPart(acc);
		
		UISprite iconsprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
		iconsprite.atlas = FuckUtils.GetAtlasByCarpartType(asset.partType);
		iconsprite.spriteName = AssetDB.GetCarpartUrl(asset.imgAsset, asset.assetType);
		string out_levelSprite = string.Empty;
		Dictionary<string, float> out_property = new Dictionary<string, float>();
        AccEntity.RetriveProperty(acc, out out_levelSprite, out_property);

        
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = asset.name + "-" + asset.id;
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = Mathf.RoundToInt(asset.curveStability*Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = Mathf.RoundToInt(asset.acceleration*Utils.ACC_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = Mathf.RoundToInt(asset.topSpeed*Utils.BURST_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = Mathf.RoundToInt(asset.slopeStability*Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = Mathf.RoundToInt(asset.linearStability * Utils.STA_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = Mathf.RoundToInt(asset.mass*Utils.MASS_RATIO).ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = asset.maxEndure.ToString();
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = CarPartDB.GetPartType(asset.partType);
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:"+asset.spendCP.ToString();
        // The property map must hold a "max" entry; it is added to the part's base power here.
        FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = (asset.maxPower + out_property["max"]).ToString();
        FuckUtils.FetchControl<UISprite>(sprite.gameObject, "dengjibiaoqian").spriteName = out_levelSprite;
		FuckUtils.setKaifazhi(sprite.transform, acc, -1,-1);
		
		// Fills up to four extra-property slots, skipping "max", then blanks the slots left, e.g.
		// {max, A, B} fills slots 1 and 2 and clears 3 and 4.
		int i = 1;
		foreach (KeyValuePair<string, float>prop in out_property)
        {
			if(prop.Key == "max")
			{
				continue;
			}
			string sprite_jiashuxin_name = "jiashuxing" + i.ToString();
			FuckUtils.FetchControl<UILabel> (sprite.gameObject, sprite_jiashuxin_name).text = prop.Key;
			FuckUtils.FetchControl<UILabel> (sprite.gameObject, sprite_jiashuxin_name + "shuzhi").text = ((int)prop.Value).ToString ();
            
			i++;
			if(i > 4)
			{
				break;
			}
			
		}
		
		for(;i <= 4; i++)
		{
			string sprite_jiashuxin_name = "jiashuxing" + i.ToString();
			FuckUtils.FetchControl<UILabel>(sprite.gameObject, sprite_jiashuxin_name).text = string.Empty;
			FuckUtils.FetchControl<UILabel>(sprite.gameObject, sprite_jiashuxin_name + "shuzhi").text = string.Empty;
		}
		
	}
	
	/// <summary>
	/// Adds one of this chip to the user's stock, then shows its icon and raw stats unscaled,
	/// unlike showAccInfo.
	/// </summary>
	private void ShowChipInfo(UISprite sprite, Chip chip)
	{
		Singleton<GameUser>.Instance.FlushChip(chip.id, 1);
		
		UISprite iconsprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
		// Same atlas id ReturnAcceptGift uses for chip icons.
		iconsprite.atlas = FuckUtils.GetAtlasByCarpartType(12);
		iconsprite.spriteName = chip.image;
		
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "guowan").text = chip.guowan.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiasu").text = chip.jiasu.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jisu").text = chip.jisu.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "papo").text = chip.papo.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhixian").text = chip.zhixian.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "zhongliang").text = chip.zhongliang.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "naimo").text = chip.naijiu.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "cp").text = "CP:" + (chip.cp).ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "jiedian").text = chip.dianliang.ToString();
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "itemname").text = chip.name;
		FuckUtils.FetchControl<UILabel>(sprite.gameObject, "leibie").text = NoteDB.GetNote(5).text;
	}

	/// <summary>
	/// Adds the design piece to the user's stock, then resolves its blueprint to show either the
	/// vehicle (bpType 4) or the car part (bpType 2) it builds.
	/// </summary>
	private void ShowPieceInfo(UISprite sprite, Pieces pieces)
	{
		Singleton<GameUser>.Instance.FlushDesigns(pieces.id, 1);
		
		BlueprintPieces bluepiece = BlueprintPiecesDB.getBPByPiecesId(pieces.id);
		Blueprint bp = BlueprintDB.GetBlueprint(bluepiece.BlueprintId);

		UISprite iconsprite = FuckUtils.FetchControl<UISprite>(sprite.gameObject, "itembg/itemimg");
		
		FuckUtils.FetchControl<UILabel>(sprite.transform, "suipian").gameObject.SetActive(true);
		FuckUtils.FetchControl<UILabel> (sprite.transform, "suipian").text = pieces.name;
		FuckUtils.FetchControl<UILabel> (sprite.gameObject, "suipianname").text = pieces.name;
		// Any other blueprint type leaves the icon untouched and sets the category label to null.
		string lb = null;
		if(bp.bpType == 4)
		{
			StoreVehicle vehicle = StoreVehicleDB.GetVehicle(bp.itemId);

			// The vehicle icon borrows its atlas from the blueprint panel's showItem/pic sprite,
			// so that panel and its hierarchy must exist.
			iconsprite.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
			iconsprite.spriteName = vehicle.imgasset;
			FuckUtils.FetchControl<UILabel> (sprite.gameObject, "itemname").text = vehicle.name;
			lb = NoteDB.GetNote(6).text;
		}else if(bp.bpType == 2)
		{
			CarPart accpart = CarPartDB.GetPart(bp.itemId);
			iconsprite.atlas = FuckUtils.GetAtlasByCarpartType(accpart.partType);
			iconsprite.spriteName = AssetDB.GetCarpartUrl(accpart.imgAsset, accpart.assetType);
			FuckUtils.FetchControl<UILabel> (sprite.gameObject, "itemname").text = accpart.name;

			lb = CarPartDB.GetPartType(accpart.partType);
		}
		FuckUtils.FetchControl<UILabel> (sprite.gameObject, "leibie").text = lb;
	}

	public void AcceptGift()
	{
		RequestAcceptGift request = new RequestAcceptGift();
		request.frienduid = curFriendInfo.frienduid;
		MainStart.manager.SendProtocol(request);
	}
	
	/// <summary>
	/// Opens the gift popup and credits the award by type: money, gem and sp share one label with
	/// one of three icons; accessories and chips show an item icon. It then takes one from the
	/// friend's receive count and redraws the detail pane, which also resends RequestViewPeer.
	/// </summary>
	private void ReturnAcceptGift(ReturnAcceptGift data)
	{
		Transform giftPanel = transform.Find("haoyouliwu");
		giftPanel.active = true;
		Transform giftInfo = giftPanel.Find("jiangli/gemandgold");
		Transform accItem = giftPanel.Find("jiangli/item");
		Transform lvspare = giftPanel.Find("jiangli/lvsebiaoqian");
		UISprite accIcon = accItem.GetComponent<UISprite>();
		
		if (data.goodtype == (int)AwardType.Award_Money)
		{
			Singleton<GameUser>.Instance.FlushMoney(data.count);
			giftInfo.active = true;
		    lvspare.active = accItem.active = false;
			giftInfo.Find("gold").active = true;
			giftInfo.Find("gem").active = false;
            giftInfo.Find("sp").active = false;
			giftInfo.GetComponent<UILabel>().text = data.count.ToString();
		}
		
		if (data.goodtype == (int)AwardType.Award_Gem)
		{
			Singleton<GameUser>.Instance.FlushGem(data.count);
			giftInfo.active = true;
		    lvspare.active = accItem.active = false;
			giftInfo.Find("gold").active = false;
			giftInfo.Find("gem").active = true;
            giftInfo.Find("sp").active = false;
			giftInfo.GetComponent<UILabel>().text = data.count.ToString();
		}
		
		if (data.goodtype == (int)AwardType.Award_Sp)
		{
            Singleton<GameUser>.Instance.ForceFlushSp(data.count);

			giftInfo.active = true;
			lvspare.active = accItem.active = false;
			giftInfo.Find("gold").active = false;
			giftInfo.Find("gem").active = false;
			giftInfo.Find("sp").active = true;
			giftInfo.GetComponent<UILabel>().text = data.count.ToString();
		}
		
		if (data.goodtype == (int)AwardType.Award_Acc)
		{
			giftInfo.active = false;
		    lvspare.active = accItem.active = true;
			Acc acc = data.acc;
			Singleton<GameUser>.Instance.InstallPart(acc);
			CarPart asset = CarPartDB.GetModelAssetInfo(acc.id);
			// The entity is built first so RetriveProperty can fill its level sprite and property
			// map for the tag below.
			AccEntity accEnt = new AccEntity(acc.id, asset, acc, false);
			AccEntity.RetriveProperty(acc, out accEnt.levelSprite, accEnt.property);
			accIcon.atlas = FuckUtils.GetAtlasByCarpartType(accEnt.m_acc.partType);
			accIcon.spriteName = AssetDB.GetCarpartUrl(accEnt.m_acc.imgAsset, accEnt.m_acc.assetType);
			lvspare.GetComponent<UISprite>().spriteName = accEnt.levelSprite;
		}
		
		if (data.goodtype == (int)AwardType.Award_Chip)
		{
			lvspare.active = giftInfo.active = false;

			accItem.active = true;
			// For chips the count field carries the chip id, passed both to FlushChip and to
			// ChipDB.GetChip.
			Singleton<GameUser>.Instance.FlushChip(data.count, 1);
			Chip chip = ChipDB.GetChip(data.count);
		
			accIcon.atlas = FuckUtils.GetAtlasByCarpartType(12);
			accIcon.spriteName = chip.image;
		}
		
		curFriendInfo.receivetime--;
		// Keeps the matching list row in step with the lowered receive count.
		if (curHYFBItem != null)
		{
			curHYFBItem.UpdateItemInfo(curFriendInfo);
		}
		RightPanelTop(curFriendInfo);
	}
	
	public void GetFriendList()
	{
		Singleton<FBManager>.Instance.GetFriendList();
	}
	
	public void liwuOK()
	{
		
		transform.Find("haoyouliwu").active = false;
	}

	public void ShowFriendInputName()
	{
		transform.Find ("haoyoulist/tianjiahaoyouinput").gameObject.SetActive (true);
	}

	public void AddFriend()
	{
		string nickname = transform.Find ("haoyoulist/tianjiahaoyouinput/yaoqinginput/account").GetComponent<UIInput> ().text.Trim ();
		RequestAddFriend request =new RequestAddFriend();
		request.nickname = nickname;
		MainStart.manager.SendProtocol (request);
	}

	public void ShowAccetp()
	{
		// The callback is set before Start is called by hand so the loaded text gets its {name}
		// substitution.
		Transform accept = transform.Find ("haoyouchulipanel");
		accept.gameObject.SetActive (true);
		LoadNoteText load = accept.Find ("txtlabel").GetComponent<LoadNoteText> ();
		load.callBack = TextLoadCallBack;
		load.Start ();
	}

	private void TextLoadCallBack()
	{
		Transform accept = transform.Find ("haoyouchulipanel");
		UILabel accept_notify_label = accept.Find ("txtlabel").GetComponent<UILabel> ();
		// Fills the {name} placeholder with the nickname being accepted or rejected.
		accept_notify_label.text = accept_notify_label.text.Replace ("{name}", curSelNickName);
	}
	
	public void AcceptYes()
	{
		// flag 1 accepts and AcceptNo sends 0 to reject; both close the panel but leave the list
		// unchanged.
		RequestAcceptFriend request =new RequestAcceptFriend();
		request.nickname = curSelNickName;
		request.flag = 1;
		MainStart.manager.SendProtocol (request);
		Cancel ();
	}

	public void AcceptNo()
	{
		RequestAcceptFriend request =new RequestAcceptFriend();
		request.nickname = curSelNickName;
		request.flag = 0;
		MainStart.manager.SendProtocol (request);
		Cancel ();
	}

	public void Cancel()
	{
		Transform accept = transform.Find ("haoyouchulipanel");
		accept.gameObject.SetActive (false);
	}
	
	/// <summary>
	/// Requests the binding status at once if the Facebook SDK is ready, else after FB.Init
	/// completes, then selects the Facebook toggle and mode 0.
	/// </summary>
	public void ShowFB()
	{
		Debug.Log("FB init state : " + FB.IsInitialized);;
		if (FB.IsInitialized == true)
		{
			GetBindingStatus();
		} else {
			FB.Init(GetBindingStatus);
		}
		fb.value = true;
		type = 0;
	}

	void GetBindingStatus()
	{
		Debug.Log("FB.init : " + FB.IsInitialized);
		RequestGetBindingStatus request =new RequestGetBindingStatus();
		MainStart.manager.SendProtocol (request);
	}
	
	public void ShowGameFriend()
	{
		RequestGetFriendList request = new RequestGetFriendList();
		// SetFriendList and the detail pane read type, which is set to 1 right after this request.
		request.thirdpartyid = "0";
		MainStart.manager.SendProtocol(request);
		gameFriend.value = true;
		type = 1;
	}
	
	public void ShowDCL()
	{
		RequestGetAddFriendList request = new RequestGetAddFriendList();
		MainStart.manager.SendProtocol(request);
		
		dcl.value = true;
		type = 2;
	    // SetAddFriendList never re-shows this count label; SetFriendList does.
	    transform.Find("haoyoulist/cishulabel").gameObject.SetActive(false);
	}
	
	public void DelFriend()
	{
		RequestDelFriend request = new RequestDelFriend();
		// Deletes by nickname of curFriendInfo, the friend last shown in the detail pane.
		request.nickname = curFriendInfo.nickname;
		MainStart.manager.SendProtocol(request);
	}
}
