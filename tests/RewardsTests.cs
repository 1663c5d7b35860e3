using System;
using System.Collections.Generic;
using GameServerStandIn;
using gnet;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The rewards around the hub: mail and its awards, the monthly sign-in, daily tasks
/// and activity points, meals for energy, achievements, the new player's guide, and the web pay,
/// links and share. Each runs from the handler the UI kit calls, through the game's network stack
/// to the game server stand-in and back to what the game stores and shows.
/// </summary>
public class RewardsTests : IDisposable
{
	public void Dispose()
	{
		CleanUp();
	}

	[Fact]
	public void MailIsListedAndReadingItTakesItsAward()
	{
		TestGame.Start();
		GameObject row = Template("mailitem", "fajianren", "zhuti", "time");
		Add<UISprite>(row, "lvsebiaoqian", "itemimg");
		row.AddComponent<mailItemClickEvent>();
		GameObject grid = Add<UIGrid>(GameStart.mailPanel.gameObject, "mailbox/mailsv/mailgrid").gameObject;
		Add<mailgridview>(grid, "").prefeb = row;
		UILabel badge = Add<UILabel>(GameStart.menuPanel.gameObject, "Sprite/youjian/tips/Label");
		MenuButton();
		GameServer.Account account = null;
		GameUser user = LogIn("j48mail", a =>
		{
			account = a;
			a.Role.money = 100;
			a.Garage.accslot[0] = 0;
		});
		// Mails come after the login; the menu's mail button asks for the list.
		account.Mails.Add(new MH { id = 7, sendername = "GM", title = "Welcome", mailtype = 0, content = "1:500", time = 86400 });
		account.Mails.Add(new MH { id = 8, sendername = "GM", title = "A part", mailtype = 0, content = "2:106", time = 86400 });
		Add<menuInit>(GameStart.menuPanel.gameObject, "").OnClickMail();
		Assert.True(TestGame.Pump(() => grid.transform.childCount == 2 && badge.text == "2"), "no mail listed");
		Transform welcome = grid.transform.GetChild(0);
		Transform part = grid.transform.GetChild(1);
		if (welcome.Find("zhuti").GetComponent<UILabel>().text != "Welcome")
			(welcome, part) = (part, welcome);
		Assert.Equal("A part", part.Find("zhuti").GetComponent<UILabel>().text);
		Assert.Equal(1, topbarpanel.mailState);

		// The bag is full: the part's mail is refused and kept.
		part.GetComponent<mailItemClickEvent>().OnClick();
		Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(13009)), "tip: " + TestGame.Tip);
		Assert.Equal(2, grid.transform.childCount);
		Assert.Contains(account.Mails, m => m.id == 8);
		MainStart.tipPanel.gameObject.SetActive(false);

		welcome.GetComponent<mailItemClickEvent>().OnClick();
		Assert.True(TestGame.Pump(() => user.m_br.money == 600), "the mail's gold was not given; tip: " + TestGame.Tip);
		Assert.Equal(1, grid.transform.childCount);
		Assert.Equal("1", badge.text);
		Assert.Equal(1, topbarpanel.mailState);
		GameStart.Transmit(ViewIndex.MAINVIEW);
	}

	[Fact]
	public void SigningInGivesTheDaysAward()
	{
		TestGame.Start();
		QianDaoPanel panel = SignInPanel();
		GameUser user = LogIn("j49sign", a =>
		{
			a.Role.gem = 9;
			a.SignedDays = 2;
			a.MakeUpDays = 2;
			for (int day = 1; day <= 5; day++)
				a.MonthAwards.Add(day == 3 ? new SignInAwards { day = day, flag = 7, id = 8 } : new SignInAwards { day = day, flag = 1, id = 100 * day });
		});

		Root("qiandao").AddComponent<QDClick>().SendMessage("OnClick");
		Transform list = panel.grid.transform.Find("list");
		Transform today = list.Find("3day");
		Assert.True(TestGame.Pump(() => GameStart.qiandaoPanel.gameObject.activeSelf && today.GetComponent<Collider>().enabled), "the sign-in is not shown");
		Assert.True(list.Find("2day/Checkmark").gameObject.activeSelf);
		Assert.False(list.Find("6day").gameObject.activeSelf);
		Assert.Equal("X8", today.Find("item/itemshuliang").GetComponent<UILabel>().text);

		today.SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => user.Gem == 17), "the day's gems were not given; tip: " + TestGame.Tip);
		Assert.True(today.Find("Checkmark").gameObject.activeSelf);
		Assert.False(today.GetComponent<Collider>().enabled);

		// Then a day made up, for 10 of those gems; the next costs 15, more than the 7 left: refused.
		Transform makeUp = list.Find("4day");
		Assert.True(makeUp.Find("item/buqian").gameObject.activeSelf);
		makeUp.SendMessage("OnClick");
		Confirm();
		Assert.True(TestGame.Pump(() => user.m_br.money == 400), "the day was not made up; tip: " + TestGame.Tip);
		Assert.Equal(7, user.Gem);
		list.Find("5day").SendMessage("OnClick");
		Confirm();
		Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(104)), "tip: " + TestGame.Tip);
		Assert.Equal(7, user.Gem);
		Assert.Equal(400, user.m_br.money);
		GameStart.qiandaoPanel.gameObject.SetActive(false);
	}

	[Fact]
	public void AFinishedDailyTaskMarksTheMenuUntilItsAwardIsClaimed()
	{
		TestGame.Start();
		DailyHyd before = DailyHyd.gi;
		GameObject hyd = Add<DailyHyd>(GameStart.menuPanel.gameObject, "Sprite/huoyuedu").gameObject;
		GameObject tips = TestGame.Child(hyd, "tips");
		DailyHYDView view = DailyPanel();
		GameUser user = LogIn("j50daily", a =>
		{
			a.Role.money = 1000;
			a.Quests = new QuestsBean();
			a.Quests.daily.status[(int)ST_type.ST_DAILY_9] = new DailyInfo("", "Spend 100 gold", 0, 100, 10);
			a.LevelAwards[1] = new List<TelsavanHuaiDeLWYAward> { new TelsavanHuaiDeLWYAward { award_type = 1, num = 200 }, new TelsavanHuaiDeLWYAward { award_type = 7, num = 5 } };
		});
		Assert.True(TestGame.Pump(() => user.GetDaily().status.Count == 1 && DailyHyd.gi != null), "no daily tasks");
		hyd.SendMessage("OnClick");
		Assert.Equal("0/100", view.transform.Find("renwulist/sv/Grid").GetChild(0).Find("jindu").GetComponent<UILabel>().text);

		// Any purchase spends gold through FlushMoney: the task finishes and the server confirms it.
		user.FlushMoney(-100);
		Assert.True(TestGame.Pump(() => view.hydLab.text == "10"), "the task did not finish");
		Assert.Equal(1, topbarpanel.HYDState);
		Assert.True(tips.activeSelf);
		Assert.True(view.btns[0].GetComponent<UIButton>().isEnabled);

		// The first level's award: 200 gold and 5 gems.
		int gem = user.Gem;
		view.btns[0].SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => topbarpanel.HYDState == 0), "the award was not claimed");
		Assert.Equal(1100, user.Money);
		Assert.Equal(gem + 5, user.Gem);
		Assert.False(tips.activeSelf);
		Assert.True(view.btns[0].transform.Find("yilingqu").gameObject.activeSelf);
		GameStart.dailyHYDPanel.gameObject.SetActive(false);
		DailyHyd.gi = before;
	}

	[Fact]
	public void AMealGivesEnergy()
	{
		TestGame.Start();
		YongCan meals = MealPanel();
		MenuButton();
		GameUser user = LogIn("j51meal", a => a.Role.sp = 10);

		Add<menuInit>(GameStart.menuPanel.gameObject, "").OnClickHuodong();
		Assert.Equal("+30", meals.foodGO[0].transform.Find("sp").GetComponent<UILabel>().text);
		Assert.Equal(EatDB.canEat() ? SystemPropertyDB.getValue(4) : SystemPropertyDB.getValue(5), meals.npcsay.text);

		meals.foodGO[0].GetComponent<RequestEat>().OnClick();
		Assert.True(TestGame.Pump(() => user.m_br.sp == 40), "no energy; tip: " + TestGame.Tip);
		Assert.Equal(ServerCodeDB.GetCodeInfo(117), TestGame.Tip);
		MainStart.tipPanel.gameObject.SetActive(false);
		GameStart.huoDongPanel.gameObject.SetActive(false);
	}

	[Fact]
	public void AchievementsShowProgressAndTheirAwards()
	{
		TestGame.Start();
		GameObject row = Template("aaitem", "Label", "chenghao/info", "chenghao/p/tishi", "chenghao/p/num",
			"jiangli/suipian", "jiangli/name", "jiangli/number");
		Add<UISprite>(row, "chenghao/bg", "jiangli/itemimg", "jiangli/lvda");
		AwardArchivementiGrid grid = Add<AwardArchivementiGrid>(GameStart.chengjiuPanel.gameObject, "center/aagrid");
		grid.AAItemPrefab = row;
		MenuButton();
		LogIn("j52trophy", a => a.Achievements["1"] = 1);
		Assert.True(TestGame.Pump(() => AwardArchivementDB.GetAaDataMap().ContainsKey(1) && AwardArchivementDB.GetAaDataMap()[1] == 1), "no achievement progress");

		Add<menuInit>(GameStart.menuPanel.gameObject, "").OnClickArchive();
		// Unfinished first, by id: 2, 3, then the finished 1. The two with no progress are not in
		// the server's report, and count as 0.
		Assert.Equal(3, grid.transform.childCount);
		Assert.Equal("0/10", Row(grid, "0", "chenghao/p/num"));
		Assert.Equal("1/1", Row(grid, "2", "chenghao/p/num"));
		// Achievement 3 gives two of piece 302, of the part blueprint 402.
		Assert.Equal("齿轮碎片", Row(grid, "1", "jiangli/suipian"));
		Assert.Equal("齿轮图纸 x2", Row(grid, "1", "jiangli/number"));
		GameStart.chengjiuPanel.gameObject.SetActive(false);
	}

	[Fact]
	public void TheNewPlayersGuideStepsThroughItsBubbles()
	{
		TestGame.Start();
		GameObject guide = GameStart.xinshouyindao.gameObject;
		foreach (string ep in new[] { "EP1", "EP3", "EP4" })
		{
			Add<UIPanel>(guide, ep).gameObject.SetActive(false);
			Add<UILabel>(guide, ep + "/txt");
			Add<UISprite>(guide, ep + "/juesetu");
		}
		xinshouyindaoPanelEvents events = Add<xinshouyindaoPanelEvents>(guide, "");
		// A new player (task 0): the login's end shows the guide.
		LogIn("j53guide");
		GameObject ep1 = guide.transform.Find("EP1").gameObject;
		Assert.True(TestGame.Pump(() => guide.activeSelf && ep1.activeSelf), "the guide is not shown");
		Assert.Equal(NewBeeDB.GetDialog(0).value, ep1.transform.Find("txt").GetComponent<UILabel>().text);

		events.OnClickEP1();
		Assert.False(ep1.activeSelf);
		Assert.True(guide.transform.Find("EP3").gameObject.activeSelf);
		guide.SendMessage("transmit");
		Assert.False(guide.transform.Find("EP3").gameObject.activeSelf);
		Assert.True(guide.transform.Find("EP4").gameObject.activeSelf);
		Assert.Equal(NewBeeDB.GetDialog(9).value, guide.transform.Find("EP4/txt").GetComponent<UILabel>().text);
		guide.SetActive(false);
	}

	[Fact]
	public void WebPayLinksAndShare()
	{
		TestGame.Start();
		UIButton share = Add<UIButton>(GameStart.huoDongPanel.gameObject, "yijianfenxiang/shareButton");
		Add<SFaceBook>(share.gameObject, "");
		GameUser user = LogIn("j54web");

		// Web pay: the player's id and the server's code (its id in the server list) come from the
		// server, then the pay page opens in the web view.
		AndroidJavaObject.StaticCalls.Clear();
		Root("pay").AddComponent<TaiPlay>().OnClick();
		Assert.True(TestGame.Pump(() => AndroidJavaObject.StaticCalls.Count > 0), "the pay page did not open");
		Assert.Equal(user.m_br.id, TaiPlay.uid);
		Assert.StartsWith("com.veltenex.openweb.UnityOpenWebActivity.StartWebView(https://pay.example/MobileRefill/DirectLogin?UserId=" + user.m_br.id + "&ServerCode=1&SecurityCode=", AndroidJavaObject.StaticCalls[0]);

		// A link button names a system property: its address opens in the browser.
		OpenURL link = Root("link").AddComponent<OpenURL>();
		link.type = OpenURL.Type.useSystemPreperty;
		link.url = "38";
		link.SendMessage("OnClick");
		Assert.Equal(SystemPropertyDB.getValue(38), Application.OpenedURLs[Application.OpenedURLs.Count - 1]);

		// Shared (the share's own start is not in the code): the server grants it, the button
		// turns off.
		MainStart.manager.SendProtocol(new RequestUserShare());
		Assert.True(TestGame.Pump(() => !share.isEnabled), "the share award was not granted");
	}

	// ---- the screens' widgets the handlers read ----

	/// <summary>A row prefab, outside the scene's screens, with labels at the given paths.</summary>
	GameObject Template(string name, params string[] labels)
	{
		GameObject go = Root(name);
		go.SetActive(false);
		Add<UILabel>(go, labels);
		return go;
	}

	static string Row(Component grid, string row, string label)
	{
		return grid.transform.Find(row + "/" + label).GetComponent<UILabel>().text;
	}

	/// <summary>The top bar's menu button, which the menu's handlers turn back on.</summary>
	void MenuButton()
	{
		Add<UIButton>(GameStart.topbar.gameObject, "bottom/menubutton");
	}

	/// <summary>The month's sign-in: 31 day cells.</summary>
	QianDaoPanel SignInPanel()
	{
		GameObject go = GameStart.qiandaoPanel.gameObject;
		Add<UIPlayTween>(go, "");
		Add<UIPanel>(go, "sv");
		QianDaoPanel panel = Add<QianDaoPanel>(go, "");
		panel.grid = Add<UIGrid>(go, "sv/grid");
		panel.title = Add<UILabel>(go, "title");
		panel.lqCount = Add<UILabel>(go, "lqCount");
		for (int i = 1; i <= 31; i++)
		{
			GameObject day = TestGame.Child(panel.grid.gameObject, "list/" + i + "day");
			Add<BoxCollider>(day, "");
			Add<UISprite>(day, "item");
			Add<UILabel>(day, "item/VIP/Label");
			Add<UILabel>(day, "item/buqian/buqianshuliang");
			Add<UISprite>(day, "item/itemicon");
			Add<UISprite>(day, "item/lvsebiaoqian");
			Add<UILabel>(day, "item/itemshuliang");
			foreach (string path in new[] { "Checkmark", "item/gem", "item/gold", "item/mark" })
				TestGame.Child(day, path);
			Add<QDItem>(day, "");
		}
		return panel;
	}

	/// <summary>The daily tasks: a row prefab, five award buttons (10 to 100 points) and their icons.</summary>
	DailyHYDView DailyPanel()
	{
		GameObject go = GameStart.dailyHYDPanel.gameObject;
		Add<UIPanel>(go, "renwulist/sv");
		Add<UIScrollView>(go, "renwulist/sv").movement = UIScrollView.Movement.Vertical;
		Add<UIGrid>(go, "renwulist/sv/Grid");
		Add<UIBetterGrid>(go, "renwulist/sv/Grid");
		DailyHYDView view = Add<DailyHYDView>(go, "");
		view.prefab = Template("renwu", "mubiao", "jiahuoyuedu", "jindu");
		Add<UISprite>(view.prefab, "bg_color");
		view.progress = Add<UISlider>(go, "progress");
		view.hydLab = Add<UILabel>(go, "hyd");
		view.btns = new List<HYD_Btn>();
		view.rewards = new List<Transform>();
		for (int lv = 1; lv <= 5; lv++)
		{
			HYD_Btn btn = Add<HYD_Btn>(go, "btns/" + lv);
			Add<UIButton>(btn.gameObject, "");
			foreach (string state in new[] { "huoyuedu", "lingqu", "yilingqu" })
				TestGame.Child(btn.gameObject, state);
			btn.view = view;
			btn.lv = lv;
			view.btns.Add(btn);
			view.rewards.Add(Add<UISprite>(go, "rewards/" + lv).transform);
		}
		return view;
	}

	/// <summary>The meals on the events screen: four dishes.</summary>
	YongCan MealPanel()
	{
		GameObject go = GameStart.huoDongPanel.gameObject;
		Add<HuoDongControl>(go, "").yongCanTips = TestGame.Child(go, "yongcantips");
		YongCan meals = Add<YongCan>(go, "yongcan");
		meals.npcsay = Add<UILabel>(meals.gameObject, "npcsay");
		meals.foodGO = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject food = TestGame.Child(meals.gameObject, "food" + i);
			Add<BoxCollider>(food, "");
			Add<UIButton>(food, "");
			Add<RequestEat>(food, "");
			TestGame.Child(food, "mark");
			TestGame.Child(food, "gem/Sprite");
			Add<UILabel>(food, "gem");
			Add<UILabel>(food, "gem/Label");
			Add<UILabel>(food, "sp");
			meals.foodGO[i] = food;
		}
		return meals;
	}
}
