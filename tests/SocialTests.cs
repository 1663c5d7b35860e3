using System;
using GameServerStandIn;
using gnet;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Friends and gifts, chat, and teams: a friend asked, accepted, given a gift and
/// dropped; a chat message sent and read back; a team made, found, asked to join and left; its
/// leader taking in and putting out a member and setting its notice; its rankings and their awards;
/// its resource match up to the start; its store. Each through its screen's handlers against the
/// game server stand-in, which keeps the teams, chats and friends of its accounts; the other player
/// acts by logging in. Each test builds the widgets its handlers read.
/// </summary>
public class SocialTests : IDisposable
{
	/// <summary>The rows' prefabs: copies are made of them, they are never shown.</summary>
	readonly GameObject prefabs;

	public SocialTests()
	{
		TestGame.Start();
		prefabs = Root("social prefabs");
		prefabs.SetActive(false);
		AddTeamGrid.TeamInfoList.Clear();
	}

	/// <summary>Back to the main screen, the flags the screens set put back, what the test added taken away.</summary>
	public void Dispose()
	{
		GameStart.Transmit(ViewIndex.MAINVIEW);
		SheJiaoPanel.sjks = false;
		AddTeamGrid.TeamInfoList.Clear();
		StartRGMatch.returnGetRGType = true;
		Utils.resourcesFlag = false;
		MainStart.tipPanel.gameObject.SetActive(false);
		CleanUp();
	}

	[Fact]
	public void AFriendAskedAcceptedGivenAGiftAndDropped()
	{
		GameServer.Account b = TestGame.Server.AddAccount("j41b", "pw", "j41b");
		// A is in the league's third phase with 250 points, and has bought no racer.
		LogIn("j41a", a => { a.Phase = 2; a.Scores = 250; });
		SheJiaoPanel panel = FriendsScreen();
		Transform rows = panel.grid.transform;
		GameStart.Transmit(ViewIndex.SHEJIAOVIEW);

		// A asks B by name.
		panel.ShowFriendInputName();
		panel.transform.Find("haoyoulist/tianjiahaoyouinput/yaoqinginput/account").GetComponent<UIInput>().value = " j41b ";
		panel.AddFriend();
		Assert.True(TestGame.Pump(() => TestGame.Tip != null));

		// B sees the request among those waiting and accepts it.
		Enter("j41b");
		GameStart.Transmit(ViewIndex.SHEJIAOVIEW);
		panel.ShowDCL();
		Assert.True(TestGame.Pump(() => rows.childCount == 1), "no request shown; tip: " + TestGame.Tip);
		Assert.Equal("j41a", Label(rows.GetChild(0), "name"));
		rows.GetChild(0).SendMessage("OnClick");
		Assert.True(panel.transform.Find("haoyouchulipanel").gameObject.activeSelf);
		panel.AcceptYes();
		Assert.True(TestGame.Pump(() => rows.childCount == 0), "the request is still shown");

		// A is now B's friend; B gives A a gift: one fewer left today, no more to A.
		panel.ShowGameFriend();
		Assert.True(TestGame.Pump(() => rows.childCount == 1 && Label(rows.GetChild(0), "name") == "j41a"), "tip: " + TestGame.Tip);
		Assert.Equal(GameServer.GiftsADay.ToString(), Label(panel.transform, "haoyoulist/cishulabel"));
		// The first friend shows in detail: the racer A drives (the first), its phase, points
		// and daily rank (none).
		Assert.True(TestGame.Pump(() => Label(panel.transform, "xiangxi/jinjidianshuLabel") == "250"), "no detail; tip: " + TestGame.Tip);
		Assert.Equal(RankPhaseDB.GetRank(3).name, Label(panel.transform, "xiangxi/paiweisaiLabel"));
		Assert.Equal("0", Label(panel.transform, "xiangxi/risaimingciLabel"));
		Assert.Equal(RoleDB.GetRole(1).headimg, panel.transform.Find("xiangxi/wanjia1/touxiang").GetComponent<UISprite>().spriteName);
		rows.GetChild(0).GetComponent<HYFBItem>().GiveGift();
		Assert.True(TestGame.Pump(() => Label(panel.transform, "haoyoulist/cishulabel") == (GameServer.GiftsADay - 1).ToString()));
		Assert.False(rows.GetChild(0).Find("songxin").gameObject.activeSelf);
		// Listed again, A (given a gift today) still has no give button.
		Transform given = rows.GetChild(0);
		panel.ShowGameFriend();
		Assert.True(TestGame.Pump(() => rows.childCount == 1 && rows.GetChild(0) != given), "tip: " + TestGame.Tip);
		Assert.False(rows.GetChild(0).Find("songxin").gameObject.activeSelf);
		// A gift given on this day of the month, but in another month, leaves the give button.
		b.GaveAt[b.Friends[0]] = new DateTimeOffset(new DateTime(2000, 1, DateTime.Now.Day, 12, 0, 0)).ToUnixTimeSeconds();
		given = rows.GetChild(0);
		panel.ShowGameFriend();
		Assert.True(TestGame.Pump(() => rows.childCount == 1 && rows.GetChild(0) != given), "tip: " + TestGame.Tip);
		Assert.True(rows.GetChild(0).Find("songxin").gameObject.activeSelf);

		// A finds B among friends with a gift waiting, takes it (the gift's gold), then drops B.
		GameUser user = Enter("j41a");
		GameStart.Transmit(ViewIndex.SHEJIAOVIEW);
		panel.ShowGameFriend();
		Assert.True(TestGame.Pump(() => rows.childCount == 1 && Label(rows.GetChild(0), "name") == "j41b"), "tip: " + TestGame.Tip);
		Assert.True(rows.GetChild(0).Find("tips").gameObject.activeSelf);
		int money = user.Money;
		panel.AcceptGift();
		Assert.True(TestGame.Pump(() => !rows.GetChild(0).Find("tips").gameObject.activeSelf), "the gift is still waiting");
		Assert.True(panel.transform.Find("haoyouliwu").gameObject.activeSelf);
		Assert.Equal(GameServer.GiftGold.ToString(), Label(panel.transform, "haoyouliwu/jiangli/gemandgold"));
		Assert.Equal(money + GameServer.GiftGold, user.Money);
		panel.DelFriend();
		Assert.True(TestGame.Pump(() => rows.childCount == 0), "the friend is still listed");
	}

	[Fact]
	public void AChatMessageShowsInTheNextRead()
	{
		LogIn("j42chat");
		GameObject chat = ChatScreen();
		liaotianEvent events = Add<liaotianEvent>(chat, "kuangti");
		TestGame.Frames(2);
		try
		{
			events.OnClickopen();
			// No team: world chat only.
			Assert.False(chat.transform.Find("kuangti/chedui").gameObject.activeSelf);
			Transform world = chat.transform.Find("kuangti/mailsv/mailgrid");
			string text = "j42 " + Guid.NewGuid().ToString("N").Substring(0, 8);
			chat.transform.Find("kuangti/input/info/Label").GetComponent<UILabel>().text = text;
			events.OnClicksend();
			Assert.True(TestGame.Pump(() => world.childCount > 0 && world.GetChild(world.childCount - 1).GetComponent<UILabel>().text == text), "the message is not shown");
			Transform row = world.GetChild(world.childCount - 1);
			Assert.Equal("j42chat", Label(row, "wanjiaming"));
			Assert.Equal("j42chat", row.Find("info/xinxi").GetComponent<liaotianinfoclick>().nickname);
			Assert.Equal("", Label(chat.transform, "kuangti/input/info/Label"));
		}
		finally
		{
			events.OnClickclose();
		}
	}

	[Fact]
	public void ATeamMadeFoundAskedAndLeft()
	{
		string name = "j43 " + Guid.NewGuid().ToString("N").Substring(0, 8);
		GameUser user = LogIn("j43lead", a => { a.Role.money = 1000; a.Role.gem = 50; });
		GameObject list = TeamListScreen();
		TeamScreen();

		// No team: the team button opens the teams' list; making one costs what the config says, asked first.
		GoToTeam();
		Assert.Equal(ViewIndex.cheduiPanel, GameStart.curr);
		CreateTeam create = list.transform.Find("chuangjian").GetComponent<CreateTeam>();
		create.teamNameLab.text = name;
		create.SendCreateTeam();
		Confirm();
		Assert.True(TestGame.Pump(() => user.myTeamInfo != null), "no team; tip: " + TestGame.Tip);
		Assert.Equal(name, user.myTeamInfo.teamname);
		Assert.Equal("tubiao2&dise3", user.myTeamInfo.teamimage);
		Assert.Equal(1, user.myTeamMem.office);
		Assert.Equal(0, user.Money);
		Assert.Equal(0, user.Gem);

		// Another player browses the teams (a new session's list: none received yet), finds it by
		// name and asks to join; it is among those asked.
		LogIn("j43join");
		list.transform.Find("jiaruchedui").GetComponent<AddTeamGrid>().lastTeamInfoCount = -1;
		AddTeamGrid.TeamInfoList.Clear();
		GoToTeam();
		Transform rows = list.transform.Find("jiaruchedui/sv/grid");
		Assert.True(TestGame.Pump(() => rows.childCount > 0), "no team listed");
		Assert.InRange(rows.childCount, 1, 5);
		list.transform.Find("jiaruchedui/sousuo").GetComponent<FindTeam>().teamNameLab.text = name;
		list.transform.Find("jiaruchedui/sousuo").GetComponent<FindTeam>().sendFindTeam();
		Assert.True(TestGame.Pump(() => rows.childCount == 1 && Label(rows.GetChild(0), "cheduiname") == name), "not found");
		Assert.Equal("1/" + GameServer.TeamSize, Label(rows.GetChild(0), "cys/Label"));
		Assert.Equal("dise3", rows.GetChild(0).Find("cheduiimg2").GetComponent<UISprite>().spriteName);
		rows.GetChild(0).Find("Button").GetComponent<SendTeamManager>().add();
		Assert.True(TestGame.Pump(() => TestGame.Tip != null));
		Transform asked = list.transform.Find("daichuli/sv/grid");
		list.transform.Find("daichuli").gameObject.SetActive(true);
		Assert.True(TestGame.Pump(() => asked.childCount == 1 && Label(asked.GetChild(0), "cheduiname") == name), "not among the teams asked");
		// The request withdrawn, the teams asked, listed again, are none.
		asked.GetChild(0).Find("Button").GetComponent<SendTeamManager>().cancel();
		list.transform.Find("daichuli").gameObject.SetActive(false);
		list.transform.Find("daichuli").gameObject.SetActive(true);
		Assert.True(TestGame.Pump(() => asked.childCount == 0), "the request stays");

		// The leader, its only member, leaves: the team is gone.
		Enter("j43lead");
		GoToTeam();
		Assert.Equal(ViewIndex.CDMPanel, GameStart.curr);
		Assert.Equal(name, Label(GameStart.CDMPanel.transform, "cheduiinfo/cheduiname"));
		GameStart.CDMPanel.GetComponent<MyTeam>().quitTeam();
		Confirm();
		Assert.True(TestGame.Pump(() => user.myTeamInfo == null && GameStart.curr == ViewIndex.cheduiPanel), "still in the team; tip: " + TestGame.Tip);
	}

	[Fact]
	public void TheLeaderTakesInAndPutsOutAMemberAndSetsTheNotice()
	{
		int team = NewTeam("j44lead").myTeamInfo.teamid;
		LogIn("j44join");
		MainStart.manager.SendProtocol(new RequestAddCarTeam(team));
		Assert.True(TestGame.Pump(() => TestGame.Tip != null));

		GameUser user = Enter("j44lead");
		GameObject cdm = TeamScreen();
		GameObject chat = ChatScreen();
		WaitAddListGrid waiting = Add<WaitAddListGrid>(cdm, "");
		Add<UIPanel>(cdm, "shenqinglist/sv");
		waiting.grid = Add<UIGrid>(cdm, "shenqinglist/sv/grid");
		waiting.TeamMemPrefab = Prefab("j44 asking");
		Add<AcceptMemberManager>(waiting.TeamMemPrefab, "");
		Add<UILabel>(waiting.TeamMemPrefab, "playername");
		MyTeamListGrid members = Add<MyTeamListGrid>(cdm, "");
		Add<UIPanel>(cdm, "chengyuanlist/sv");
		members.grid = Add<UIGrid>(cdm, "chengyuanlist/sv/grid");
		members.TeamMemPrefab = MemberRow();
		cdm.transform.Find("buttonlist/shenqing/redmark").gameObject.SetActive(false);
		GoToTeam();
		Transform memberRows = members.grid.transform;
		Assert.True(TestGame.Pump(() => memberRows.childCount == 1), "members not shown");
		// One asks to join: the leader's button is marked.
		Assert.True(TestGame.Pump(() => cdm.transform.Find("buttonlist/shenqing/redmark").gameObject.activeSelf), "no mark");

		// The player asking shows, with the mark on the button; taking it in empties the list.
		waiting.getWaitList();
		Transform asking = waiting.grid.transform;
		Assert.True(TestGame.Pump(() => asking.childCount == 1), "no one asking");
		Assert.Equal("j44join", Label(asking.GetChild(0), "playername"));
		Assert.True(cdm.transform.Find("buttonlist/shenqing/redmark").gameObject.activeSelf);
		asking.GetChild(0).GetComponent<AcceptMemberManager>().accept();
		Assert.True(TestGame.Pump(() => asking.childCount == 0 && !cdm.transform.Find("buttonlist/shenqing/redmark").gameObject.activeSelf), "still asking");
		GoToTeam();
		Assert.True(TestGame.Pump(() => memberRows.childCount == 2), "the member is not in the team");
		Transform joined = memberRows.GetChild(0);
		if (Label(joined, "playername") != "j44join")
			joined = memberRows.GetChild(1);
		Assert.Equal("j44join", Label(joined, "playername"));
		Assert.Equal(NoteDB.GetNote(101).text, Label(joined, "leadmember"));

		// Putting it out, asked first.
		joined.GetComponent<AcceptMemberManager>().moveTeam();
		Confirm();
		Assert.True(TestGame.Pump(() => memberRows.childCount == 1 && Label(memberRows.GetChild(0), "playername") == "j44lead"), "the member is still in");

		// The notice, written in the chat panel, shows there and stays with the team.
		chat.transform.Find("kuangti/gonggao/namepanel").gameObject.SetActive(false);
		Add<cheduigonggao>(chat, "kuangti/xiugai").SendMessage("OnClick");
		Assert.True(chat.transform.Find("kuangti/gonggao/namepanel").gameObject.activeSelf);
		chat.transform.Find("kuangti/gonggao/namepanel/input/idinput/account/Label").GetComponent<UILabel>().text = "Race at eight";
		chat.transform.Find("kuangti/xiugai").GetComponent<cheduigonggao>().OnClickgonggao();
		Assert.True(TestGame.Pump(() => Label(chat.transform, "kuangti/gonggao") == "Race at eight"), "tip: " + TestGame.Tip);
		Assert.False(chat.transform.Find("kuangti/gonggao/namepanel").gameObject.activeSelf);
		GoToTeam();
		Assert.Equal("Race at eight", user.myTeamInfo.team_notice);
	}

	[Fact]
	public void ATooLongNoticeClearsTheNoticeNotTheChat()
	{
		LogIn("j44long");
		GameObject chat = ChatScreen();
		UILabel said = chat.transform.Find("kuangti/input/info/Label").GetComponent<UILabel>();
		said.text = "half a message";
		UILabel notice = chat.transform.Find("kuangti/gonggao/namepanel/input/idinput/account/Label").GetComponent<UILabel>();
		notice.text = new string('n', 52);
		Add<cheduigonggao>(chat, "kuangti/xiugai").OnClickgonggao();
		Assert.NotNull(TestGame.Tip);
		Assert.Equal("", notice.text);
		Assert.Equal("half a message", said.text);
	}

	[Fact]
	public void TheTeamsRankingItsMembersAndTheAwards()
	{
		GameUser user = NewTeam("j45lead");
		GameObject cdm = TeamScreen();
		GameObject tab = Tab(cdm, "paiweitab");
		Add<UILabel>(tab, "paiming/Label");
		Add<UILabel>(tab, "zongfen/Label");
		TeamRankGrid teams = Add<TeamRankGrid>(tab, "");
		Add<UIPanel>(tab, "cheduisv");
		teams.grid = Add<UIGrid>(tab, "cheduisv/grid");
		teams.prefab = TeamRow("j45 team");
		Add<UILabel>(teams.prefab, "defen");
		TeamMemberRankGrid members = Add<TeamMemberRankGrid>(tab, "");
		Add<UIPanel>(tab, "wanjiasv");
		members.grid = Add<UIGrid>(tab, "wanjiasv/grid");
		members.prefab = Prefab("j45 member");
		foreach (string label in new[] { "wanjianichen", "defen", "paiming", "info/wanjiaming" })
			Add<UILabel>(members.prefab, label);
		Add<infoClick>(members.prefab, "info/xinxi");
		Add<TeamRank>(tab, "");
		GoToTeam();

		// Opening the tab asks for both rankings: the team's place and its members show.
		tab.SetActive(true);
		Transform memberRows = members.grid.transform;
		Assert.True(TestGame.Pump(() => memberRows.childCount == 1), "the members' ranking is not shown");
		Assert.Equal("j45lead", Label(memberRows.GetChild(0), "wanjianichen"));
		Assert.Equal("1", Label(memberRows.GetChild(0), "paiming"));
		Assert.Equal(user.m_br.id, memberRows.GetChild(0).Find("info/xinxi").GetComponent<infoClick>().uid);
		int place = int.Parse(Label(tab.transform, "paiming/Label"));
		Assert.Equal(user.myTeamInfo.teamname, Label(teams.grid.transform.GetChild(place - 1), "cheduiname"));

		// The awards by place, and one place's award.
		GameObject awards = Tab(cdm, "jiangliAllType");
		Add<UILabel>(awards, "sv/grid/11/Label");
		foreach (string slot in new[] { "sv/grid/2/huobi1", "sv/grid/2/huobi2", "sv/grid/3/huobi1" })
		{
			Add<UISprite>(awards, slot + "/gga");
			Add<UILabel>(awards, slot + "/Label");
			string item = slot.Replace("huobi", "item");
			Add<UISprite>(awards, item + "/itemimg");
			Add<UISprite>(awards, item + "/lvda");
			Add<UILabel>(awards, item + "/name");
			Add<UILabel>(awards, item + "/suipian");
		}
		Add<UIGrid>(awards, "sv/grid");
		TeamRankAwardView.atype = TeamRankAwardView.AType.rank;
		Add<TeamRankAwardView>(awards, "");
		awards.SetActive(true);
		Transform grid = awards.transform.Find("sv/grid");
		Assert.Equal(SystemPropertyDB.getValue(61), Label(grid, "11/Label"));
		Assert.Equal("1000", Label(grid, "2/huobi1/Label"));
		Assert.Equal("金币", grid.Find("2/huobi1/gga").GetComponent<UISprite>().spriteName);
		Assert.Equal("50", Label(grid, "2/huobi2/Label"));
		Assert.Equal("宝石", grid.Find("2/huobi2/gga").GetComponent<UISprite>().spriteName);
		Assert.Equal("500", Label(grid, "3/huobi1/Label"));
		GameObject first = Tab(cdm, "jiangli1");
		TRATools tools = Add<TRATools>(first, "");
		tools.id = 1;
		tools.ap = Add<UILabel>(first, "ap");
		tools.gem = Add<UILabel>(first, "gem");
		tools.money = Add<UILabel>(first, "money");
		first.SetActive(true);
		Assert.Equal(new[] { "10", "5", "100" }, new[] { tools.ap.text, tools.gem.text, tools.money.text });
	}

	[Fact]
	public void TheResourceMatchAgainstAnotherTeamsPlayer()
	{
		GameUser rival = NewTeam("j46rival");
		string rivalTeam = rival.myTeamInfo.teamname;
		int rivalId = rival.m_br.id;
		// An empty battery: the race's start refuses, which shows that the start reply reached it.
		GameUser user = NewTeam("j46lead", a =>
		{
			a.Resources = 30;
			foreach (Vehicle car in a.Garage.cars.Values)
				foreach (Acc part in car.accs.Values)
					part.property.Remove((int)AccEnum.PT_DIANLIANG);
		});
		GameObject cdm = TeamScreen();
		GameObject tab = Tab(cdm, "ziyuantab");
		foreach (string label in new[] { "dangqianzhankuan/bossziyuan", "dangqianzhankuan/wodezuyuan", "cheduiziyuan/Label",
			"wodeziyuan/Label", "PVP/dangqian", "PVP/zuijia", "zhankuan/cdzk/ziyuan", "zhankuan/cdzk/paiming", "kaishi/cishu",
			"kaishi/jiage/Label", "dituxinxi/Label", "dangqianzhankuan/resuoceRank", "dangqianzhankuan/jiesuan",
			"dangqianzhankuan/jiang", "PVP/tankuang/mytime" })
			Add<UILabel>(tab, label);
		TestGame.Child(tab, "PVE");
		Add<UITexture>(tab, "dituxinxi/map");
		TeamResourcesRankGrid teamRanks = Add<TeamResourcesRankGrid>(tab, "zhankuan/sv");
		TeamMemberResourcesRankGrid memberRanks = Add<TeamMemberResourcesRankGrid>(tab, "zhankuan/sv");
		Add<Zhankuang>(tab, "");
		StartRGMatch start = Add<StartRGMatch>(tab, "");
		Add<ZhiyuanSai>(tab, "");
		GameObject pick = TestGame.Child(tab, "PVP/tankuang");
		pick.SetActive(false);
		SelectPeerView peers = Add<SelectPeerView>(pick, "");
		peers.usernameAndTeamName = new UILabel[3];
		peers.time = new UILabel[3];
		peers.SelectPeerIds = new SelectPeerId[3];
		for (int i = 0; i < 3; i++)
		{
			peers.usernameAndTeamName[i] = Add<UILabel>(pick, i + "/name");
			peers.time[i] = Add<UILabel>(pick, i + "/time");
			peers.SelectPeerIds[i] = Add<SelectPeerId>(pick, i + "/start");
		}
		GoToTeam();
		// A map from an earlier match.
		user.lastMapid = 7;
		start.rsrm.mapid = 7;

		// Opening the tab shows the match's state (the resources, the tickets, the team first of
		// those holding any: in the top 10%) and takes its map.
		tab.SetActive(true);
		Assert.True(TestGame.Pump(() => Label(tab.transform, "kaishi/cishu") == GameServer.TicketsADay.ToString() && Label(tab.transform, "dangqianzhankuan/resuoceRank") != ""
			&& memberRanks.mReturnResourceMemberRank != null && teamRanks.mReturnResourcemRank != null), "tip: " + TestGame.Tip);
		Assert.True(tab.transform.Find("PVP").gameObject.activeSelf);
		Assert.False(tab.transform.Find("PVE").gameObject.activeSelf);
		Assert.Equal(new[] { "30", "30", "1" }, new[] { Label(tab.transform, "cheduiziyuan/Label"), Label(tab.transform, "wodeziyuan/Label"), Label(tab.transform, "zhankuan/cdzk/paiming") });
		Assert.Equal(string.Format(NoteDB.GetNote(10394).text, 10), Label(tab.transform, "dangqianzhankuan/resuoceRank"));
		Assert.Equal(string.Format(NoteDB.GetNote(10396).text, 3), Label(tab.transform, "dangqianzhankuan/jiang"));
		Assert.Equal(MapDB.GetMap(1).name, Label(tab.transform, "dituxinxi/Label"));
		Assert.Equal(1, start.rsrm.mapid);
		Assert.Equal(user.myTeamInfo.teamname, teamRanks.mReturnResourcemRank.ranks[0].teamname);
		Assert.Equal(30, teamRanks.mReturnResourcemRank.ranks[0].score);
		Assert.Equal("j46lead", Assert.Single(memberRanks.mReturnResourceMemberRank.ranks).name);

		// Starting shows the other team's player to race; picking it starts on that map.
		start.getRGType();
		Assert.True(TestGame.Pump(() => pick.activeSelf), "no player to race; tip: " + TestGame.Tip);
		Assert.Equal(Utils.TeamFormat(rivalTeam, "j46rival", "\n"), peers.usernameAndTeamName[0].text);
		Assert.Equal(rivalId, peers.SelectPeerIds[0].peerid);
		Assert.True(StartRGMatch.returnGetRGType);
		Assert.Equal(0, user.Power);
		Assert.Equal((GameServer.TicketsADay - 1).ToString(), Label(tab.transform, "kaishi/cishu"));
		peers.SelectPeerIds[0].toStart();
		Assert.Equal(1, user.lastMapid);
		Assert.Equal(rivalId, start.rsrm.peerid);
		Assert.Equal(6, start.rsrm.flag);
		Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(109)), "the start did not reach the race; tip: " + TestGame.Tip);
		Assert.Equal(6, user.teamResourcesMatchType);
	}

	[Fact]
	public void TheTeamStoreListsItsGoodsAndSellsOne()
	{
		GameServer.Account account = null;
		GameUser user = NewTeam("j47lead", a => { a.Role.money = 1100; a.Role.gem = 70; account = a; });
		GameObject cdm = TeamScreen();
		GameObject store = TestGame.Child(cdm, "cdscPanel");
		TeamStoreView view = Add<TeamStoreView>(store, "");
		Add<UIPanel>(store, "all/sv");
		Add<UIPanel>(store, "tejia/sv");
		view.grid = Add<UIGrid>(store, "all/sv/grid");
		view.noSaleGrid = Add<UIGrid>(store, "tejia/sv/grid");
		view.prefab = Prefab("j47 goods");
		Add<TeamStoreItem>(view.prefab, "");
		foreach (string label in new[] { "itemname", "suipian", "leibie", "0/jiage0", "1/jiage0", "1/jiage1", "1/jiage2", "locktiaojian/xiaofeichongzhi" })
			Add<UILabel>(view.prefab, label);
		foreach (string sprite in new[] { "itemimg", "dengjibiaoqian", "0/huobiimg0", "1/huobiimg0", "1/huobiimg1", "1/huobiimg2" })
			Add<UISprite>(view.prefab, sprite);
		foreach (string part in new[] { "hot", "tejia", "soldout" })
			TestGame.Child(view.prefab, part).SetActive(false);
		TestGame.Child(view.prefab, "locktiaojian").SetActive(false);
		GameObject detail = Tab(store, "scdetailpaneltp");
		Add<UIPanel>(detail, "");
		TeamStoreDetail buying = Add<TeamStoreDetail>(detail, "");
		foreach (string label in new[] { "goumai/0/jiage0", "goumai/1/jiage0", "goumai/1/jiage1", "info", "kaifazhi", "cp", "itemname", "leibie", "suipian" })
			Add<UILabel>(detail, "item/" + label);
		foreach (string sprite in new[] { "goumai/0/huobiimg0", "goumai/1/huobiimg0", "goumai/1/huobiimg1", "dengjibiaoqian", "itembg/itemimg" })
			Add<UISprite>(detail, "item/" + sprite);
		Add<AllStore>(Tab(store, "all"), "");
		Add<NoSaleStore>(Tab(store, "tejia"), "");
		GoToTeam();

		// The store asks for what is open and today's offers: goods of the store in its three slots.
		view.toTeamStore();
		store.transform.Find("tejia").gameObject.SetActive(true);
		Transform offers = view.noSaleGrid.transform;
		Assert.True(TestGame.Pump(() => view.unlockGoodsIdList.Count == 3 && offers.childCount == 3 && Item(offers, 2).itemData != null), "tip: " + TestGame.Tip);
		Assert.Equal(new[] { account.Offers[0], account.Offers[1], account.Offers[2] }, new[] { Item(offers, 0).itemData.id, Item(offers, 1).itemData.id, Item(offers, 2).itemData.id });
		Assert.False(offers.GetChild(0).Find("locktiaojian").gameObject.activeSelf);

		// New offers cost the gems of system property 77 (the player has 20 left after making the team).
		int cost = int.Parse(SystemPropertyDB.getValue(77));
		view.flushOnSale();
		Assert.True(TestGame.Pump(() => user.Gem == 20 - cost), "tip: " + TestGame.Tip);
		Assert.True(TestGame.Pump(() => offers.childCount == 3 && Item(offers, 2).itemData != null));
		Assert.Equal(account.Offers[0], Item(offers, 0).itemData.id);

		// All goods, in the table's order, each with its one price.
		store.transform.Find("all").gameObject.SetActive(true);
		Transform goods = view.grid.transform;
		Assert.Equal(3, goods.childCount);
		Assert.Equal(new[] { 2, 1, 3 }, new[] { Item(goods, 0).itemData.id, Item(goods, 1).itemData.id, Item(goods, 2).itemData.id });
		Assert.Equal(ChipDB.GetChip(201).name, Label(goods.GetChild(0), "itemname"));
		Assert.Equal("100", Label(goods.GetChild(0), "0/jiage0"));
		Assert.True(goods.GetChild(0).Find("0").gameObject.activeSelf);
		Assert.False(goods.GetChild(0).Find("locktiaojian").gameObject.activeSelf);

		// The chip: its detail, then bought.
		int money = user.Money;
		Item(goods, 0).OnClick();
		Assert.True(detail.activeSelf);
		Assert.Equal(ChipDB.GetChip(201).name, Label(detail.transform, "item/itemname"));
		buying.buy();
		Assert.True(TestGame.Pump(() => user.Money == money - 100), "not bought; tip: " + TestGame.Tip);
		Assert.Equal(1, user.m_item.chips[201]);
		Assert.Equal(ServerCodeDB.GetCodeInfo(ERROR_CODE.BUY_OK), TestGame.Tip);
	}

	// ---- the screens ----

	/// <summary>The friends screen as SheJiaoPanel and its rows read it.</summary>
	SheJiaoPanel FriendsScreen()
	{
		GameObject sj = GameStart.shejiaoPanel.gameObject;
		foreach (string part in new[] { "haoyouliwu", "infoPanel", "haoyoulist/tianjiahaoyouinput", "haoyouchulipanel", "haoyoulist/jiafrienditem",
			"nonetips", "loadingpanel", "xiangxi/mantipsLabel", "xiangxi/liwu_1", "xiangxi/liwu_2", "xiangxi/liwu_3", "xiangxi/wanjia",
			"xiangxi/shanchu", "haoyouliwu/jiangli/gemandgold/gold", "haoyouliwu/jiangli/gemandgold/gem", "haoyouliwu/jiangli/gemandgold/sp" })
			TestGame.Child(sj, part);
		foreach (string label in new[] { "haoyoulist/haoyoushulabel", "haoyoulist/cishulabel", "xiangxi/wanjiamingLabel", "xiangxi/youqingdengjiLabel",
			"xiangxi/cp/cplabel", "xiangxi/vip/VIP", "haoyouchulipanel/txtlabel", "haoyouliwu/jiangli/gemandgold", "xiangxi/jinjidianshuLabel",
			"xiangxi/paiweisaiLabel", "xiangxi/risaimingciLabel" })
			Add<UILabel>(sj, label);
		foreach (string sprite in new[] { "xiangxi/linquniudan/Background", "xiangxi/linquniudan/Foreground", "xiangxi/linquniudan/Sprite",
			"xiangxi/wanjia1/touxiang", "haoyouliwu/jiangli/item", "haoyouliwu/jiangli/lvsebiaoqian", "xiangxi/paiweisaiicon" })
			Add<UISprite>(sj, sprite);
		Add<UISlider>(sj, "xiangxi/cp");
		Add<UISlider>(sj, "xiangxi/linquniudan");
		Add<UIButton>(sj, "xiangxi/liwu");
		Add<UIInput>(sj, "haoyoulist/tianjiahaoyouinput/yaoqinginput/account");
		Add<LoadNoteText>(sj, "haoyouchulipanel/txtlabel");
		Add<UIPanel>(sj, "haoyoulist/haoyousv");
		Add<UIBetterGrid>(sj, "haoyoulist/haoyousv/Grid");
		Add<OnDisplayInit>(GameStart.displayPanel.gameObject, "");
		SheJiaoPanel panel = Add<SheJiaoPanel>(sj, "");
		panel.grid = Add<UIGrid>(sj, "haoyoulist/haoyousv/Grid");
		panel.fb = Add<UIToggle>(sj, "tab/fb");
		panel.gameFriend = Add<UIToggle>(sj, "tab/game");
		panel.dcl = Add<UIToggle>(sj, "tab/dcl");
		panel.prefab = Prefab("j41 friend");
		Add<HYFBItem>(panel.prefab, "");
		Add<UILabel>(panel.prefab, "no");
		Add<UILabel>(panel.prefab, "name");
		TestGame.Child(panel.prefab, "tips");
		TestGame.Child(panel.prefab, "songxin");
		panel.gameFriendPrefab = Prefab("j41 asking");
		Add<DCLItem>(panel.gameFriendPrefab, "");
		Add<UILabel>(panel.gameFriendPrefab, "name");
		return panel;
	}

	/// <summary>The chat panel as liaotianEvent, its two lists and the notice read it.</summary>
	GameObject ChatScreen()
	{
		GameObject chat = GameStart.liaotianPanel.gameObject;
		Add<UIButton>(chat, "kuangti/send");
		Add<UIInput>(chat, "kuangti/input/info");
		Add<UILabel>(chat, "kuangti/input/info/Label");
		Add<UILabel>(chat, "kuangti/jsq");
		Add<UIToggle>(chat, "kuangti/chedui");
		Add<UIToggle>(chat, "kuangti/world");
		Add<UILabel>(chat, "kuangti/gonggao");
		Add<UIPanel>(chat, "kuangti/gonggao/namepanel");
		Add<UIInput>(chat, "kuangti/gonggao/namepanel/input/idinput/account");
		Add<UILabel>(chat, "kuangti/gonggao/namepanel/input/idinput/account/Label");
		GameObject row = Prefab("j42 message");
		Add<UILabel>(row, "");
		Add<UILabel>(row, "wanjiaming");
		Add<liaotianinfoclick>(row, "info/xinxi");
		liaotiangetchatevent world = Add<liaotiangetchatevent>(chat, "kuangti/mailsv/mailgrid");
		world.grid = Add<UIGrid>(chat, "kuangti/mailsv/mailgrid");
		world.liaotianPrefeb = row;
		liaotianctgetchar team = Add<liaotianctgetchar>(chat, "kuangti/chemailsv/mailgrid");
		team.cheduigrid = Add<UIGrid>(chat, "kuangti/chemailsv/mailgrid");
		team.liaotianPrefeb = row;
		return chat;
	}

	/// <summary>The teams' list (no team yet): browsing, searching, asking, making one.</summary>
	GameObject TeamListScreen()
	{
		GameObject list = GameStart.cheduiPanel.gameObject;
		GameObject row = TeamRow("j43 team");
		Add<SendTeamManager>(row, "Button");
		Add<UIPanel>(list, "jiaruchedui/sv");
		AddTeamGrid browse = Add<AddTeamGrid>(list, "jiaruchedui");
		browse.grid = Add<UIGrid>(list, "jiaruchedui/sv/grid");
		browse.TeamInfoPrefab = row;
		VagueTeamGrid found = Add<VagueTeamGrid>(list, "jiaruchedui");
		found.grid = browse.grid;
		found.TeamInfoPrefab = row;
		Add<FindTeam>(list, "jiaruchedui/sousuo").teamNameLab = Add<UILabel>(list, "jiaruchedui/sousuo/Label");
		GameObject asked = Tab(list, "daichuli");
		Add<UIPanel>(asked, "sv");
		WaitAddTeamGrid waiting = Add<WaitAddTeamGrid>(asked, "");
		waiting.grid = Add<UIGrid>(asked, "sv/grid");
		waiting.TeamInfoPrefab = row;
		Add<UILabel>(list, "chuangjian/money");
		Add<UILabel>(list, "chuangjian/gem");
		CreateTeam create = Add<CreateTeam>(list, "chuangjian");
		create.teamNameLab = Add<UILabel>(list, "chuangjian/name/Label");
		create.emblemS = Add<UISprite>(list, "chuangjian/tubiao");
		create.emblemS.spriteName = "tubiao2";
		create.emblemBGS = Add<UISprite>(list, "chuangjian/dise");
		create.emblemBGS.spriteName = "dise3";
		return list;
	}

	/// <summary>The team's screen as MyTeam and the replies about the team fill it.</summary>
	GameObject TeamScreen()
	{
		GameObject cdm = GameStart.CDMPanel.gameObject;
		Add<UILabel>(cdm, "cheduiinfo/cheduiname");
		Add<UISprite>(cdm, "cheduiinfo/cheduiimg1");
		Add<UISprite>(cdm, "cheduiinfo/cheduiimg2");
		Add<UISlider>(cdm, "cheduiinfo/cheduilv");
		Add<UILabel>(cdm, "cheduiinfo/cheduilv/lv");
		Add<UILabel>(cdm, "cheduiinfo/cheduilv/exp");
		TestGame.Child(cdm, "buttonlist/shenqing/redmark");
		TestGame.Child(cdm, "buttonlist/cheduiList");
		Add<UIToggle>(cdm, "rightBar/mainButtontab");
		Add<MyTeam>(cdm, "");
		return cdm;
	}

	/// <summary>A row of a member list, with the leader's buttons.</summary>
	GameObject MemberRow()
	{
		GameObject row = Prefab("j44 member");
		Add<AcceptMemberManager>(row, "");
		foreach (string label in new[] { "playername", "leadmember", "VIP", "logintime", "TP", "info/wanjiaming" })
			Add<UILabel>(row, label);
		TestGame.Child(row, "info/kaichu");
		TestGame.Child(row, "info/renming");
		return row;
	}

	/// <summary>A row of a team list: its name, members and emblem.</summary>
	GameObject TeamRow(string name)
	{
		GameObject row = Prefab(name);
		Add<UILabel>(row, "cheduiname");
		Add<UILabel>(row, "cys/Label");
		Add<UISprite>(row, "cheduiimg1");
		Add<UISprite>(row, "cheduiimg2");
		return row;
	}

	// ---- the players ----

	/// <summary>A player added to the server, with what setup gives the account, and logged in.</summary>
	static GameUser LogIn(string name, Action<GameServer.Account> setup = null)
	{
		return Settled(TestGame.LogIn(name, setup));
	}

	/// <summary>A player already on the server logged in (the other player acting, then back).</summary>
	static GameUser Enter(string name)
	{
		return Settled(TestGame.Enter(name));
	}

	/// <summary>The batch after the login in too, and any tip it showed closed.</summary>
	static GameUser Settled(GameUser user)
	{
		TestGame.Frames(5);
		MainStart.tipPanel.gameObject.SetActive(false);
		return user;
	}

	/// <summary>A player with a team of its own, made as the create button's confirmed request makes it.</summary>
	static GameUser NewTeam(string lead, Action<GameServer.Account> setup = null)
	{
		GameUser user = LogIn(lead, a => { a.Role.money = 1000; a.Role.gem = 50; setup?.Invoke(a); });
		MainStart.manager.SendProtocol(new RequestCreateCarTeam("tubiao1&dise1", lead + " team"));
		Assert.True(TestGame.Pump(() => user.myTeamInfo != null), "no team; tip: " + TestGame.Tip);
		MainStart.tipPanel.gameObject.SetActive(false);
		return user;
	}

	/// <summary>The team button: the team's screen for a member, else the teams' list.</summary>
	void GoToTeam()
	{
		ToTeam to = Add<ToTeam>(GameStart.haoyouCheduiPanel.gameObject, "chedui");
		to.gotoTeam();
		Assert.True(TestGame.Pump(() => !to.sendFlag), "no team info");
	}

	// ---- widgets ----

	/// <summary>A tab of a screen: not shown (no OnEnable) until the test opens it.</summary>
	static GameObject Tab(GameObject screen, string path)
	{
		GameObject tab = TestGame.Child(screen, path);
		tab.SetActive(false);
		return tab;
	}

	GameObject Prefab(string name)
	{
		return TestGame.Child(prefabs, name);
	}

	static TeamStoreItem Item(Transform grid, int i)
	{
		return grid.GetChild(i).GetComponent<TeamStoreItem>();
	}
}
