using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using gnet;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Racing: choosing a track and starting, driving a race to its result, pausing and
/// quitting, the result and the card flip, sweeping a track. The race's scenes
/// are not written: RaceHost gives the race's levels (the game UI, a one-piece straight track) the
/// objects the race's classes look up, and the player's car its body (the car's art comes from
/// blank bundles). There is no physics: where a car's wheels would hold it on the road, the test
/// does.
/// </summary>
public class RaceTests
{
	[Fact]
	public void ChooseATrackAndStart()
	{
		using (RaceHost race = new RaceHost("j13start"))
		{
			GameUser user = Singleton<GameUser>.Instance;
			int sp = user.GetBasicRole.sp;
			GameObject map = race.ShowMaps();
			// The first track is open and new; the second waits for a time on the first.
			Transform first = map.transform.Find("sv/grid/1");
			Assert.False(first.Find("mask").gameObject.activeSelf);
			Assert.True(first.Find("new").gameObject.activeSelf);
			Assert.Equal("城市赛道", first.Find("Label").GetComponent<UILabel>().text);
			Assert.True(map.transform.Find("sv/grid/2/mask").gameObject.activeSelf);
			Assert.True(map.transform.Find("sv/grid/2/map").GetComponent<mapstart>().lockmap);

			first.Find("map").SendMessage("OnClick");
			race.WaitForTheStart();

			Assert.True(GameMatch.isRacing);
			Assert.Equal(1, user.lastMapid);
			Assert.Equal(sp - int.Parse(SystemPropertyDB.getValue(17)), user.GetBasicRole.sp);
			Assert.Equal(user.m_br.nickname, race.Panel("names/me").GetComponent<UILabel>().text);
			// The player's car stands on the start of lane 1, a little above the road, and runs.
			RaceCar car = race.MyCar;
			Assert.Equal(0.12f, car.transform.position.y, 3);
			Assert.Equal(0f, car.transform.position.z, 3);
			Assert.True(car.enabled);
			Assert.True(car.GetComponent<CheckState>().spendState);
			Assert.Equal(GameType.Auto, GameMatch.gameType);
		}
	}

	[Fact]
	public void DriveARaceToTheFinish()
	{
		RequestFinishMatch sent;
		using (RaceHost race = new RaceHost("j14drive"))
		{
			GameUser user = Singleton<GameUser>.Instance;
			int money = user.Money;
			// At time scale 1 the race's rate is 1 / 3.3.
			Time.timeScale = 1;
			race.ShowMaps().transform.Find("sv/grid/1/map").SendMessage("OnClick");
			race.WaitForTheStart();
			RaceCar car = race.MyCar;
			// The countdown has run: the intro camera took over from the loading screen, and the car
			// has its sound.
			Assert.False(GameMatch.game_ui.transform.Find("MapLoading").gameObject.activeSelf);
			Assert.NotNull(car.GetComponentInChildren<SoundController>());
			DirectFixed wheels = race.HoldOnTheRoad();
			TestGame.Frames(5);
			// On the straight the engine pushes: the car's acceleration less the straight's drag.
			Assert.True(car.a > 0);
			Assert.Equal(car.a, car.GetComponent<CarEngine>().a);
			// The push is divided by the rate once, so it is at most a standing start's push, less
			// the least drag, over the rate.
			CarFormula formula = car.GetComponent<CarFormula>();
			float push = 3.3f * 8.33f / 8 * formula.aFactor + formula.aFactor * 100 / (2 * car.excelMass) + 200 / car.excelMass;
			Assert.True(car.a <= (push + 0.003f * formula.linearStability) * 3.3f, "acceleration " + car.a);

			race.CrossTheLastLine(wheels);
			GameResult result = race.WaitForTheResult();

			// The record the race sent: a win, its time, the player's car.
			sent = race.Account.Sent.OfType<RequestFinishMatch>().Single();
			Assert.Equal(1, sent.result);
			Assert.True(sent.time > 0);
			MatchRecord record = Newtonsoft.Json.JsonConvert.DeserializeObject<MatchRecord>(StringHelper.Decompress(sent.data));
			Assert.Equal("j14drive", record.userName);
			Assert.Equal(user.DisplayVehicle.m_vehicle.id, record.carId);
			// The result: first place in green, the track's award (config mapM), the league's two
			// points, a first time on the track, three stars for the win.
			JObject track = BaseDB.GetDataById<JObject>(1, MapDB.data);
			Assert.Equal("[00ff00]j14drive[-]", result.firstName.text);
			Assert.Matches(@"^00:00:\d{3}$", result.firstTime.text);
			Assert.Equal("城市赛道", result.mapNameLab.text);
			Assert.Equal((string)track["money"], result.goldLab.text);
			Assert.Equal("+" + track["exp"], result.transform.Find("cheexp/exp").GetComponent<UILabel>().text);
			Assert.Equal("+2", result.tip.Find("jinjifen").GetComponent<UILabel>().text);
			Assert.True(result.record1.gameObject.activeSelf);
			Assert.Equal(3, user.starNum);
			Assert.Equal(money + (int)track["money"] + CardsWon(user, "1"), user.Money);
			Assert.Equal(3, user.mapStar[1]);
			Assert.Equal(sent.time, user.GetBestTimeOfMap(1), 3);
		}
		// Logged in again, the player has the track's time, which opens the next track, and its stars.
		GameUser again = TestGame.Enter("j14drive");
		Assert.Equal(sent.time, again.GetBestTimeOfMap(1), 3);
		Assert.Equal(3, again.mapStar[1]);
	}

	/// <summary>What the won cards of a type (FanpaiDB: 1 gold, 7 gems) are worth: the first of the
	/// cards still to show, one a star.</summary>
	static int CardsWon(GameUser user, string type)
	{
		return user.fanpaiCards.Take(user.starNum).Where(c => FanpaiDB.GetType(c.card_id) == type).Sum(c => int.Parse(FanpaiDB.GetValue(c.card_id)));
	}

	[Fact]
	public void CleanCurvesScoreAndAResetPassesADevice()
	{
		using (RaceHost race = new RaceHost("j14curves"))
		{
			race.ShowMaps().transform.Find("sv/grid/1/map").SendMessage("OnClick");
			race.WaitForTheStart();
			DirectFixed wheels = race.HoldOnTheRoad();
			ResultModel record = race.Match.rm;
			// A curve kept at its entry speed scores once; on the next lap it is entered fast and
			// left slower, then curve 3 is kept at its own entry speed and scores.
			foreach (var (piece, speed) in new[] { (1, 5), (2, 5), (1, 20), (2, 5), (3, 5), (4, 5) })
				race.Enter(wheels, piece, speed);
			Assert.Equal(2, record.wmgw);

			// A car put back from piece 0 lands two pieces on; piece 2 holds a device, so on piece 3.
			ResetCar reset = wheels.GetComponent<ResetCar>();
			reset.Reset(GameObject.Find("3DRoot/Race/Road/r1_0").transform, 1);
			Assert.True(TestGame.Pump(() => reset.reseted), "the car was not put back");
			Assert.InRange(wheels.transform.position.z, 30f, 40f);
		}
	}

	[Fact]
	public void PauseContinueAndQuit()
	{
		using (RaceHost race = new RaceHost("j15pause"))
		{
			race.ShowMaps().transform.Find("sv/grid/1/map").SendMessage("OnClick");
			race.WaitForTheStart();
			GameObject menu = race.Panel("pausepanel").gameObject;
			UILabel clock = race.Panel("time/Milliseconds").GetComponent<UILabel>();

			race.Panel("pause").SendMessage("OnClick");
			Assert.True(menu.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			string stopped = clock.text;
			TestGame.Frames(10);
			Assert.Equal(stopped, clock.text);

			menu.transform.Find("continue").SendMessage("OnClick");
			Assert.False(menu.activeSelf);
			TestGame.Frames(10);
			Assert.NotEqual(stopped, clock.text);

			race.Panel("pause").SendMessage("OnClick");
			menu.transform.Find("quit").SendMessage("OnClick");
			// An unfinished race: result 0 goes to the server, and the game goes back to the map.
			Assert.True(TestGame.Pump(() => GameStart.instance != null && !GameMatch.isRacing, 30), "not back from the race");
			Assert.Equal(0, race.Account.Sent.OfType<RequestFinishMatch>().Single().result);
			Assert.Equal(ViewIndex.MAPVIEW, GameStart.curr);
			Assert.Equal(0f, Singleton<GameUser>.Instance.GetBestTimeOfMap(1));
		}
	}

	[Fact]
	public void AnEmptyBatteryLeavesTheRaceUnfinished()
	{
		// One unit of charge: a quarter a second, four seconds of race.
		using (RaceHost race = new RaceHost("j15empty", a => a.Garage.cars.Values.First().accs.Values.First().property[(int)AccEnum.PT_DIANLIANG] = 1))
		{
			GameUser user = Singleton<GameUser>.Instance;
			race.ShowMaps().transform.Find("sv/grid/1/map").SendMessage("OnClick");
			race.WaitForTheStart();
			// The link drops and the server's port refuses: at the race's end the reconnect fails,
			// the game says so, and after a while without a reply the alert shows.
			int port = Utils.port;
			using (Socket refusing = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
			{
				try
				{
					refusing.Bind(new IPEndPoint(IPAddress.Loopback, 0));
					Utils.port = ((IPEndPoint)refusing.LocalEndPoint).Port;
					TestGame.Server.DropLinks();
					Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected), "the link did not drop");
					race.Drive(race.HoldOnTheRoad(), 300);
					GameObject alert = GameMatch.game_ui.transform.Find("AlertTips").gameObject;
					Assert.True(TestGame.Pump(() => alert.activeSelf, 30), "no alert; tip: " + TestGame.Tip);
					Assert.Equal(ServerCodeDB.GetCodeInfo(99), TestGame.Tip);
					Assert.Empty(race.Account.Sent.OfType<RequestFinishMatch>());
					// The server is back: the alert's OK reconnects and sends the race's record.
					Utils.port = port;
					alert.transform.Find("ok").SendMessage("OnClick");
				}
				finally
				{
					Utils.port = port;
				}
			}

			GameObject note = GameMatch.game_ui.transform.Find("NotFinish").gameObject;
			Assert.True(TestGame.Pump(() => note.activeSelf, 30), "no note; tip: " + TestGame.Tip);
			RequestFinishMatch sent = race.Account.Sent.OfType<RequestFinishMatch>().Single();
			Assert.Equal(0, sent.result);
			Assert.Equal(0f, sent.time);
			Assert.Equal(1f, sent.usepower);
			Assert.Equal(0f, user.Power);
			Assert.False(GameMatch.game_ui.transform.Find("GameResult").gameObject.activeSelf);

			note.transform.Find("ok").SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => GameStart.instance != null && !GameMatch.isRacing, 30), "not back from the race");
			Assert.Equal(0f, user.GetBestTimeOfMap(1));
		}
	}

	[Fact]
	public void ResultThenFlipACard()
	{
		// A win: three stars, so the first three cards turned are the three won, drawn from the
		// config's prizes (jiangchi).
		using (RaceHost race = new RaceHost("j16cards"))
		{
			GameUser user = Singleton<GameUser>.Instance;
			int money = user.Money;
			int gem = user.Gem;
			race.ShowMaps().transform.Find("sv/grid/1/map").SendMessage("OnClick");
			race.WaitForTheStart();
			DirectFixed wheels = race.HoldOnTheRoad();
			TestGame.Frames(5);
			race.CrossTheLastLine(wheels);
			GameResult result = race.WaitForTheResult();
			Assert.Equal(12, user.fanpaiCards.Count);
			Assert.All(user.fanpaiCards, c => Assert.NotEqual("", FanpaiDB.GetName(c.card_id)));
			Assert.Equal(money + int.Parse(result.goldLab.text) + CardsWon(user, "1"), user.Money);
			Assert.Equal(gem + CardsWon(user, "7"), user.Gem);

			result.transform.Find("ok").SendMessage("OnClick");
			GameObject cards = GameMatch.game_ui.transform.Find("fanpaipanel").gameObject;
			Assert.True(cards.activeSelf);
			OnFanpaiInit fanpai = cards.GetComponent<OnFanpaiInit>();
			TestGame.Frames(2);
			Assert.Equal(3, fanpai.starNumIn);

			int first = user.fanpaiCards[0].card_id;
			cards.transform.Find("pai5").SendMessage("OnClick");
			Assert.NotEqual("", cards.transform.Find("pai5/itemname").GetComponent<UILabel>().text);
			string amount = FanpaiDB.GetType(first) == "1" || FanpaiDB.GetType(first) == "7" ? FanpaiDB.GetValue(first) : "";
			Assert.Equal(amount, cards.transform.Find("pai5/itemnumber").GetComponent<UILabel>().text);
			Assert.Equal(2, fanpai.starNum);
			// A card turns once.
			cards.transform.Find("pai5").SendMessage("OnClick");
			Assert.Equal(1, fanpai.cardNum);

			// OK turns the other stars' cards and then the rest; the second OK leaves the race.
			Fanpai_OK ok = cards.transform.Find("ok").GetComponent<Fanpai_OK>();
			ok.SendMessage("OnClick");
			Assert.Equal(0, fanpai.starNum);
			Assert.Equal(12, fanpai.cardNum);
			Assert.Equal(11, Enumerable.Range(1, 12).Count(i => cards.transform.Find("pai" + i + "/itemname").GetComponent<UILabel>().text != "" && i != 5));
			Assert.Empty(user.fanpaiCards);
			Assert.True(cards.transform.Find("again").gameObject.activeSelf);
			ok.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => GameStart.instance != null && !GameMatch.isRacing, 30), "not back from the race");
			Assert.Equal(0, user.starNum);

			// An event race next, started as its screen starts it: its reply gives no exp, and
			// its result shows none, not the race's before.
			Assert.NotEqual(0, user.lastUpExp);
			// The car body the host gives (the last went with its race).
			RaceHost.BuildCar(user.DisplayVehicle);
			Utils.actionFlag = true;
			try
			{
				MainStart.manager.SendProtocol(new RequestStartActivityMatch { aid = 16, flag = 4, mid = user.MatchID(0), vid = user.m_currentDisplayVehicle.m_aid, mapid = 1 });
				race.WaitForTheStart();
				wheels = race.HoldOnTheRoad();
				TestGame.Frames(5);
				race.CrossTheLastLine(wheels);
				Assert.Equal("+0", race.WaitForTheResult().transform.Find("cheexp/exp").GetComponent<UILabel>().text);
			}
			finally
			{
				Utils.actionFlag = false;
			}
		}
	}

	[Fact]
	public void SweepATrack()
	{
		using (RaceHost host = new RaceHost("j17sweep", a => { a.MapStars[1] = 3; a.Role.gem = 15; }))
		{
			GameUser user = Singleton<GameUser>.Instance;
			int sp = user.GetBasicRole.sp;
			GameObject panel = GameStart.saodangPanel.gameObject;
			RequestSaoDang sweep = panel.AddComponent<RequestSaoDang>();
			SaoDangSuccess done = panel.AddComponent<SaoDangSuccess>();
			TestGame.Child(panel, "saodancishu").AddComponent<UILabel>();
			TestGame.Child(panel, "lianxiloadingPanel");
			GameObject results = TestGame.Child(panel, "jieguo");
			results.SetActive(false);
			done.moneyLabel = TestGame.Child(panel, "jieguo/money").AddComponent<UILabel>();
			done.expLabel = TestGame.Child(panel, "jieguo/exp").AddComponent<UILabel>();
			done.NGUIatlas = TestGame.Child(panel, "jieguo/atlas").AddComponent<UISprite>();
			done.accsGO = Enumerable.Range(0, 3).Select(i => TestGame.Child(panel, "jieguo/item" + i)).ToArray();
			foreach (GameObject item in done.accsGO)
			{
				TestGame.Child(item, "item").AddComponent<UISprite>();
				TestGame.Child(item, "lvsebiaoqian").AddComponent<UISprite>();
				TestGame.Child(item, "itemnumber").AddComponent<UILabel>();
				TestGame.Child(item, "suipian").AddComponent<UILabel>();
			}
			// A blueprint piece's car is drawn from the blueprint screen's atlas.
			TestGame.Add<UISprite>(GameStart.BlueprintPanel.gameObject, "showItem/pic");

			// The sweep button of a track cleared with three stars opens the sweep screen.
			host.ShowMaps().transform.Find("sv/grid/1/saodang").SendMessage("OnClick");
			Assert.True(panel.activeInHierarchy);
			Assert.Equal("0", panel.transform.Find("saodancishu").GetComponent<UILabel>().text);

			// No sweep left: one is offered for gems, bought, and spent at once (the slots an
			// earlier sweep of fewer prizes hid are shown again).
			done.accsGO[2].SetActive(false);
			sweep.requestSD();
			Assert.Equal(ServerCodeDB.GetCodeInfo(1009, RequestSaoDang.sweepGem), TestGame.Tip);
			TestGame.Confirm();
			Assert.True(TestGame.Pump(() => results.activeSelf), "no sweep result; tip: " + TestGame.Tip);

			Assert.Equal(new[] { "RequestBuySweepTime", "RequestSweepMatch" }, host.Account.Sent.Select(p => p.GetType().Name).Where(n => n.Contains("Sweep")).ToArray());
			Assert.Equal(1, host.Account.Sent.OfType<RequestSweepMatch>().Single().mapid);
			// The track's award (config mapM) and a prize a star (jiangchi), shown in the three slots.
			JObject track = BaseDB.GetDataById<JObject>(1, MapDB.data);
			Assert.Equal((string)track["money"], done.moneyLabel.text);
			Assert.Equal((string)track["exp"], done.expLabel.text);
			Assert.All(done.accsGO, item => Assert.True(item.activeSelf && item.transform.Find("item").GetComponent<UISprite>().spriteName != ""));
			int gems = done.accsGO.Where(item => item.transform.Find("item").GetComponent<UISprite>().spriteName == ServerCodeDB.GetCodeInfo(1))
				.Sum(item => int.Parse(item.transform.Find("itemnumber").GetComponent<UILabel>().text));
			Assert.Equal(15 - RequestSaoDang.sweepGem + gems, user.Gem);
			Assert.Equal(0, user.sweeptime);
			Assert.Equal(sp - int.Parse(SystemPropertyDB.getValue(16)), user.GetBasicRole.sp);
			Assert.Equal("0", panel.transform.Find("saodancishu").GetComponent<UILabel>().text);

			// Another is offered; with the gems spent, confirming it says so, and stays said.
			user.FlushGem(-user.Gem);
			sweep.requestSD();
			TestGame.Confirm();
			Assert.Equal(ServerCodeDB.GetCodeInfo(104), TestGame.Tip);
			UnityEngine.Object.Destroy(sweep);
			UnityEngine.Object.Destroy(done);
			panel.SetActive(false);
		}
	}

	[Fact]
	public void TheRestOfTheStarsCanTurnTheLastCard()
	{
		// When time runs out, each star left turns one of the cards left at random, the last one
		// too: over 64 draws of one star between two cards, each is drawn.
		TestGame.LogIn("j16draw");
		// No prize is waiting to be shown on a card.
		Singleton<GameUser>.Instance.fanpaiCards.Clear();
		int last = 0;
		for (int i = 0; i < 64; i++)
		{
			GameObject go = new GameObject("j16draw");
			go.SetActive(false);
			OnFanpaiInit fanpai = go.AddComponent<OnFanpaiInit>();
			UISprite first = TestGame.Child(go, "pai1").AddComponent<UISprite>();
			UISprite second = TestGame.Child(go, "pai2").AddComponent<UISprite>();
			fanpai.cards.AddRange(new[] { first, second });
			fanpai.starNumIn = fanpai.starNum = 1;
			fanpai.RestPlay();
			Assert.Single(fanpai.cards);
			if (fanpai.cards[0] == first)
				last++;
			UnityEngine.Object.Destroy(go);
		}
		Assert.InRange(last, 1, 63);
	}
}

/// <summary>
/// The host's part of a race: a player who has finished the guide, the map screen's content, the
/// race's two levels (the game UI, "GameScene", and the track, "Main") and the car's body; the
/// bundles come from the config server (the package's assets here), the intro camera's and the car
/// sound's content from the host (Engine.prefabs). Dispose quits the race the way the game does
/// (back to the login scene) and puts back what the race changed.
/// </summary>
public class RaceHost : IDisposable
{
	public GameServer.Account Account;
	GameObject mapShown;
	string urlHead;
	float timeScale;
	Action gameScene;
	Action track;

	public RaceHost(string account, Action<GameServer.Account> setup = null)
	{
		GameUser user = TestGame.LogIn(account, a =>
		{
			Account = a;
			a.Role.sp = 50;
			a.Role.sex = 1;
			a.TaskId = 5;
			// The car's battery is charged and its parts whole.
			Acc part = a.Garage.cars.Values.First().accs.Values.First();
			part.property[(int)AccEnum.PT_DIANLIANG] = 100;
			part.property[(int)AccEnum.PT_SUNHAO] = 100;
			if (setup != null)
				setup(a);
		});
		Assert.True(TestGame.Pump(() => user.taskid == Account.TaskId), "the guide's step did not come; tip: " + TestGame.Tip);
		// A plain race, not a team's resource race (a refused start of one leaves its flag set).
		user.teamResourcesMatchType = 0;

		urlHead = Utils.UrlHead;
		timeScale = Time.timeScale;
		Engine.levels.TryGetValue("GameScene", out gameScene);
		Engine.levels.TryGetValue("Main", out track);
		Utils.UrlHead = Utils.WWWHeader;
		Engine.levels["GameScene"] = BuildGameUI;
		Engine.levels["Main"] = BuildTrack;
		// The race's bundles' main assets: the intro camera and the car's sound.
		Engine.prefabs["SceneCamera"] = () =>
		{
			GameObject go = new GameObject("SceneCamera");
			TestGame.Child(go, "Camera").AddComponent<Camera>();
			return go;
		};
		Engine.prefabs["CarSfx"] = () => new GameObject("CarSfx").AddComponent<SoundController>().gameObject;
		BuildCar(user.DisplayVehicle);
	}

	/// <summary>The map screen, as the main screen's race button opens it.</summary>
	public GameObject ShowMaps()
	{
		GameObject map = GameStart.mapPanel.gameObject;
		if (map.GetComponent<OnMapInit>() == null)
		{
			OnMapInit init = map.AddComponent<OnMapInit>();
			init.toggle_four = TestGame.Child(map, "four").AddComponent<UIToggle>();
			init.toggle_two = TestGame.Child(map, "two").AddComponent<UIToggle>();
			init.classicPrefab = MapItem(map, "classic");
			init.funPrefab = MapItem(map, "fun");
			TestGame.Child(map, "sv").AddComponent<UIPanel>();
			TestGame.Child(map, "sv/grid").AddComponent<UIBetterGrid>();
			TestGame.Child(map, "sv").AddComponent<PanelInitialize>().root = map;
		}
		GameStart.Transmit(ViewIndex.MAPVIEW);
		TestGame.Frames(2);
		mapShown = map;
		return map;
	}

	static GameObject MapItem(GameObject map, string name)
	{
		GameObject item = TestGame.Child(map, "prefabs/" + name);
		TestGame.Child(item, "map").AddComponent<mapstart>();
		TestGame.Child(item, "map").AddComponent<UITexture>();
		TestGame.Child(item, "mask/Label").AddComponent<UILabel>();
		TestGame.Child(item, "new");
		TestGame.Child(item, "paiming").AddComponent<paihang>();
		TestGame.Child(item, "Label").AddComponent<UILabel>();
		TestGame.Child(item, "time").AddComponent<UILabel>();
		TestGame.Child(item, "Progress Bar").AddComponent<UISlider>();
		TestGame.Child(item, "Star").AddComponent<UISlider>();
		TestGame.Child(item, "saodang").AddComponent<ToSaoDang>();
		return item;
	}

	/// <summary>Plays the race in until the countdown ends and the cars are off.</summary>
	public void WaitForTheStart()
	{
		Assert.True(TestGame.Pump(() => GameMatch.game_ui != null && Match != null && Match.myCarState && MyCar.GetComponent<CheckState>().spendState, 30), "the race did not start; tip: " + TestGame.Tip);
	}

	/// <summary>
	/// The wheels' hold on the road, which the engine has no physics for: the test takes it over
	/// and keeps the car on the straight.
	/// </summary>
	public DirectFixed HoldOnTheRoad()
	{
		DirectFixed wheels = MyCar.GetComponent<DirectFixed>();
		Assert.True(TestGame.Pump(() => wheels.roadInfo != null), "the wheels did not start");
		wheels.enabled = false;
		wheels.curRoad = GameObject.Find("3DRoot/Race/Road/r1_0").transform;
		return wheels;
	}

	/// <summary>
	/// Drives the held car along the straight for the given frames at 5 m/s: the race's checks run
	/// each frame (off the road, overturned, wrong way, power and wear) as the wheels run them.
	/// </summary>
	public void Drive(DirectFixed wheels, int frames)
	{
		CheckState checks = wheels.GetComponent<CheckState>();
		for (int i = 0; i < frames && checks != null; i++)
		{
			wheels.rigidbody.velocity = wheels.transform.forward * 5;
			checks.Check();
			TestGame.Frames(1);
		}
	}

	/// <summary>The held car comes onto lane 1's piece at the given speed (m/s).</summary>
	public void Enter(DirectFixed wheels, int piece, int speed)
	{
		wheels.rigidbody.velocity = wheels.transform.forward * speed;
		TestGame.Frames(1);
		wheels.curRoad = GameObject.Find("3DRoot/Race/Road/r1_" + piece).transform;
		wheels.rigidbody.velocity = wheels.transform.forward * speed;
		TestGame.Frames(1);
	}

	/// <summary>The car crosses the start line once more than the track has laps.</summary>
	public void CrossTheLastLine(DirectFixed wheels)
	{
		wheels.completedRoad = GameObject.Find("3DRoot").GetComponent<RoadInfo>().RoadCount;
		wheels.CheckCompleted(1);
	}

	public GameResult WaitForTheResult()
	{
		GameResult result = GameMatch.game_ui.transform.Find("GameResult").GetComponent<GameResult>();
		Assert.True(TestGame.Pump(() => result.gameObject.activeSelf, 30), "no result; tip: " + TestGame.Tip);
		return result;
	}

	public GameMatch Match
	{
		get { return GameMatch.game_ui == null ? null : GameMatch.game_ui.transform.Find("GamePanel").GetComponent<GameMatch>(); }
	}

	public RaceCar MyCar
	{
		get { return Match.GetMyCar().GetComponent<RaceCar>(); }
	}

	public Transform Panel(string path)
	{
		return GameMatch.game_ui.transform.Find("GamePanel/" + path);
	}

	/// <summary>The game UI level: the race's panels, as GameMatch and its buttons find them.</summary>
	static void BuildGameUI()
	{
		GameObject ui = new GameObject("Game_UI");
		TestGame.Child(ui, "Main_Camera").AddComponent<Camera>();
		TestGame.Child(ui, "Main_Camera").AddComponent<AudioListener>();
		foreach (string name in new[] { "Waiting", "MapLoading", "bossloading", "NewBee" })
			TestGame.Child(ui, name).SetActive(false);
		GameObject panel = TestGame.Child(ui, "GamePanel");
		foreach (string name in new[] { "time/Minutes", "time/Seconds", "time/Milliseconds", "speed/speed", "ele/Label", "dura/Label", "score", "names/me", "names/other/name", "names/other1/name", "names/other2/name" })
			TestGame.Child(panel, name).AddComponent<UILabel>();
		foreach (string name in new[] { "names/other", "names/other1", "names/other2" })
			TestGame.Child(panel, name).AddComponent<UIWidget>();
		foreach (string name in new[] { "progress/me", "progress/other", "progress/other1", "progress/other2", "speed", "ele", "dura" })
			TestGame.Child(panel, name).AddComponent<UISlider>();
		foreach (string name in new[] { "pause", "camera", "skill" })
		{
			TestGame.Child(panel, name).AddComponent<BoxCollider>();
			TestGame.Child(panel, name).AddComponent<UIButton>();
		}
		TestGame.Child(panel, "skill/icon").AddComponent<UISprite>();
		TestGame.Child(panel, "skill/cd").AddComponent<UISprite>();
		GameObject go = TestGame.Child(panel, "countdown/go");
		go.AddComponent<TweenScale>();
		go.AddComponent<TweenAlpha>();
		go.AddComponent<TweenPosition>();
		go.AddComponent<TweenRotation>();
		TestGame.Child(panel, "djs").AddComponent<AudioSource>();

		GameMatch m = panel.AddComponent<GameMatch>();
		Transform p = panel.transform;
		m.timeInfo = p.Find("time");
		m.myProgress = p.Find("progress/me").GetComponent<UISlider>();
		m.otherProgress = p.Find("progress/other").GetComponent<UISlider>();
		m.otherProgress1 = p.Find("progress/other1").GetComponent<UISlider>();
		m.otherProgress2 = p.Find("progress/other2").GetComponent<UISlider>();
		m.countDown = p.Find("countdown");
		m.speedPanel = p.Find("speed");
		m.pingHengYi = TestGame.Child(panel, "pinghengyi").transform;
		m.jsCombo = TestGame.Child(panel, "jsCombo").transform;
		m.wmgwCombo = TestGame.Child(panel, "wmgwCombo").transform;
		m.eleProgress = p.Find("ele").GetComponent<UISlider>();
		m.duraProgress = p.Find("dura").GetComponent<UISlider>();
		m.scoreLab = p.Find("score").GetComponent<UILabel>();
		m.cameraChange = p.Find("camera").gameObject.AddComponent<CameraChange>();
		m.cameraChange.gameMatch = m;
		m.skillHolder = p.Find("skill");
		m.cdMask = p.Find("skill/cd").GetComponent<UISprite>();
		m.rightTouch = TestGame.Child(panel, "right").transform;
		m.quitUI = TestGame.Child(panel, "quit").transform;
		m.myName = p.Find("names/me").GetComponent<UILabel>();
		m.otherName = p.Find("names/other/name").GetComponent<UILabel>();
		m.otherName1 = p.Find("names/other1/name").GetComponent<UILabel>();
		m.otherName2 = p.Find("names/other2/name").GetComponent<UILabel>();
		m.pause = p.Find("pause");
		m.djsSource = p.Find("djs").GetComponent<AudioSource>();

		// The pause menu and the notes that end a race.
		GameObject menu = TestGame.Child(panel, "pausepanel");
		PausePanel pp = menu.AddComponent<PausePanel>();
		pp.gameMatch = m;
		m.pausePanel = menu.transform;
		p.Find("pause").gameObject.AddComponent<Pause>().pausePanel = pp;
		TestGame.Child(menu, "continue").AddComponent<Continue>().pausePanel = pp;
		QuitGame quit = TestGame.Child(menu, "quit").AddComponent<QuitGame>();
		quit.pausePanel = pp;
		quit.gameMatch = m;
		menu.SetActive(false);
		TestGame.Child(ui, "Tips/ok").AddComponent<TipsOk>().gameMatch = m;
		TestGame.Child(ui, "AlertTips/ok").AddComponent<AlertTipsOk>().gameMatch = m;
		TestGame.Child(ui, "NotFinish/ok").AddComponent<NoFinish_Ok>().gameMatch = m;
		foreach (string name in new[] { "Tips", "AlertTips", "NotFinish" })
			TestGame.Child(ui, name).SetActive(false);

		BuildResult(ui, m);
		BuildCards(ui, m);
	}

	/// <summary>The result screen: places and times, score, gold, stars, the car's exp, rank points, record badges.</summary>
	static void BuildResult(GameObject ui, GameMatch m)
	{
		GameObject go = TestGame.Child(ui, "GameResult");
		Func<string, UILabel> label = path => TestGame.Child(go, path).AddComponent<UILabel>();
		GameResult r = go.AddComponent<GameResult>();
		r.mapNameLab = label("map");
		r.firstName = label("first/name");
		r.firstTime = label("first/time");
		r.secondName = label("second/name");
		r.secondTime = label("second/time");
		TestGame.Child(go, "4che").AddComponent<UIPanel>();
		r.firstNameIn4 = label("4che/1/name");
		r.firstTimeIn4 = label("4che/1/time");
		r.secondNameIn4 = label("4che/2/name");
		r.secondTimeIn4 = label("4che/2/time");
		r.thirdNameIn4 = label("4che/3/name");
		r.thirdTimeIn4 = label("4che/3/time");
		r.forthNameIn4 = label("4che/4/name");
		r.forthTimeIn4 = label("4che/4/time");
		r.scoreLab = label("score");
		r.wmgw = label("wmgw");
		r.js = label("js");
		r.goldLab = label("gold");
		TestGame.Child(go, "center/pingjia").AddComponent<UISprite>();
		r.star1 = TestGame.Child(go, "center/pingjia/star1").AddComponent<UISprite>();
		r.star2 = TestGame.Child(go, "center/pingjia/star2").AddComponent<UISprite>();
		r.star3 = TestGame.Child(go, "center/pingjia/star3").AddComponent<UISprite>();
		label("jinbi");
		r.hgdPB = TestGame.Child(go, "hgd").AddComponent<UISlider>();
		r.cheexp = TestGame.Child(go, "cheexp").AddComponent<UISlider>();
		label("cheexp/exp");
		label("cheexp/lv");
		r.tip = TestGame.Child(go, "tip").transform;
		label("tip/jinjifen");
		r.record1 = label("records/win");
		r.record2 = label("records/lose");
		r.record_one = label("records/1");
		r.record_two = label("records/2");
		r.record_three = label("records/3");
		r.record_four = label("records/4");
		TestGame.Child(go, "team").AddComponent<UIWidget>();
		TestGame.Child(go, "lianshengsan").AddComponent<UIPanel>();
		r.TeamResouces = label("team/resources");
		r.TeamTP = label("team/tp");
		TestGame.Child(go, "ok").AddComponent<GameResult_Ok>().gameMatch = m;
		go.SetActive(false);
	}

	/// <summary>The card flip: twelve cards, each turning over by its tween (group 890), the stars, the clock.</summary>
	static void BuildCards(GameObject ui, GameMatch m)
	{
		GameObject go = TestGame.Child(ui, "fanpaipanel");
		go.AddComponent<UIPanel>();
		TestGame.Child(go, "starNum").AddComponent<UIProgressBar>();
		TestGame.Child(go, "time").AddComponent<UILabel>();
		TestGame.Child(go, "again");
		go.SetActive(false);
		OnFanpaiInit fanpai = go.AddComponent<OnFanpaiInit>();
		for (int i = 1; i <= 12; i++)
		{
			GameObject card = TestGame.Child(go, "pai" + i);
			card.AddComponent<UISprite>();
			card.AddComponent<UIPlayTween>().tweenGroup = 890;
			card.AddComponent<FanpaiClickEvent>().fanpai = fanpai;
			TestGame.Child(card, "0/lvsebiaoqian").AddComponent<UISprite>();
			TestGame.Child(card, "0/item").AddComponent<UISprite>();
			foreach (string name in new[] { "suipian", "itemname", "itemnumber" })
				TestGame.Child(card, name).AddComponent<UILabel>();
		}
		Fanpai_OK ok = TestGame.Child(go, "ok").AddComponent<Fanpai_OK>();
		ok.gameMatch = m;
		ok.fanpai = fanpai;
	}

	/// <summary>
	/// The track level: lane 1 is five pieces, each 10 long, end to end along z from the origin,
	/// each one's start (red edge) at the end (blue edge) of the one before. Pieces 1 and 3 are
	/// curves, piece 2 is a device's target. The level holds them out of their numbers' order.
	/// </summary>
	static void BuildTrack()
	{
		GameObject root = new GameObject("3DRoot");
		foreach (int i in new[] { 0, 3, 1, 2, 4 })
		{
			GameObject piece = TestGame.Child(root, "Race/Road/r1_" + i);
			piece.transform.position = new Vector3(0, 0, 10 * i);
			Mesh mesh = new Mesh();
			mesh.vertices = new[] { new Vector3(-1, 0, 10), new Vector3(1, 0, 10), new Vector3(-1, 0, 0), new Vector3(1, 0, 0) };
			mesh.triangles = new[] { 0, 2, 1, 1, 2, 3 };
			mesh.colors = new[] { Color.blue, Color.blue, Color.red, Color.red };
			piece.AddComponent<MeshFilter>().mesh = mesh;
			piece.AddComponent<RoadProperty>().type = i % 2 == 1 ? RoadType.Curve : RoadType.Liner;
			if (i == 2)
				piece.AddComponent<DeviceTarget>();
		}
	}

	/// <summary>
	/// The racing car's body (the chassis the game loaded, blank as its art is not here; else a child
	/// of the player's car).
	/// </summary>
	public static void BuildCar(VehicleModel car)
	{
		Transform holder = car.m_holder.transform;
		Body(holder.childCount > 0 ? holder.GetChild(0).gameObject : TestGame.Child(car.m_holder, "body"));
	}

	/// <summary>A car's body (the player's, or a chassis's model): its rigidbody, wheels, pulleys, the effects' holders.</summary>
	public static GameObject Body(GameObject body)
	{
		body.AddComponent<Rigidbody>();
		foreach (string w in new[] { "FL", "FR", "BL", "BR" })
		{
			TestGame.Child(body, "Wheel" + w + "/Wheel/CarWheel").AddComponent<MeshRenderer>();
			TestGame.Child(body, "Pulley" + w + "/Wheel/PulleyWheel");
			TestGame.Child(body, "Pulley" + w + "/WC").AddComponent<WheelCollider>();
		}
		Mesh plane = new Mesh();
		plane.vertices = new[] { new Vector3(-0.5f, 0, -1), new Vector3(0.5f, 0, -1), new Vector3(-0.5f, 0, 1) };
		TestGame.Child(body, "NormalPlane").AddComponent<MeshFilter>().mesh = plane;
		TestGame.Child(body, "HitRay");
		TestGame.Child(body, "GMFX");
		TestGame.Child(body, "PlayerFX");
		return body;
	}

	/// <summary>
	/// Leaves a race still on (as the tips' OK does) or a result still shown, back to the login
	/// scene; puts back the settings and the cards' prizes.
	/// </summary>
	public void Dispose()
	{
		try
		{
			if (GameStart.instance == null && GameMatch.game_ui != null && (GameMatch.isRacing || !TestGame.Pump(() => GameStart.instance != null, 3)))
				Match.QuitMatch(false);
			TestGame.Pump(() => GameStart.instance != null && !GameMatch.isRacing, 30);
			// The map screen, if it is still the one shown (no race reloaded the scene), loses its content.
			if (mapShown != null)
			{
				UnityEngine.Object.Destroy(mapShown.GetComponent<OnMapInit>());
				foreach (string name in new[] { "four", "two", "prefabs", "sv" })
					UnityEngine.Object.Destroy(mapShown.transform.Find(name).gameObject);
				mapShown.SetActive(false);
				TestGame.Frames(1);
			}
		}
		finally
		{
			// The prizes still to show on cards, which the cards' OK clears as it leaves.
			Singleton<GameUser>.Instance.fanpaiCards.Clear();
			Utils.UrlHead = urlHead;
			Time.timeScale = timeScale;
			Restore("GameScene", gameScene);
			Restore("Main", track);
		}
	}

	static void Restore(string level, Action content)
	{
		if (content == null)
			Engine.levels.Remove(level);
		else
			Engine.levels[level] = content;
	}
}
