using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GNET.IO;
using GameServerStandIn;
using gnet;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Racing against the others: the daily race, its rank and the weekly award, the map
/// leaderboards and another player's car, the league, the boss and its reward boxes, the timed
/// event race, each through its screen's handlers against the game server stand-in, whose
/// rankings list the accounts of the server. Each test builds the widgets its handlers read; the
/// race itself is not run (RaceTests drive it): a player with an empty battery is refused at the
/// race's start (StartMatch), which shows that the start reply reached it.
/// </summary>
public class LeagueTests : IDisposable
{
	/// <summary>The rows' prefabs: copies are made of them, they are never shown.</summary>
	readonly GameObject prefabs;
	/// <summary>The race's game UI before a test's stands in for it.</summary>
	readonly GameObject gameUi = GameMatch.game_ui;
	readonly Transform waiting = GameMatch.waiting;
	readonly int gameMode = Utils.gameMode;

	public LeagueTests()
	{
		TestGame.Start();
		prefabs = Root("league prefabs");
		prefabs.SetActive(false);
	}

	/// <summary>Puts back the flags the screens set, then takes away what the test added.</summary>
	public void Dispose()
	{
		Utils.dailyFlag = false;
		Utils.bossFlag = false;
		Utils.showBoss = false;
		Utils.actionFlag = false;
		Utils.flushRankPos = 0;
		Utils.gameMode = gameMode;
		paihangpanel.phb_request = false;
		EventPanel.event_request = false;
		CycleGrid.request = null;
		GameMatch.game_ui = gameUi;
		GameMatch.waiting = waiting;
		GameMatch.successedResult = false;
		GameMatch.isBoss = false;
		// A race's end leaves prizes for the cards, which the cards' OK clears.
		Singleton<GameUser>.Instance.fanpaiCards.Clear();
		bossFanpai.t = null;
		MainStart.tipPanel.gameObject.SetActive(false);
		Engine.prefabs.Remove("part_101");
		CleanUp();
	}

	[Fact]
	public void DailyRaceItsRankAndTheWeeklyAward()
	{
		int daily = TestGame.Server.DailyMap + 1000;
		TestGame.Server.AddAccount("j18rival", "pw", "j18rival").Times[daily] = 60.25f;
		GameServer.Account friend = TestGame.Server.AddAccount("j18friend", "pw", "j18friend");
		friend.Times[daily] = 70;
		// Last week's award comes as the player logs in: the rank's tier shows.
		GameObject award = GameStart.weekAwardPanel.gameObject;
		Add<weekAwardPanel>(award, "");
		foreach (string tier in new[] { "1", "2", "3", "10", "50", "100", "1000" })
			TestGame.Child(award, tier).SetActive(true);
		GameServer.Account me = null;
		GameUser user = LogIn("j18daily", a =>
		{
			me = a;
			a.Role.sp = 50;
			a.Daily = new Dictionary<int, float> { { 1, 65.5f }, { 2, 900 }, { 4, 3 }, { 5, 2 }, { 7, 4 } };
			a.Times[daily] = 65.5f;
			a.WeekAward = new SendWeekAward(TestGame.Server.DailyMap, 10, "");
			a.Friends.Add(friend);
			friend.Friends.Add(a);
		});
		Assert.True(TestGame.Pump(() => award.activeSelf && !award.transform.Find("1").gameObject.activeSelf));
		Assert.True(award.transform.Find("10").gameObject.activeSelf);
		Assert.False(award.transform.Find("1000").gameObject.activeSelf);

		// The daily race's screen asks for the week's race as it opens: the player's record, the
		// map, the races left and the ranking, where the rival is ahead.
		GameObject risai = RisaiScreen();
		GameStart.Transmit(ViewIndex.RISAIVIEW);
		Assert.True(TestGame.Pump(() => !risai.transform.Find("loadingpanel").gameObject.activeSelf), "tip: " + TestGame.Tip);
		Assert.Equal(Utils.FormatTime(65.5f), Label(risai, "benzhouzhanji/time"));
		Assert.Equal("900", Label(risai, "benzhouzhanji/zuigaodefen"));
		Assert.Equal("2", Label(risai, "benzhouzhanji/shenglicishu"));
		Assert.Equal(MapDB.GetMap(TestGame.Server.DailyMap).name, Label(risai, "dituxinxi/Label"));
		Assert.Equal("4", Label(risai, "kaishi/cishu"));
		Assert.Equal(4, user.dailyTimes);
		Assert.Equal(new[] { "j18rival", "j18daily", "j18friend" }, Rows(risai, "sv/grid", "wanjiaming"));
		Assert.Equal("2", Label(risai, "benzhouzhanji/zuigaopaiming"));
		Assert.Equal(2, user.dailyRank);

		// Among friends the player leads.
		risai.GetComponent<OnRisaiInit>().FriendRank();
		Assert.True(TestGame.Pump(() => user.dailyRank == 1), "tip: " + TestGame.Tip);
		Assert.Equal(new[] { "j18daily", "j18friend" }, Rows(risai, "sv/grid", "wanjiaming"));
		Assert.Equal("1", Label(risai, "benzhouzhanji/zuigaopaiming"));

		// The start button asks to race the week's map, which is kept as map id + 1000.
		Assert.Equal(0, user.Power);
		risai.GetComponent<OnRisaiInit>().StartDailyMap();
		RequestStartMatch start = Sent<RequestStartMatch>(me);
		Assert.Equal(2, start.flag);
		Assert.Equal(TestGame.Server.DailyMap, start.mapid);
		Assert.Equal(daily, user.lastMapid);

		// At its end the race sends its record: a win in a better time, and a higher score. The
		// screen, opened again, shows the week's record with it, one race fewer left, and the
		// player ahead of the rival.
		RaceEnd();
		int record = -1;
		Callback<int, int> onResult = (score, newrecord) => record = newrecord;
		Messenger.AddEventListener(GameMatch.GAME_RESULT, onResult);
		try
		{
			MainStart.manager.SendProtocol(new RequestFinishMatch { mid = start.mid, result = 1, score = 950, time = 60, data = "" });
			Assert.True(TestGame.Pump(() => record != -1), "tip: " + TestGame.Tip);
		}
		finally
		{
			Messenger.RemoveEventListener(GameMatch.GAME_RESULT, onResult);
		}
		Assert.Equal(1, record);
		GameStart.Transmit(ViewIndex.MAINVIEW);
		GameStart.Transmit(ViewIndex.RISAIVIEW);
		Assert.True(TestGame.Pump(() => Label(risai, "benzhouzhanji/time") == Utils.FormatTime(60)), "tip: " + TestGame.Tip);
		Assert.Equal("950", Label(risai, "benzhouzhanji/zuigaodefen"));
		Assert.Equal("4", Label(risai, "benzhouzhanji/tiaozhanditu"));
		Assert.Equal("3", Label(risai, "benzhouzhanji/shenglicishu"));
		Assert.Equal("3", Label(risai, "kaishi/cishu"));
		Assert.Equal(new[] { "j18daily", "j18rival", "j18friend" }, Rows(risai, "sv/grid", "wanjiaming"));
	}

	/// <summary>
	/// A new player's daily record is all at 0: no wins, no races left (the price shows). Then
	/// ReturnWeekRank hands the daily screen the daily form (it sent itself, which setDailyUI does
	/// not take): its records and ranks fill the screen, its CP cap is the race's condition.
	/// </summary>
	[Fact]
	public void WeekRankFillsTheDailyScreen()
	{
		LogIn("j18week", null);
		GameObject risai = RisaiScreen();
		GameStart.Transmit(ViewIndex.RISAIVIEW);
		Assert.True(TestGame.Pump(() => !risai.transform.Find("loadingpanel").gameObject.activeSelf), "tip: " + TestGame.Tip);
		Assert.Equal("0", Label(risai, "benzhouzhanji/shenglicishu"));
		Assert.True(risai.transform.Find("kaishi/jiage").gameObject.activeSelf);

		Dictionary<int, float> records = new Dictionary<int, float> { { 1, 70 }, { 2, 800 }, { 4, 5 }, { 5, 3 }, { 7, 0 } };
		List<Rank> ranks = new List<Rank> { new Rank(1, "j18week", 0, 70, "") };
		new ReturnWeekRank(2, 120, records, ranks).Process(null, null);
		Assert.Equal("3", Label(risai, "benzhouzhanji/shenglicishu"));
		Assert.Equal(MapDB.GetMap(2).name, Label(risai, "dituxinxi/Label"));
		Assert.Equal("1", Label(risai, "benzhouzhanji/zuigaopaiming"));
		// No races left: the price shows in place of the count.
		Assert.True(risai.transform.Find("kaishi/jiage").gameObject.activeSelf);
		Assert.Equal(string.Format(NoteDB.GetNote(10176).text, NoteDB.GetNote(10403).text, "[ff6600]120[-]"), Label(risai, "dituxinxi/tiaojiaomiaoshu"));
	}

	[Fact]
	public void LeaderboardAndAnotherPlayersCar()
	{
		// The rival's last race on track 1: its record, as the race sent it (its car's parts, the
		// driver and the driver's skills).
		GameServer.Account rival = TestGame.Server.AddAccount("j19rival", "pw", "j19rival");
		rival.Times[1] = 41.5f;
		Vehicle car = rival.Garage.cars.Values.First();
		car.id = 2;
		MatchRecord raced = new MatchRecord { userName = "j19rival", carId = 2, carModel = new CarModel(), roleid = 1, roleLv = 1,
			carInfo = string.Join("|", car.accs.Values.Select(p => p.id)), skills = RoleDB.GetRole(1).skills };
		rival.Records[1] = StringHelper.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(raced));
		// The player's track 1 stats (GameUser.AddStat's map id + 2000): 3 wins of 5 races.
		using (RaceHost race = new RaceHost("j19ranks", a => { a.Times[1] = 45.25f; a.Stats.stats[2001] = "1|3|5|900|45.25"; }))
		{
			GameServer.Account me = race.Account;

			// A track's ranking button opens the leaderboard with the player's stats on the track
			// and its best times.
			GameObject board = GameStart.paimingPanel.gameObject;
			Add<UILabel>(board, "center/dituming", "center/shenglicishu", "center/tiaozhancishu", "center/zuigaofenshu", "center/zuijiashijian");
			Add<UIBetterGrid>(board, "center/sv/grid");
			Add<UIGrid>(board, "center/sv/grid");
			Add<paihangpanel>(board, "").prefab = RankRow("paihang row", typeof(paihangItemClickEvent), "paiming", typeof(tiaozhanclick), typeof(xinxiclick));
			paihang button = Active<paihang>();
			button.mapid = 1;
			button.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => Rows(board, "center/sv/grid", "wanjiaming").Contains("j19ranks")), "tip: " + TestGame.Tip);
			Assert.True(board.activeSelf);
			Assert.Equal(MapDB.GetMap(1).name, Label(board, "center/dituming"));
			Assert.Equal("3", Label(board, "center/shenglicishu"));
			Assert.Equal("5", Label(board, "center/tiaozhancishu"));
			Assert.Equal("900", Label(board, "center/zuigaofenshu"));
			Assert.Equal(Utils.FormatTime(45.25f), Label(board, "center/zuijiashijian"));
			string[] names = Rows(board, "center/sv/grid", "wanjiaming");
			int mine = Array.IndexOf(names, "j19ranks");
			Assert.InRange(Array.IndexOf(names, "j19rival"), 0, mine - 1);
			Assert.Equal((mine + 1).ToString(), Rows(board, "center/sv/grid", "paiming")[mine]);
			Transform row = board.transform.Find("center/sv/grid").GetChild(Array.IndexOf(names, "j19rival"));
			Assert.Equal(Utils.FormatTime(41.5f), row.Find("shijian").GetComponent<UILabel>().text);

			// The rival's row: see the rival's car: the display screen shows it with the rival's name...
			GameObject display = DisplayScreen();
			row.Find("info/xinxi").GetComponent<xinxiclick>().OnClick();
			Assert.True(TestGame.Pump(() => Label(display, "right/Label") == "j19rival"), "tip: " + TestGame.Tip);
			Assert.Equal(ViewIndex.DISPLAYVIEW, GameStart.curr);
			Assert.Equal(CarDB.GetCar(2).name, Label(display, "cheming"));
			Assert.Equal("1/1", Label(display, "zb/cheshu"));
			// Not in the daily race's ranking; a stranger, who can be asked to be a friend.
			Assert.True(display.transform.Find("right/risai/weishangbang").gameObject.activeSelf);
			Assert.True(display.transform.Find("jiahaoyou").gameObject.activeSelf);
			Inactive<zuchebackbuttonEvents>().OnClick();

			// ...or challenge the rival's time on this track: the race starts with the rival's car
			// in it, its body from the chassis's (part 101's) model.
			Engine.prefabs["part_101"] = () => RaceHost.Body(new GameObject("part_101"));
			row.Find("info/tiaozhan").SendMessage("OnClick");
			RequestStartMatch challenge = Sent<RequestStartMatch>(me);
			Assert.Equal(rival.Role.id, challenge.uid);
			Assert.Equal(1, challenge.flag);
			Assert.Equal(1, challenge.mapid);
			race.WaitForTheStart();
			Assert.Equal("j19rival", race.Panel("names/other/name").GetComponent<UILabel>().text);
			Assert.True(race.Panel("names/other").gameObject.activeSelf);
			RacerCar other = race.Match.GetOtherCars().Single();
			Assert.Equal("j19rival", other.record.userName);
			Assert.False(other.car.GetComponent<RaceCar>().myCar);
		}
	}

	/// <summary>The leaderboard's scrolling list (CycleGrid) gets the ranks it asked for.</summary>
	[Fact]
	public void ScrollingLeaderboardGetsItsRanks()
	{
		TestGame.Server.AddAccount("j19cyclerival", "pw", "j19cyclerival").Times[902] = 30;
		LogIn("j19cycle", a => a.Times[902] = 31);
		GameObject view = Root("paihang sv");
		view.AddComponent<UIPanel>();
		view.AddComponent<UIScrollView>();
		GameObject list = TestGame.Child(view, "grid");
		list.SetActive(false);
		list.AddComponent<UIGrid>();
		CycleGrid grid = list.AddComponent<CycleGrid>();
		grid.mapid = 902;
		grid.m_prefab = RankRow("cycle row", null, "paiming", typeof(tiaozhanclick), typeof(xinxiclick));
		grid.m_prefab.AddComponent<UISprite>().height = 100;
		list.SetActive(true);
		Assert.True(TestGame.Pump(() => list.transform.childCount == 2), "no ranks");
		Assert.Equal(new[] { "j19cyclerival", "j19cycle" }, Rows(view, "grid", "wanjiaming"));
		Assert.Equal(new[] { "1", "2" }, Rows(view, "grid", "paiming"));
		Assert.Equal("j19cyclerival", list.transform.GetChild(0).Find("info/xinxi").GetComponent<xinxiclick>().nickname);
	}

	[Fact]
	public void LeagueRankAndMode()
	{
		GameServer.Account rival = TestGame.Server.AddAccount("j20rival", "pw", "j20rival");
		rival.Phase = 1;
		rival.Scores = 180;
		rival.Wins = 5;
		LogIn("j20league", a => { a.Phase = 1; a.Scores = 150; a.Challenges = 6; a.Wins = 4; });

		// The league's notice board opens the league's screen: the phase, the player's place and
		// record, the next phase, and the phase's players by score.
		GameObject league = LeagueScreen();
		Active<KanBanClick>().SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => GameStart.curr == ViewIndex.TIANTIVIEW && Rows(league, "paiminglist/sv/Grid", "paiming").Length == 2), "tip: " + TestGame.Tip);
		Assert.Equal(0, Utils.flushRankPos);
		Assert.False(GameStart.lsguizePanel.gameObject.activeSelf);
		RankPhase phase = RankPhaseDB.GetRank(2);
		Assert.Equal(phase.name, Label(league, "paiminglist/title/wanjianichen"));
		Assert.Equal(phase.start + "-" + phase.end, Label(league, "paiminglist/title/defenjieduan"));
		Assert.Equal("2", Label(league, "benzhouzhanji/dangqianpaiming"));
		Assert.Equal("150", Label(league, "benzhouzhanji/dangqiandefen"));
		Assert.Equal("6", Label(league, "benzhouzhanji/duizhancishu"));
		Assert.Equal("4", Label(league, "benzhouzhanji/shenglicishu"));
		Assert.Equal(RankPhaseDB.GetRank(3).name, Label(league, "benzhouzhanji/xiayiji/xiayiji"));
		Assert.Equal(new[] { "1.", "2." }, Rows(league, "paiminglist/sv/Grid", "paiming"));
		Assert.Equal(new[] { "j20rival", "j20league" }, Rows(league, "paiminglist/sv/Grid", "wanjianichen"));
		Assert.Equal(new[] { "180", "150" }, Rows(league, "paiminglist/sv/Grid", "defen"));
		// The player's own row is marked.
		Transform grid = league.transform.Find("paiminglist/sv/Grid");
		Assert.Equal((Color)new Color32(255, 195, 0, 255), grid.GetChild(1).Find("bg_color").GetComponent<UISprite>().color);
		Assert.Equal(Color.white, grid.GetChild(0).Find("bg_color").GetComponent<UISprite>().color);

		// The score on the main screen's and the map screen's mode switch.
		Add<UILabel>(GameStart.mainPanel.gameObject, "right/moshiqiehuan/tanchu/fenshu");
		Add<RankScore>(GameStart.mainPanel.gameObject, "right/moshiqiehuan/tanchu/fenshu");
		Add<UILabel>(GameStart.mapPanel.gameObject, "moshiqiehuan/tanchu/fenshu");
		Add<RankScore>(GameStart.mapPanel.gameObject, "moshiqiehuan/tanchu/fenshu");
		GameStart.Transmit(ViewIndex.MAINVIEW);
		Assert.True(TestGame.Pump(() => Label(GameStart.mainPanel.gameObject, "right/moshiqiehuan/tanchu/fenshu") == "150"), "tip: " + TestGame.Tip);

		// The mode switch: unchecked is mode 1, checked mode 3.
		GameObject mode = Root("moshiqiehuan");
		mode.SetActive(false);
		UIToggle toggle = mode.AddComponent<UIToggle>();
		mode.AddComponent<UIPlayTween>();
		ChangeRankMode change = mode.AddComponent<ChangeRankMode>();
		GameObject other = TestGame.Child(mode, "other");
		change.toggleOther = other.AddComponent<UIToggle>();
		other.AddComponent<UIPlayTween>();
		mode.SetActive(true);
		Assert.True(toggle.value);
		mode.SendMessage("OnClick");
		Assert.Equal(1, Utils.gameMode);
		mode.SendMessage("OnClick");
		Assert.Equal(3, Utils.gameMode);
	}

	[Fact]
	public void BossChallengeAndRewardBoxes()
	{
		GameServer.Account me = null;
		GameUser user = LogIn("j21boss", a =>
		{
			me = a;
			a.Role.gem = 100;
			// The boss was raced 100 s ago.
			a.BossTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 100;
		});

		// The main screen's boss button opens the boss's screen: the boss of the day, its taunt,
		// no goodwill yet, and the cooldown of the last race.
		GameObject boss = BossScreen();
		Inactive<OnMainInit>().OnClickBoss();
		Assert.True(TestGame.Pump(() => GameStart.curr == ViewIndex.BOSSVIEW && Label(boss, "bossname") != ""), "tip: " + TestGame.Tip);
		BossDialog bd = BossDialogDB.GetDialog(TestGame.Server.Boss);
		Assert.Equal(bd.name, Label(boss, "bossname"));
		Assert.Equal(bd.prematch, Label(boss, "bosstxt"));
		Assert.Equal("0/" + bd.goodwill.Split('|')[0], Label(boss, "haoganPB/haogan"));
		Assert.True(boss.transform.Find("lengque").gameObject.activeSelf);
		Assert.False(boss.transform.Find("kaishi").gameObject.activeSelf);
		// A tap on the boss: another taunt.
		bossClick portrait = Active<bossClick>();
		portrait.be = boss.GetComponent<bossEvent>();
		portrait.SendMessage("OnClick");
		Assert.Contains(Label(boss, "bosstxt"), bd.fun.Split('|'));

		// While it cools down the race is refused; the cooldown can be skipped for gems.
		boss.GetComponent<bossEvent>().startBossMatch();
		Assert.Equal(ServerCodeDB.GetCodeInfo(50075), TestGame.Tip);
		boss.GetComponent<bossEvent>().onClickCD();
		Confirm();
		Assert.True(TestGame.Pump(() => user.Gem == 80), "tip: " + TestGame.Tip);
		Assert.True(boss.transform.Find("kaishi").gameObject.activeSelf);
		Assert.False(boss.transform.Find("lengque").gameObject.activeSelf);
		Assert.Equal(0, me.BossTime);
		// The race (RaceTests drive one) is refused with an empty battery. With a charged one the
		// button sends the challenge, as here: its reply starts the race, which refuses the empty
		// battery too. The challenge cools the boss down again, as its screen shows when opened.
		Assert.Equal(0, user.Power);
		boss.GetComponent<bossEvent>().startBossMatch();
		Assert.Equal(ServerCodeDB.GetCodeInfo(109), TestGame.Tip);
		MainStart.tipPanel.gameObject.SetActive(false);
		MainStart.manager.SendProtocol(new RequestChallengeBoss());
		Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(109)), "tip: " + TestGame.Tip);
		MainStart.tipPanel.gameObject.SetActive(false);
		boss.SetActive(false);
		Inactive<OnMainInit>().OnClickBoss();
		Assert.True(TestGame.Pump(() => boss.activeSelf && boss.transform.Find("lengque").gameObject.activeSelf), "tip: " + TestGame.Tip);

		// At its end the race sends its record: the reply carries the boss track's award (config
		// mapM), which shows the boss's result (its win line) and adds the exp to the car; its
		// button hands the gold to the result screen.
		GameMatch match = RaceEnd().transform.Find("GamePanel").GetComponent<GameMatch>();
		match.rm = new ResultModel { win = true };
		bossResultClick panel = BossResult(match);
		JObject track = BaseDB.GetDataById<JObject>(bd.mapid, MapDB.data);
		MainStart.manager.SendProtocol(new RequestChallengeBossResult { challengebossresult = 1, time = 40, vid = user.DisplayVehicle.m_aid, mid = bd.mapid });
		Assert.True(TestGame.Pump(() => panel.gameObject.activeSelf), "tip: " + TestGame.Tip);
		Assert.Equal(bd.win, Label(panel, "bosstxt"));
		Assert.Equal((int)track["exp"], user.lastUpExp);
		int gold = -1;
		Callback<int, int> onResult = (money, newrecord) => gold = money;
		Messenger.AddEventListener(GameMatch.GAME_RESULT, onResult);
		try
		{
			panel.clickButton();
		}
		finally
		{
			Messenger.RemoveEventListener(GameMatch.GAME_RESULT, onResult);
		}
		Assert.Equal((int)track["money"], gold);

		// The result's OK opens the reward boxes with the reply. The first is free and shows its
		// prize, drawn from the config's BossPrize; the next costs 50 gems, the one after 100.
		bossFanpai boxes = RewardBoxes();
		boxes.setBossFanpaiUI(ReturnChallengeBossResult.rcbr);
		int money = user.Money;
		int gem = user.Gem;
		boxes.transform.Find("ok").SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => boxes.transform.Find("baoxian1/jiangli/num").gameObject.activeSelf), "tip: " + TestGame.Tip);
		Assert.Equal("50", Label(boxes.gameObject, "baoxian2/jiage"));
		boxes.transform.Find("baoxian2").GetComponent<bossFanpaiClick>().OnClick();
		Confirm();
		Assert.True(TestGame.Pump(() => Label(boxes.gameObject, "baoxian3/jiage") == "100"), "tip: " + TestGame.Tip);
		Assert.Equal(2, boxes.openTimes);
		// Each box shows a prize of the config, gold or gems, and the player has it.
		JArray prizes = (JArray)JObject.Parse(File.ReadAllText(Path.Combine(TestGame.DataFolder(), "Data_Config_MILARIA_APK182.json")))["BossPrize"];
		int[] won = new int[2];
		foreach (string box in new[] { "baoxian1", "baoxian2" })
		{
			int award = boxes.transform.Find(box + "/jiangli/item").GetComponent<UISprite>().spriteName == ServerCodeDB.GetCodeInfo(0) ? 11 : 12;
			int value = int.Parse(Label(boxes.gameObject, box + "/jiangli/num"));
			Assert.Contains(prizes, p => (int)p["award"] == award && (int)p["value"] == value);
			won[award - 11] += value;
		}
		Assert.Equal(money + won[0], user.Money);
		Assert.Equal(gem - 50 + won[1], user.Gem);
		// The last costs more gems than are left: confirming it says so, and stays said.
		boxes.transform.Find("baoxian3").GetComponent<bossFanpaiClick>().OnClick();
		Confirm();
		Assert.Equal(ServerCodeDB.GetCodeInfo(104), TestGame.Tip);
		Assert.Equal(2, boxes.openTimes);
	}

	[Fact]
	public void TimedEventRace()
	{
		DateTime now = DateTime.Now;
		ActivityAward ev = new ActivityAward
		{
			activityid = 7, activitymapid = 1, activityname = "j22 event", activitystatus = 1, activitytype = 1,
			activitytime = now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss") + "|" + now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"),
			activitydescription = "j22", activityaward = ""
		};
		ActivityAwardInfos first = new ActivityAwardInfos();
		first.awards.Add(new DBAward { award_type = (int)AwardType.F_Gold, num = 300 });
		TestGame.Server.Activities.Add(ev);
		TestGame.Server.ActivityAwards[7] = new Dictionary<int, ActivityAwardInfos> { { 1, first } };
		try
		{
			// Event times are kept apart from the track's.
			TestGame.Server.AddAccount("j22rival", "pw", "j22rival").EventTimes[1] = 20;
			GameServer.Account me = null;
			GameUser user = LogIn("j22event", a => { me = a; a.Role.money = 5000; a.Role.sp = 20; a.Times[1] = 30; a.EventTimes[1] = 50; });
			// The login asked for the events on offer; the one running now is picked.
			Assert.Equal(7, EventPanel.CheckEvent().activityid);

			// The main screen's event button: the event, its map, its ranking and the player's place.
			GameObject panel = EventScreen();
			Inactive<OnMainInit>().OnClickEvent();
			Assert.True(TestGame.Pump(() => Label(panel, "benzhouzhanji/time") == Utils.FormatTime(50)), "tip: " + TestGame.Tip);
			Assert.Equal(ViewIndex.EVENTVIEW, GameStart.curr);
			Assert.Equal("j22 event", Label(panel, "dituxinxi/huodongming"));
			Assert.Equal(MapDB.GetMap(1).name, Label(panel, "dituxinxi/mapname"));
			Assert.True(TestGame.Pump(() => Rows(panel, "sv/grid", "wanjiaming").Contains("j22event")));
			Assert.Equal(new[] { "j22rival", "j22event" }, Rows(panel, "sv/grid", "wanjiaming"));
			Assert.Equal("2", Label(panel, "benzhouzhanji/zuigaopaiming"));

			// Its awards: the first tier's gold.
			panel.GetComponent<EventPanel>().CheckAward();
			Assert.True(TestGame.Pump(() => panel.transform.Find("jiangli").gameObject.activeSelf), "tip: " + TestGame.Tip);
			Transform gold = panel.transform.Find("jiangli/grid/2/huobi1");
			Assert.True(gold.gameObject.activeSelf);
			Assert.Equal("300", gold.Find("Label").GetComponent<UILabel>().text);

			// The start: the reply takes the entry fee and the stamina and starts the race, which
			// refuses the empty battery.
			int money = user.Money;
			int sp = user.GetBasicRole.sp;
			Assert.Equal(0, user.Power);
			panel.GetComponent<EventPanel>().StartEventMatch();
			RequestStartActivityMatch start = Sent<RequestStartActivityMatch>(me);
			Assert.Equal(7, start.aid);
			Assert.Equal(1, start.mapid);
			Assert.True(TestGame.Pump(() => user.Money == money - 1000), "tip: " + TestGame.Tip);
			Assert.Equal(sp - (Utils.Edition == 1 ? 5 : 3), user.GetBasicRole.sp);
			Assert.Equal(ServerCodeDB.GetCodeInfo(109), TestGame.Tip);
			// Back from the race, the event's screen shows again.
			Assert.True(Utils.actionFlag);

			// At its end the race sends its record: the reply hands the result screen a new
			// record (GameMatch listens for GAME_RESULT), and the event's ranking has the time.
			RaceEnd();
			int record = -1;
			Callback<int, int> onResult = (score, newrecord) => record = newrecord;
			Messenger.AddEventListener(GameMatch.GAME_RESULT, onResult);
			try
			{
				MainStart.manager.SendProtocol(new RequestFinishActivityMatch { aid = 7, mid = start.mid, result = 1, time = 45.5f, data = "" });
				Assert.True(TestGame.Pump(() => record != -1), "tip: " + TestGame.Tip);
			}
			finally
			{
				Messenger.RemoveEventListener(GameMatch.GAME_RESULT, onResult);
			}
			Assert.Equal(1, record);
			panel.GetComponent<EventPanel>().SetData();
			Assert.True(TestGame.Pump(() => Label(panel, "benzhouzhanji/time") == Utils.FormatTime(45.5f)), "tip: " + TestGame.Tip);
		}
		finally
		{
			TestGame.Server.Activities.Remove(ev);
			TestGame.Server.ActivityAwards.Remove(7);
		}
	}

	// ---- the player ----

	/// <summary>A player logged in (TestGame.LogIn), with the replies of the login's batch in.</summary>
	static GameUser LogIn(string name, Action<GameServer.Account> setup)
	{
		GameUser user = TestGame.LogIn(name, setup);
		TestGame.Frames(20);
		return user;
	}

	/// <summary>The request of type T the player's client sent last, once the server has it.</summary>
	static T Sent<T>(GameServer.Account a) where T : Protocol
	{
		Assert.True(TestGame.Pump(() => a.Sent.OfType<T>().Any()), typeof(T).Name + " not sent; tip: " + TestGame.Tip);
		return a.Sent.OfType<T>().Last();
	}

	// ---- the screens' widgets ----

	/// <summary>The daily race's screen, as the scene holds it: shown once as it loads (its first
	/// OnEnable asks nothing), then hidden.</summary>
	GameObject RisaiScreen()
	{
		GameObject risai = GameStart.risaiPanel.gameObject;
		Add<UIPanel>(risai, "loadingpanel");
		Add<UILabel>(risai, "kaishi/cishu", "benzhouzhanji/time", "benzhouzhanji/zuigaodefen", "benzhouzhanji/tiaozhanditu",
			"benzhouzhanji/shenglicishu", "benzhouzhanji/zuigaopaiming", "dituxinxi/Label", "dituxinxi/tiaojiaomiaoshu");
		Add<UISprite>(risai, "kaishi/jiage");
		Add<UISlider>(risai, "dituxinxi/Progress Bar");
		Add<UITexture>(risai, "dituxinxi/map");
		Add<UIBetterGrid>(risai, "sv/grid");
		bool shown = risai.activeSelf;
		Add<OnRisaiInit>(risai, "").risaiItem = RankRow("risai row", typeof(risaiClickEvent), "mingci", null, typeof(infoclick));
		if (!shown)
		{
			risai.SetActive(true);
			risai.SetActive(false);
		}
		return risai;
	}

	/// <summary>A ranking's row: its place, name and time, the player's name and buttons under info.</summary>
	GameObject RankRow(string name, Type click, string place, Type challenge, Type info)
	{
		GameObject row = TestGame.Child(prefabs, name);
		if (click != null)
			row.AddComponent(click);
		foreach (string label in new[] { place, "wanjiaming", "shijian", "info/wanjiaming" })
			TestGame.Child(row, label).AddComponent<UILabel>();
		if (challenge != null)
			TestGame.Child(row, "info/tiaozhan").AddComponent(challenge);
		TestGame.Child(row, "info/xinxi").AddComponent(info);
		return row;
	}

	/// <summary>The league's screen: its title, the player's record and the next phase, the list.</summary>
	GameObject LeagueScreen()
	{
		GameObject league = GameStart.liansaiPanel.gameObject;
		Add<UISprite>(league, "paiminglist/title/jiangbei", "benzhouzhanji/xiayiji/xia_yi_ji_jiang_bei_icon");
		Add<UILabel>(league, "paiminglist/title/wanjianichen", "paiminglist/title/defenjieduan", "paiminglist/title/jjd",
			"paiminglist/title/gold", "paiminglist/title/gem", "benzhouzhanji/dangqianpaiming", "benzhouzhanji/dangqiandefen",
			"benzhouzhanji/duizhancishu", "benzhouzhanji/shenglicishu", "benzhouzhanji/xiayiji/Label", "benzhouzhanji/xiayiji/xiayiji",
			"benzhouzhanji/xiayiji/jjd", "benzhouzhanji/xiayiji/gold", "benzhouzhanji/xiayiji/gem");
		TestGame.Child(GameStart.lsguizePanel.gameObject, "back");
		LianSaiView view = Add<LianSaiView>(league, "");
		view.grid = Add<UIGrid>(league, "paiminglist/sv/Grid");
		Add<UIBetterGrid>(league, "paiminglist/sv/Grid");
		view.guiZhe = GameStart.lsguizePanel.transform;
		GameObject row = TestGame.Child(prefabs, "league row");
		row.AddComponent<LSItem>();
		foreach (string label in new[] { "paiming", "wanjianichen", "shenglicishu", "defen", "info/wanjiaming" })
			TestGame.Child(row, label).AddComponent<UILabel>();
		TestGame.Child(row, "bg_color").AddComponent<UISprite>();
		TestGame.Child(row, "info/xinxi").AddComponent<infoClick>();
		view.prefab = row;
		return league;
	}

	/// <summary>The boss's screen: its name, taunt, picture, goodwill, map and the two buttons.</summary>
	GameObject BossScreen()
	{
		GameObject boss = GameStart.bossPanel.gameObject;
		Add<UIButton>(boss, "kaishi", "lengque");
		Add<UILabel>(boss, "bossname", "bosstxt", "time", "haoganPB/haogan", "dituxinxi/mapname", "kaishi/jiage/Label", "lengque/lengqueshijian");
		Add<UISprite>(boss, "sv/Grid/item0/0/item", "bossimg");
		Add<UIProgressBar>(boss, "haoganPB");
		Add<UITexture>(boss, "dituxinxi/map");
		for (int i = 1; i <= 5; i++)
		{
			Add<UISprite>(boss, "haoganPB/hgd/h" + i);
			Add<TweenScale>(boss, "haoganPB/hgd/h" + i);
		}
		Add<bossEvent>(boss, "");
		return boss;
	}

	/// <summary>The boss race's reward boxes (its game UI's bossfanpaipanel), shown.</summary>
	bossFanpai RewardBoxes()
	{
		GameObject panel = Root("bossfanpaipanel");
		panel.SetActive(false);
		bossFanpai boxes = panel.AddComponent<bossFanpai>();
		TestGame.Child(panel, "gem").AddComponent<UILabel>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject box = TestGame.Child(panel, "baoxian" + i);
			box.AddComponent<UIButton>();
			bossFanpaiClick click = box.AddComponent<bossFanpaiClick>();
			click.bf = boxes;
			click.id = i;
			foreach (string label in new[] { "jiage", "jiangli/suipian", "jiangli/num" })
				TestGame.Child(box, label).AddComponent<UILabel>();
			foreach (string sprite in new[] { "jiangli/lvsebiaoqian", "jiangli/item" })
				TestGame.Child(box, sprite).AddComponent<UISprite>();
		}
		TestGame.Child(panel, "ok").AddComponent<bossFanpai_OK>().bf = boxes;
		panel.SetActive(true);
		TestGame.Frames(1);
		return boxes;
	}

	/// <summary>The race's game UI as its end finds it (the race's panel, its waiting and tips), shown.</summary>
	GameObject RaceEnd()
	{
		GameObject ui = Root("Game_UI");
		foreach (string name in new[] { "Main_Camera", "Waiting", "Tips", "AlertTips" })
			TestGame.Child(ui, name);
		TestGame.Child(ui, "GamePanel").AddComponent<GameMatch>();
		ui.SetActive(true);
		return ui;
	}

	/// <summary>The boss race's result panel (its game UI's bossresultPanel): the boss's picture and line, the result's texts.</summary>
	static bossResultClick BossResult(GameMatch match)
	{
		GameObject panel = TestGame.Child(GameMatch.game_ui, "bossresultPanel");
		panel.SetActive(false);
		Add<UISprite>(panel, "img", "JiSu/g1", "JiSu/g2");
		Add<UILabel>(panel, "bosstxt", "JiSu", "JiSu/txt1", "JiSu/txt2", "JiSu/txt3");
		bossResultClick result = Add<bossResultClick>(panel, "");
		result.gameMatch = match;
		return result;
	}

	/// <summary>The event's screen: the event and its map, the ranking, the player's record, the awards.</summary>
	GameObject EventScreen()
	{
		GameObject panel = GameStart.eventPanel.gameObject;
		Add<UILabel>(panel, "dituxinxi/huodongming", "dituxinxi/time", "dituxinxi/tiaojian", "dituxinxi/mapname",
			"benzhouzhanji/zuigaopaiming", "benzhouzhanji/time", "benzhouzhanji/zuigaodefen", "benzhouzhanji/tiaozhanditu",
			"benzhouzhanji/shenglicishu", "jiangli/grid/2/huobi1/Label", "jiangli/grid/2/item1/name", "jiangli/grid/2/item1/suipian");
		Add<UITexture>(panel, "dituxinxi/map");
		Add<UISlider>(panel, "dituxinxi/Progress Bar");
		Add<UIBetterGrid>(panel, "sv/grid");
		Add<UIGrid>(panel, "jiangli/grid");
		Add<UISprite>(panel, "jiangli/grid/2/huobi1/gga", "jiangli/grid/2/item1/itemimg", "jiangli/grid/2/item1/lvda");
		panel.transform.Find("jiangli").gameObject.SetActive(false);
		Add<EventPanel>(panel, "").prefab = RankRow("event row", null, "mingci", null, typeof(infoclick));
		return panel;
	}
}
