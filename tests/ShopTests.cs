using System;
using System.Linq;
using System.Reflection;
using GameServerStandIn;
using gnet;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// Spending in the garage and the shop: repair, CP, bag slots, stamina and battery, the
/// store, the AP store, the part and car draws, gold for gems, buying gems (unpaid: no store on this
/// machine), VIP. Each purchase goes through the game's button to the game server stand-in, which
/// charges the role and answers; the test checks what the player then has and is shown.
/// </summary>
public class ShopTests : IDisposable
{
	public void Dispose()
	{
		CleanUp();
	}

	[Fact]
	public void RepairChargesTheLostDurability()
	{
		GameUser user = LogIn("j32repair", a => a.Role.money = 500);
		// A new car's parts hold no durability yet: 100 lost, at grade ratio 1.
		Assert.Equal(0f, user.Dura);
		Assert.Equal(100f, user.MaxDura);
		Root("xiuli").AddComponent<repair>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(1001, 100f), TestGame.Tip);
		Confirm();
		Assert.True(TestGame.Pump(() => user.Money == 400), "not charged; tip: " + TestGame.Tip);
		Assert.Equal(user.MaxDura, user.Dura);
		Assert.Equal("400", Label(GameStart.topbar, "bg/b/goldpanel/goldno"));
	}

	[Fact]
	public void BuyBatteryCapacitySlotAndStamina()
	{
		GameUser user = LogIn("j33buy", a => { a.Role.money = 1000; a.Role.gem = 50; });
		GameObject charge = Root("chongdian");
		GameObject stamina = Root("jinglizhibg");
		GameObject cp = GameStart.cpPanel.gameObject;
		GameObject bag = GameStart.beibaoPanel.gameObject;
		try
		{
			// The battery: a gold a point of power lacking.
			charge.AddComponent<chargepower>().OnClick();
			Assert.Equal(ServerCodeDB.GetCodeInfo(1000, 100f), TestGame.Tip);
			Confirm();
			Assert.True(TestGame.Pump(() => user.Money == 900), "battery not charged; tip: " + TestGame.Tip);
			Assert.Equal(user.MaxPower, user.Power);

			// A CP point for the car: the screen prices it, the reply names the chassis' new capacity.
			Add<UISlider>(cp, "cpchengzhang");
			Add<UILabel>(cp, "cpchengzhang/cplabel", "sx/jiage");
			cpbuy buyCp = Add<cpbuy>(cp, "sx/goumai");
			Add<cppanel>(cp, "");
			cp.SetActive(true);
			Assert.Equal("20", Label(cp, "sx/jiage"));
			float maxCp = user.DisplayVehicle.maxcp;
			buyCp.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.Money == 880), "CP not bought; tip: " + TestGame.Tip);
			Assert.Equal(1f, user.DisplayVehicle.m_accChasis.property[3]);
			Assert.Equal(maxCp + 1, user.DisplayVehicle.maxcp);
			Assert.Equal("40", Label(cp, "sx/jiage"));

			// A bag slot: 100 gold for the first.
			Add<UISlider>(bag, "beibaochengzhang");
			Add<UILabel>(bag, "beibaochengzhang/beibaolabel", "sx/jiage");
			Add<UISprite>(bag, "sx/coin");
			beibaobuy buySlot = Add<beibaobuy>(bag, "sx/goumai");
			Add<BeibaoPanel>(bag, "");
			bag.SetActive(true);
			int left = user.GetLeftAccSlot();
			buySlot.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.Money == 780), "slot not bought; tip: " + TestGame.Tip);
			Assert.Equal(left + 1, user.GetLeftAccSlot());
			Assert.Equal("61/" + BeibaoPanel.bagMaxCount, Label(bag, "beibaochengzhang/beibaolabel"));
			Assert.Equal("200", Label(bag, "sx/jiage"));

			// Stamina for the gems of system property 9.
			stamina.AddComponent<jinglizhibgEvents>().OnClick();
			Assert.Equal(ServerCodeDB.GetCodeInfo(1006, new object[] { 10 }), TestGame.Tip);
			Confirm();
			Assert.True(TestGame.Pump(() => user.Gem == 40), "stamina not bought; tip: " + TestGame.Tip);
			Assert.Equal(GameUser.SPLIMIT, user.GetBasicRole.sp);
		}
		finally
		{
			cp.SetActive(false);
			bag.SetActive(false);
			Remove(cp.transform.Find("cpchengzhang")?.gameObject, cp.transform.Find("sx")?.gameObject,
				bag.transform.Find("beibaochengzhang")?.gameObject, bag.transform.Find("sx")?.gameObject);
		}
	}

	[Fact]
	public void BuyGoldWithGems()
	{
		GameUser user = LogIn("j38gold", a => a.Role.gem = 30);
		GameStart.Transmit(ViewIndex.GOLDVIEW);
		GameObject gold = GameStart.goldPanel.gameObject;
		GameObject gift = GameStart.haoyouliwuPanel.gameObject;
		try
		{
			// A gem pack's button: gold at the shop's rate, 100 a gem.
			goldgem pack = Add<goldgem>(gold, "bao1");
			pack.gem = 10;
			pack.SendMessage("OnClick");
			Assert.Equal(ServerCodeDB.GetCodeInfo(1011), TestGame.Tip);
			Confirm();
			Assert.True(TestGame.Pump(() => user.Gem == 20), "not bought; tip: " + TestGame.Tip);
			Assert.Equal(1000, user.Money);

			// The gold button: its price came with the login (RequestNeedGem); the gift popup
			// shows the gold.
			Add<UILabel>(gift, "jiangli/gemandgold");
			Add<UISprite>(gift, "jiangli/lvsebiaoqian");
			TestGame.Child(gift, "jiangli/gemandgold/gold");
			TestGame.Child(gift, "jiangli/gemandgold/gem");
			Add<UILabel>(gold, "goumai/Label");
			BuyGold buy = Add<BuyGold>(gold, "goumai");
			Assert.Equal("10", Label(gold, "goumai/Label"));
			buy.OnClick();
			Assert.True(TestGame.Pump(() => user.Gem == 10), "not bought; tip: " + TestGame.Tip);
			Assert.Equal(2000, user.Money);
			Assert.True(gift.activeSelf);
			Assert.Equal("1000", Label(gift, "jiangli/gemandgold"));
		}
		finally
		{
			gift.SetActive(false);
			Remove(gold.transform.Find("bao1")?.gameObject, gold.transform.Find("goumai")?.gameObject, gift.transform.Find("jiangli")?.gameObject);
			GameStart.Transmit(ViewIndex.MAINVIEW);
		}
	}

	[Fact]
	public void VipLevelComesFromTheGemsBought()
	{
		int spLimit = GameUser.SPLIMIT, bagMax = BeibaoPanel.bagMaxCount;
		GameUser user = LogIn("j40vip", a => a.VipExp = 150);
		GameStart.Transmit(ViewIndex.MAINVIEW);
		GameObject main = GameStart.mainPanel.gameObject;
		Transform left = main.transform.Find("left");
		GameObject pageWidgets = TestGame.Child(GameStart.VIPPanel.gameObject, "j40");
		Add<UILabel>(main, "left/vip/VIP");
		Add<UILabel>(GameStart.chongzhiPanel.gameObject, "title/VIP");
		GameObject titleView = TestGame.Child(GameStart.chongzhiPanel.gameObject, "title");
		VIPView title = Vip(titleView, titleView);
		GameStart.VIPPanel.gameObject.SetActive(false);
		VIPView page = Vip(GameStart.VIPPanel.gameObject, pageWidgets);
		try
		{
			// The main screen's VIP button asks for the level when it starts.
			ToVIPPanel button = Add<ToVIPPanel>(main, "left/vip");
			Assert.True(TestGame.Pump(() => Label(main, "left/vip/VIP") == "1"), "no VIP level; tip: " + TestGame.Tip);
			Assert.Equal(150, user.vipExp);
			// VIP 1's stamina cap, and the gems still wanting for VIP 2 (500).
			Assert.Equal(120, GameUser.SPLIMIT);
			Assert.Equal("350", title.upNextLevelGem.text);

			button.SendMessage("OnClick");
			Assert.True(GameStart.VIPPanel.gameObject.activeSelf);
			Assert.Equal("1", page.vipLevel.text);
			Assert.Equal("VIP1", page.vipNote.text);
		}
		finally
		{
			GameStart.VIPPanel.gameObject.SetActive(false);
			Remove(left == null ? main.transform.Find("left").gameObject : left.Find("vip").gameObject, titleView, pageWidgets);
			GameUser.SPLIMIT = spLimit;
			BeibaoPanel.bagMaxCount = bagMax;
		}
	}

	[Fact]
	public void StoreSellsPartsByTheCount()
	{
		GameUser user = LogIn("j34store", a => a.Role.money = 1500);
		GameStart.Transmit(ViewIndex.STOREVIEW);
		GameObject shop = GameStart.shangchengPanel.gameObject;
		GameObject detail = GameStart.scdetailPanel.gameObject;
		// The grid's page prefab: nine places.
		GameObject page = Root("page");
		for (int i = 0; i < 9; i++)
		{
			GameObject place = TestGame.Child(page, i.ToString());
			place.AddComponent<storeitemclick>();
			Add<UISprite>(place, "bg");
			Add<UISprite>(place, "gold");
			Add<UILabel>(place, "jiage", "leibie", "item");
		}
		GameObject center = TestGame.Child(shop, "centerpeijian");
		Add<UILabel>(center, "yeshu");
		Add<UIScrollView>(center, "sv");
		Add<storegrid>(center, "sv/grid").pagePrefab = page;
		GameObject item = TestGame.Child(detail, "ietm");
		Add<UILabel>(item, "itemname", "guowan", "jiasu", "jisu", "papo", "zhixian", "zhongliang", "jiedian", "naimo", "leibie", "cp", "kaifazhi", "goumai/jiage");
		Add<UISprite>(item, "itembg/itemimg");
		Add<UISprite>(item, "goumai/gold");
		Add<UISprite>(item, "goumai/gem");
		Add<UILabel>(item, "shuliang").text = "1";
		storeitembuy buy = Add<storeitembuy>(item, "goumai");
		try
		{
			center.AddComponent<storepanel>();
			TestGame.Frames(1);
			Assert.Equal("1/1", Label(center, "yeshu"));
			// The first place sells the config's first store item (106, 500 gold).
			Transform first = center.transform.Find("sv/grid/0/0");
			Assert.Equal("500", Label(first, "jiage"));
			first.SendMessage("OnClick");
			Assert.True(detail.activeSelf);
			Assert.Equal(CarPartDB.GetPart(106).name + "-106", Label(item, "itemname"));
			// Three, then one less.
			Add<add>(item, "jia").SendMessage("OnClick");
			Add<add>(item, "jia").SendMessage("OnClick");
			Add<jian>(item, "jian").SendMessage("OnClick");
			Assert.Equal("2", Label(item, "shuliang"));
			int parts = user.m_vehicles.accs.Count;
			buy.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.Money == 500), "not bought; tip: " + TestGame.Tip);
			Assert.Equal(parts + 2, user.m_vehicles.accs.Count);
			Assert.Equal(ServerCodeDB.GetCodeInfo(111), TestGame.Tip);
			Assert.Equal("1", Label(item, "shuliang"));
		}
		finally
		{
			detail.SetActive(false);
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(center, item);
		}
	}

	[Fact]
	public void ApStoreSellsACarForAp()
	{
		GameUser user = LogIn("j35ap", a => a.Ap = 300);
		// The AP came with the login (RequestApStore).
		Assert.True(TestGame.Pump(() => user.getAp() == 300));
		GameStart.Transmit(ViewIndex.STOREVIEW);
		GameObject shop = GameStart.shangchengPanel.gameObject;
		GameObject[] tabs = { TestGame.Child(shop, "center4wd"), TestGame.Child(shop, "centerpeijian"), TestGame.Child(shop, "niudanpanel") };
		GameObject ap = TestGame.Child(shop, "apshangdian");
		ap.SetActive(false);
		Add<UILabel>(ap, "yeshu");
		Add<UIScrollView>(ap, "sv");
		// The grid's page prefabs (ApStoreGrid.setView): a car page (type 11) of two car places,
		// and a type-13 page of a car place then three part places.
		ApStoreGrid grid = Add<ApStoreGrid>(ap, "sv/grid");
		grid.carPrefab = ApPage("apcars", 2, 2);
		grid.carAndPartPrefab = ApPage("apcarandparts", 1, 4);
		ap.AddComponent<ApStoreControl>();
		try
		{
			// The AP tab: the store builds its pages (config apStore: the type-13 page led by car 1
			// for 100 AP, then the type-11 cars).
			Add<apclick>(shop, "apbutton").SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => Label(ap, "yeshu") == "1/2"), "no pages; tip: " + TestGame.Tip);
			Assert.False(tabs[0].activeSelf);
			Transform car = grid.transform.Find("0/0");
			Assert.Equal(StoreVehicleDB.GetVehicle(1).name, Label(car, "cheming"));
			Assert.Equal("100", Label(car, "goumai/jiage"));
			Assert.Equal(CarPartDB.GetPart(103).name, Label(grid, "0/1/item"));
			Assert.Equal("200", Label(grid, "1/1/goumai/jiage"));
			// A car's place buys at once.
			int cars = user.m_vehicles.cars.Count;
			car.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.m_vehicles.cars.Count == cars + 1), "not bought; tip: " + TestGame.Tip);
			Assert.Equal(200, user.getAp());
			// The purchase's message: bought.
			Assert.Equal(ServerCodeDB.GetCodeInfo(111), TestGame.Tip);
		}
		finally
		{
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(ap, shop.transform.Find("apbutton").gameObject, tabs[0], tabs[1], tabs[2]);
		}
	}

	[Fact]
	public void CarDrawGivesTheCar()
	{
		GameUser user = LogIn("j37car");
		GameStart.Transmit(ViewIndex.STOREVIEW);
		GameObject eggs = TestGame.Child(GameStart.shangchengPanel.gameObject, "niudanpanel");
		GameObject page = TestGame.Child(eggs, "niudanfenyePanel/center_car");
		GameObject won = TestGame.Child(eggs, "cheNiuDan/jieguo");
		Add<UILabel>(won, "cheitem/shuxing/jiasu", "cheitem/shuxing/jisu", "cheitem/shuxing/guowan", "cheitem/shuxing/jiedian", "cheitem/shuxing/naimo", "cheitem/shuxing/papo", "cheitem/shuxing/zhixian", "cheitem/shuxing/zhongliang", "cheitem/cheming");
		Add<UISprite>(won, "cheitem/cheimg");
		won.SetActive(false);
		Add<EggCarSuccess>(eggs, "cheNiuDan").CarEggTweenTr = won.transform;
		try
		{
			int cars = user.m_vehicles.cars.Count;
			Add<CarEggclick>(page, "choujiang").SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.m_vehicles.cars.Count == cars + 1), "no car; tip: " + TestGame.Tip);
			int car = user.m_vehicles.cars[user.m_vehicles.maxid].id;
			Assert.True(won.activeSelf);
			Assert.False(page.activeSelf);
			Assert.Equal(StoreVehicleDB.GetVehicle(car).name, Label(won, "cheitem/cheming"));
		}
		finally
		{
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(eggs);
		}
	}

	[Fact]
	public void PartDrawThenTheFreeDraw()
	{
		GameUser user = LogIn("j36egg", a => a.Role.money = 5000);
		bool eggMenu = Utils.eggMenu;
		niudanpanelInit screen = EggScreen();
		GameObject eggs = screen.gameObject;
		try
		{
			// Opening the screen asks for the draws' prices (server: config "eggs").
			eggs.SetActive(true);
			Assert.True(TestGame.Pump(() => screen.price_acc_power.text == "2000"), "no prices; tip: " + TestGame.Tip);
			screen.OnClickPart();
			PartEggClick power = eggs.transform.Find("buttons/price_acc_power").GetComponent<PartEggClick>();
			power.egg_type = (int)EggType.EGG_ACC_POWER;
			int parts = user.m_vehicles.accs.Count;
			power.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.Money == 3000), "no draw; tip: " + TestGame.Tip);
			Assert.Equal(parts + 1, user.m_vehicles.accs.Count);
			Acc won = user.m_vehicles.accs[user.m_vehicles.maxid];
			Assert.Equal(CarPartDB.GetPart(won.id).name, Label(eggs, "gaoji/right/itemname"));

			// The free draw (type 4) costs nothing, and its timer starts again: the next is a day off.
			dijiniudanclick free = screen.free_allegg.gameObject.AddComponent<dijiniudanclick>();
			free.eggtype = 4;
			free.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => user.m_vehicles.accs.Count == parts + 2), "no free draw; tip: " + TestGame.Tip);
			Assert.Equal(3000, user.Money);
			won = user.m_vehicles.accs[user.m_vehicles.maxid];
			Assert.Equal(CarPartDB.GetPart(won.id).name, Label(eggs, "diji/right/itemname"));
			Assert.True(TestGame.Pump(() => TimeCount.egg_all_remain > 0), "the free draw's timer did not restart");
			Add<eggbgclick>(eggs, "diji/bg").SendMessage("OnClick");
			Assert.False(eggs.transform.Find("diji").gameObject.activeSelf);
			Assert.True(screen.goumai_allegg.gameObject.activeSelf);
			Assert.False(screen.free_allegg.gameObject.activeSelf);
		}
		finally
		{
			Utils.eggMenu = eggMenu;
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(eggs);
		}
	}

	[Fact]
	public void TenDrawsFillTheElevenPlaces()
	{
		GameUser user = LogIn("j36ten", a => a.Role.gem = 1000);
		niudanpanelInit screen = EggScreen();
		GameObject eggs = screen.gameObject;
		// The ten draws' result: eleven places, hidden until the draw.
		GameObject ten = TestGame.Child(eggs, "shilianchou");
		ten.AddComponent<UIPanel>();
		Add<UIButton>(ten, "queding");
		for (int i = 1; i <= 11; i++)
		{
			GameObject place = TestGame.Child(ten, "baoxian" + i);
			place.AddComponent<UIButton>();
			Add<UILabel>(place, "jiage", "jiangli/suipian", "jiangli/num");
			Add<tenfoldegginfoclick>(place, "jiangli");
			Add<UISprite>(place, "jiangli/lvsebiaoqian");
			Add<UISprite>(place, "jiangli/g");
			Add<UISprite>(place, "jiangli/item");
		}
		ten.SetActive(false);
		ten.AddComponent<tenfoldeggevent>();
		try
		{
			eggs.SetActive(true);
			Assert.True(TestGame.Pump(() => screen.price_ten.text == "900"), "no prices; tip: " + TestGame.Tip);
			int parts = user.m_vehicles.accs.Count;
			eggs.transform.Find("buttons/price_ten").SendMessage("OnClick");
			// The reply reaches SetTenEggs(ReturnTenEggs), the overload its message takes.
			Assert.True(TestGame.Pump(() => user.Gem == 100), "no draws; tip: " + TestGame.Tip);
			Assert.True(ten.activeSelf);
			Assert.Equal(parts + 11, user.m_vehicles.accs.Count);
			for (int i = 1; i <= 11; i++)
				Assert.NotNull(ten.transform.Find("baoxian" + i + "/jiangli").GetComponent<tenfoldegginfoclick>().acc);
		}
		finally
		{
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(eggs);
		}
	}

	[Fact]
	public void BuyingGemsIsAnsweredUnpaid()
	{
		GameServer.Account account = null;
		GameUser user = LogIn("j39gems", a => { a.Role.gem = 5; account = a; });
		GameObject top = GameStart.chongzhiPanel.gameObject;
		Add<chongzhipanelEvent>(top, "").grids = new UIGrid[0];
		Add<UIPanel>(top, "SelectPlay");
		SelectPlay select = Add<SelectPlay>(top, "SelectPlay");
		select.google = TestGame.Child(top, "SelectPlay/google");
		select.mycard = TestGame.Child(top, "SelectPlay/mycard");
		TestGame.Child(top, "center");
		GameObject opener = Root("chongzhi");
		try
		{
			// The top-up button opens the pay list (its Start set the store up: not supported here).
			opener.AddComponent<iapclick>();
			TestGame.Frames(2);
			opener.SendMessage("OnClick");
			Assert.Equal(ViewIndex.IAPVIEW, GameStart.curr);
			Assert.True(select.google.activeSelf);
			Assert.False(top.transform.Find("center").gameObject.activeSelf);

			// A gem pack: the store answers unpaid, and the player is told.
			Add<iapbuyclick>(select.google, "gem60").OnClick();
			Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(12017)), "tip: " + TestGame.Tip);
			Assert.Equal(5, user.Gem);

			// Restoring finds no purchase in the store and no bill on the server.
			RecoverBuy google = Add<RecoverBuy>(top, "huifu_google");
			google.SendMessage("OnClick");
			RecoverBuy mycard = Add<RecoverBuy>(top, "huifu_mycard");
			mycard.RecoverBuyType = RecoverBuy.RB_type.mycard;
			mycard.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => account.Sent.ToArray().Any(p => p is RequestGetNgBill)));
			TestGame.Frames(5);
			Assert.Equal(5, user.Gem);

			// Were a store to say paid, the game server's check of it still decides: unpaid.
			MainStart.tipPanel.gameObject.SetActive(false);
			OnePF.OpenIABEventManager.RaiseConsumePurchaseSucceeded(new OnePF.Purchase("{\"sku\": \"gem60\", \"orderId\": \"1\", \"token\": \"t\"}"));
			Assert.True(TestGame.Pump(() => account.Sent.ToArray().Any(p => p is RequestGooglePlayVerify)));
			Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(12017)), "tip: " + TestGame.Tip);
			Assert.Equal(5, user.Gem);

			// A HuaWei gem pack shows its config price; the game server makes no bill for it.
			MainStart.tipPanel.gameObject.SetActive(false);
			GameObject pack = Root("huawei");
			pack.SetActive(false);
			Add<UILabel>(pack, "Gem", "Price");
			pack.AddComponent<HuaWeiPlayItem>().ProductId = "gem_60";
			pack.SetActive(true);
			Assert.Equal("60", Label(pack, "Gem"));
			pack.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(12017)), "tip: " + TestGame.Tip);
			Assert.Equal(5, user.Gem);
		}
		finally
		{
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Remove(top.transform.Find("SelectPlay")?.gameObject, top.transform.Find("center")?.gameObject,
				top.transform.Find("huifu_google")?.gameObject, top.transform.Find("huifu_mycard")?.gameObject);
		}
	}

	// ---- helpers ----

	/// <summary>
	/// The store's draw screen (niudanpanel), not shown yet: its pages, its widgets, each price label
	/// on a button with that draw's click and coin sprite, and the two single-draw result screens.
	/// </summary>
	static niudanpanelInit EggScreen()
	{
		GameStart.Transmit(ViewIndex.STOREVIEW);
		GameObject eggs = TestGame.Child(GameStart.shangchengPanel.gameObject, "niudanpanel");
		eggs.SetActive(false);
		foreach (string page in new[] { "menu", "niudanfenyePanel/center_part", "niudanfenyePanel/newniudan", "niudanfenyePanel/center_car" })
			TestGame.Child(eggs, page);
		niudanpanelInit screen = eggs.AddComponent<niudanpanelInit>();
		foreach (FieldInfo f in typeof(niudanpanelInit).GetFields())
		{
			if (f.FieldType == typeof(eggPrice))
				continue;
			if (f.Name.StartsWith("price_") && !f.Name.EndsWith("2"))
			{
				GameObject button = TestGame.Child(eggs, "buttons/" + f.Name);
				button.AddComponent(f.Name == "price_ten" ? typeof(tenfoldeggclick) : f.Name == "price_ten_new" ? typeof(tenNewEggClick)
					: f.Name.StartsWith("price_acc") ? typeof(PartEggClick) : f.Name.StartsWith("price_v_") ? typeof(EggCar) : typeof(dijiniudanclick));
				Add<UISprite>(button, "Sprite");
				f.SetValue(screen, Add<UILabel>(button, "label"));
			}
			else
				f.SetValue(screen, TestGame.Child(eggs, "widgets/" + f.Name).AddComponent(f.FieldType));
		}
		foreach (string result in new[] { "gaoji", "diji" })
		{
			GameObject right = TestGame.Child(eggs, result + "/right");
			Add<UILabel>(right, "itemname", "guowan", "jiasu", "jisu", "papo", "zhixian", "zhongliang", "jiedian", "naimo", "leibie", "cp");
			for (int i = 1; i <= 4; i++)
				Add<UILabel>(right, "jiashuxing" + i, "jiashuxing" + i + "shuzhi");
			Add<UISprite>(right, "itembg/itemimg");
			Add<UISprite>(right, "dengjibiaoqian");
			right.transform.parent.gameObject.SetActive(false);
		}
		return screen;
	}

	/// <summary>
	/// An AP store page prefab of the given places, each with its click: the first cars places with
	/// what setView fills for a car, the rest with what it fills for a part.
	/// </summary>
	static GameObject ApPage(string name, int cars, int places)
	{
		GameObject page = Root(name);
		for (int i = 0; i < places; i++)
		{
			GameObject place = TestGame.Child(page, i.ToString());
			place.AddComponent<ApStoreItemOnClick>();
			if (i < cars)
			{
				Add<UILabel>(place, "shuxing/jiasu", "shuxing/jisu", "shuxing/guowan", "shuxing/jiedian", "shuxing/naimo",
					"shuxing/papo", "shuxing/zhixian", "shuxing/zhongliang", "cheming", "goumai/jiage");
				Add<UISprite>(place, "cheimg", "goumai/gold");
			}
			else
			{
				Add<UILabel>(place, "item", "jiage", "leibie");
				Add<UISprite>(place, "bg", "tiao");
			}
		}
		return page;
	}

	/// <summary>A VIP view on go with the widgets it fills, made under widgets.</summary>
	static VIPView Vip(GameObject go, GameObject widgets)
	{
		VIPView v = Add<VIPView>(go, "");
		v.vipLevel = Add<UILabel>(widgets, "dengji");
		v.upNextLevelGem = Add<UILabel>(widgets, "haixu");
		v.nextLevel = Add<UILabel>(widgets, "xiayiji");
		v.vipNote = Add<UILabel>(widgets, "tequan");
		v.VIPExp = Add<UIProgressBar>(widgets, "jindu");
		v.title = TestGame.Child(widgets, "putong");
		v.titleMax = TestGame.Child(widgets, "manji");
		return v;
	}

	/// <summary>Destroys what a test made (nulls skipped), by the end of the next frame.</summary>
	static void Remove(params GameObject[] made)
	{
		foreach (GameObject go in made)
			if (go != null)
				UnityEngine.Object.Destroy(go);
		TestGame.Frames(1);
	}

	/// <summary>A player logged in (TestGame.LogIn), with the batch after the login in too (its last reply closes the loading).</summary>
	static GameUser LogIn(string name, Action<GameServer.Account> setup = null)
	{
		GameUser user = TestGame.LogIn(name, setup);
		TestGame.Frames(5);
		return user;
	}
}
