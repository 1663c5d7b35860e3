using System;
using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using gnet;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>
/// The garage: viewing, switching and deleting cars, fitting and discarding parts,
/// strengthening parts with chips and clearing them, recycling, blueprints and their pieces, the
/// first-charge rewards and the racers, each through its screen's handlers against the game server
/// stand-in. Each test builds the widgets of its screen that the handlers it calls read.
/// </summary>
public class GarageTests : IDisposable
{
	/// <summary>Puts back what the screens set, then takes away what the test added.</summary>
	public void Dispose()
	{
		QiangHuaDetail.currentAccEntity = null;
		QiangHuaDetail.currentAccChip = null;
		QiangHuaDetail.currentKaifa = QiangHuaDetail.currentMaxKaifa = 0;
		GameStart.mo = GameStart.last_mo = null;
		CleanUp();
	}

	[Fact]
	public void ViewSwitchAndDeleteACar()
	{
		GameUser user = LogIn("j23cars", a => AddCar(a, 2, 101, 102, 103, 104, 105, 106));
		Assert.Equal(2, user.m_vehiclemodels.Count);
		VehicleModel first = user.DisplayVehicle;

		// On the main screen a swipe to the left shows the next car.
		rayspriteEvents ray = Add<rayspriteEvents>(GameStart.mainPanel.gameObject, "raysprite");
		ray.OnDrag(new Vector2(-60, 0));
		ray.OnPress();
		VehicleModel second = user.DisplayVehicle;
		Assert.NotSame(first, second);
		Assert.Equal("2/2", Label(GameStart.mainPanel.gameObject, "cheshu"));

		// The garage screen shows its stats: the second car has a gear on top of the motor.
		GameObject zuche = GameStart.zuchePanel.gameObject;
		Add<UIButton>(zuche, "right/huishou");
		Add<UILabel>(zuche, "right/fenleiPanel/Popup List/Label");
		Add<zuchepanelEvents>(zuche, "");
		Inactive<OnMainInit>().OnClickVehicle();
		Assert.Equal(ViewIndex.ZUCHEVIEW, GameStart.curr);
		Assert.Equal(second.m_name, Label(zuche, "left/cheming"));
		Assert.Equal(Mathf.RoundToInt((1.5f + 0.8f) * Utils.ACC_RATIO * (1 + user.m_props.acc / 100)).ToString(), Label(zuche, "left/shuxing/jiasu"));

		// Its display screen: the parts, the count and both arrows, the radar of its stats.
		GameObject display = DisplayScreen();
		// It shows the weekly rank (asked for as it opens, or earlier on the main screen).
		GameStart.Transmit(ViewIndex.DISPLAYVIEW);
		Assert.True(TestGame.Pump(() => ReturnRankResult.rr != null));
		display.SendMessage("initDisplay");
		Assert.Equal("2/2", Label(display, "zb/cheshu"));
		Assert.True(display.transform.Find("zb/youqie").gameObject.activeSelf);
		Assert.True(display.transform.Find("zb/zuoqie").gameObject.activeSelf);
		Assert.Equal(user.SpendCp + "/" + user.MaxCp, Label(display, "zb/cp/pb/cplabel"));
		RadarGraph radar = GameObject.FindGameObjectWithTag("radar2").GetComponent<RadarGraph>();
		Assert.Equal(Label(zuche, "left/shuxing/jiasu"), Mathf.RoundToInt(radar.data[0]).ToString());
		Assert.Equal(6, radar.transform.childCount);

		// Deleting it asks first, then the server's answer removes it and goes back to the main screen.
		Add<removeVehicleEvent>(display, "").OnClick();
		Confirm();
		Assert.True(TestGame.Pump(() => user.m_vehiclemodels.Count == 1), "not deleted; tip: " + TestGame.Tip);
		Assert.False(user.m_vehiclemodels.ContainsValue(second));
		Assert.Same(first, user.DisplayVehicle);
		Assert.Equal(ViewIndex.MAINVIEW, GameStart.curr);
		Assert.Equal("1/1", Label(GameStart.mainPanel.gameObject, "cheshu"));
		Assert.False(GameStart.mainPanel.transform.Find("youqie").gameObject.activeSelf);

		// The last car can't be deleted.
		display.GetComponent<removeVehicleEvent>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(107), TestGame.Tip);
	}

	[Fact]
	public void FitRemoveAndDiscardAPart()
	{
		GameServer.Account account = null;
		int spare = 0;
		GameUser user = LogIn("j24parts", a => { account = a; spare = AddPart(a, 107); });
		int car = user.DisplayVehicle.m_aid;
		GameObject zuche = GameStart.zuchePanel.gameObject;
		itemgrid grid = Add<itemgrid>(PartGrid(zuche, "right/sv/grid").gameObject, "");
		grid.pagePrefab = Page<PartItemEntityEvents>();
		grid.typeList = Add<UIPopupList>(zuche, "right/fenleiPanel/Popup List");
		Add<UILabel>(zuche, "right/fenleiPanel/Popup List/Label");
		GameObject detail = DetailWidgets();
		Inactive<OnMainInit>().OnClickVehicle();

		// The spare front armour's cell shows it beside nothing fitted of its kind; fitting it.
		Cell<PartItemEntityEvents>(grid, spare).OnClick();
		Assert.True(detail.activeSelf);
		Assert.Equal(ServerCodeDB.GetCodeInfo(2), Label(detail, "change/Label"));
		Assert.Equal("前护甲-107", Label(detail, "right/itemname"));
		detail.transform.Find("change").GetComponent<changeEvents>().OnClick();
		Assert.True(user.DisplayVehicle.m_parts.ContainsKey(spare));
		Assert.False(user.GetVehicles.accs.ContainsKey(spare));
		Assert.Equal(12, user.SpendCp);
		Assert.Equal("12/" + user.MaxCp, Label(zuche, "left/cp/cplabel"));
		Assert.True(Cell<PartItemEntityEvents>(grid, spare).transform.Find("yizhuanbei").GetComponent<UISprite>().enabled);

		// Fitted, an armour part can be taken off again.
		Cell<PartItemEntityEvents>(grid, spare).OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(3), Label(detail, "change/Label"));
		detail.transform.Find("change").GetComponent<changeEvents>().OnClick();
		Assert.False(user.DisplayVehicle.m_parts.ContainsKey(spare));
		Assert.True(user.GetVehicles.accs.ContainsKey(spare));
		Assert.Equal(10, user.SpendCp);

		// Discarding asks first.
		Cell<PartItemEntityEvents>(grid, spare).OnClick();
		detail.transform.Find("diuqi").GetComponent<diuqiEvents>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(1005, "前护甲"), TestGame.Tip);
		Confirm();
		Assert.False(user.GetVehicles.accs.ContainsKey(spare));
		Assert.Null(Cell<PartItemEntityEvents>(grid, spare));

		// Leaving the garage (here for recycling) sends the changes as one ModifyVehicle: the
		// server's garage has let the part go and the car keeps its five.
		Add<HCView>(zuche, "right/hecheng").SendMessage("OnClick");
		Assert.Equal(ViewIndex.HCVIEW, GameStart.curr);
		Assert.True(TestGame.Pump(() => !account.Garage.accs.ContainsKey(spare) && account.Garage.cars[car].accs.Count == 5));
	}

	[Fact]
	public void StrengthenAPartWithAChip()
	{
		int part = 0;
		GameUser user = LogIn("j25chips", a =>
		{
			part = AddPart(a, 106, new Dictionary<int, float> { { (int)AccEnum.PT_PREFIX, 2 } });
			a.Items.chips[201] = 2;
		});
		GameObject zuche = GameStart.zuchePanel.gameObject;
		GameObject qianghua = QiangHuaWidgets();
		Add<RemoveChipOfAcc>(GameStart.detailPanel.gameObject, "");
		ChipDetail zucheChip = ChipDetailWidgets(TestGame.Child(zuche, "right/Chipdetailpanel"));
		Add<detailpanelEvents>(zuche, "right/Chipdetailpanel/bg");
		Add<UILabel>(GameStart.scdetailPanel.gameObject, "ietm/shuliang");
		Inactive<OnMainInit>().OnClickVehicle();

		// The chip's cell in the garage (as the chip grid fills it) opens its detail; from there
		// on to strengthening with it.
		ChipItemEntityEvents chipCell = Add<ChipItemEntityEvents>(zuche, "right/sv_xinpian/grid/0/0");
		chipCell.m_ac = new AccChip(201, user.m_item.chips[201]);
		chipCell.OnClick();
		Assert.Equal("极速芯片", zucheChip.name.text);
		Assert.Equal("2", zucheChip.jishu.text);
		ToQiangHua toQiangHua = Add<ToQiangHua>(zuche, "right/Chipdetailpanel/qianghua");
		toQiangHua.mChipDetail = zucheChip;
		toQiangHua.OnClick();
		Assert.Equal(ViewIndex.QIANGHUA, GameStart.curr);
		Assert.Equal(201, QiangHuaDetail.currentAccChip.id);

		// The part that can take chips is listed; chosen, it shows what the chip adds.
		QianghuaItemGrid grid = qianghua.transform.Find("0itemright/sv/grid").GetComponent<QianghuaItemGrid>();
		Cell<QiangHuaPartItemEntityEvents>(grid, part).OnClick();
		qianghua.transform.Find("0itemright/leftinfo/xuanzhe").SendMessage("OnClick");
		Assert.Equal("0/2", Label(qianghua, "centerinfo/kaifazhi"));
		Assert.Equal("0" + QiangHuaDetail.tihuan(2), Label(qianghua, "centerinfo/jisu"));

		// The server agrees: the chip goes into the part and one development point is used.
		qianghua.transform.Find("querengaizao").GetComponent<OnClickQianghua>().OnClick();
		Assert.True(TestGame.Pump(() => user.m_item.chips[201] == 1), "tip: " + TestGame.Tip);
		Assert.Equal(2, user.GetVehicles.accs[part].property[(int)AccEnum.CHIP_JISU]);
		Assert.Equal(1, user.GetVehicles.accs[part].property[(int)AccEnum.CHIP_KAIFAZHI]);
		Assert.Equal("2", Label(qianghua, "0itemright/leftinfo/jisu"));
		Assert.Equal("1/2", Label(qianghua, "centerinfo/kaifazhi"));
	}

	[Fact]
	public void RemoveTheChipsOfAPart()
	{
		int part = 0;
		GameUser user = LogIn("j26chips", a =>
		{
			part = AddPart(a, 106, new Dictionary<int, float>
			{
				{ (int)AccEnum.PT_PREFIX, 2 }, { (int)AccEnum.CHIP_KAIFAZHI, 1 }, { (int)AccEnum.CHIP_JISU, 2 }, { (int)AccEnum.CHIP_CP, 1 },
			});
			a.Role.gem = 50;
		});
		GameObject qianghua = QiangHuaWidgets();
		RemoveChipOfAcc remove = Add<RemoveChipOfAcc>(GameStart.detailPanel.gameObject, "");
		Inactive<ToQiangHua>().OnClick();
		QianghuaItemGrid grid = qianghua.transform.Find("0itemright/sv/grid").GetComponent<QianghuaItemGrid>();
		Cell<QiangHuaPartItemEntityEvents>(grid, part).OnClick();
		Assert.Equal("2", Label(qianghua, "0itemright/leftinfo/jisu"));

		// Clearing costs gems (system property 81) and asks first.
		remove.sendRemove();
		Assert.Equal(SystemPropertyDB.getValue(82), TestGame.Tip);
		Confirm();
		Assert.True(TestGame.Pump(() => user.GetVehicles.accs[part].property[(int)AccEnum.CHIP_KAIFAZHI] == 0), "tip: " + TestGame.Tip);
		Assert.Equal(0, user.GetVehicles.accs[part].property[(int)AccEnum.CHIP_JISU]);
		Assert.Equal(50 - int.Parse(SystemPropertyDB.getValue(81)), user.Gem);
		Assert.Equal("0", Label(qianghua, "0itemright/leftinfo/jisu"));
		Assert.Equal("0/2", Label(qianghua, "centerinfo/kaifazhi"));
	}

	[Fact]
	public void RecycleParts()
	{
		int gear = 0, armour = 0;
		GameServer.Account account = null;
		GameUser user = LogIn("j27recycle", a =>
		{
			account = a;
			gear = AddPart(a, 106, new Dictionary<int, float> { { (int)AccEnum.PT_PREFIX, 4 } });
			armour = AddPart(a, 107, new Dictionary<int, float> { { (int)AccEnum.PT_PREFIX, 4 } });
		});
		HeChengPanel hc = HeChengWidgets();
		Inactive<OnMainInit>().OnClickVehicle();
		Add<HCView>(GameStart.zuchePanel.gameObject, "right/hecheng").SendMessage("OnClick");
		Assert.Equal(ViewIndex.HCVIEW, GameStart.curr);
		TestGame.Frames(1);

		// A part scores its CP and its quality's bonus; 20 points are a grade E and enough.
		HCItemGrid grid = hc.transform.Find("right/sv/grid").GetComponent<HCItemGrid>();
		Tap(Cell<HCPartItemEvents>(grid, gear));
		Assert.Equal("10", hc.fengshu.text);
		Assert.False(hc.huishou.GetComponent<UIButton>().isEnabled);
		Tap(Cell<HCPartItemEvents>(grid, armour));
		Assert.Equal("20", hc.fengshu.text);
		Assert.Equal("E", hc.jibie.text);
		Assert.True(hc.huishou.GetComponent<UIButton>().isEnabled);

		// The server takes both and pays; the reward shows when its animation ends.
		hc.huishou.SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => hc.queren.gameObject.activeSelf), "tip: " + TestGame.Tip);
		Assert.Equal("200", hc.jiangli.Find("gemandgold").GetComponent<UILabel>().text);
		Assert.Equal(200, user.Money);
		Assert.False(user.GetVehicles.accs.ContainsKey(gear) || user.GetVehicles.accs.ContainsKey(armour));
		Assert.False(account.Garage.accs.ContainsKey(gear) || account.Garage.accs.ContainsKey(armour));
		Assert.Null(Cell<HCPartItemEvents>(grid, gear));
		// No part is left, so the grid keeps no page.
		Assert.Equal(0, grid.page);
		Assert.Equal(0, grid.transform.childCount);

		// Confirming closes the reward and frees the screen.
		hc.QueRen();
		hc.queren.GetComponent<UIPlayTween>().Play(true);
		Assert.True(TestGame.Pump(() => !hc.state));
		Assert.True(hc.back.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void MakeACarFromItsBlueprint()
	{
		GameUser user = LogIn("j28blueprint", a =>
		{
			a.Role.money = 1500;
			a.Items.designs[301] = 3;
			a.Items.designs[303] = 1;
		});
		GameObject panel = GameStart.BlueprintPanel.gameObject;
		BlueprintView view = BlueprintWidgets();
		Add<ToYanFa>(GameStart.mainPanel.gameObject, "yanfa").SendMessage("OnClick");
		Assert.Equal(ViewIndex.BLUEPRINT, GameStart.curr);

		// The car's blueprint is marked, as every piece it takes is there; chosen, it shows them.
		Transform entry = view.grid_car.transform.Find("401");
		Assert.True(entry.Find("tips").gameObject.activeSelf);
		entry.GetComponent<BlueprintItemOnClick>().OnClick();
		Assert.Equal("3/3", Label(panel, "Pieces/1/count"));
		Assert.Equal("1/1", Label(panel, "Pieces/2/count"));
		Assert.Equal("1000", Label(panel, "showItem/Label_money"));

		// Made: the server's car joins the garage, for the gold and the pieces.
		panel.GetComponent<BluePrintControl>().onClickMake();
		Assert.True(TestGame.Pump(() => user.m_vehiclemodels.Count == 2), "tip: " + TestGame.Tip);
		Assert.Contains(user.m_vehiclemodels.Values, v => v.m_name == "疾风");
		Assert.Equal(500, user.Money);
		Assert.False(user.m_item.designs.ContainsKey(301) || user.m_item.designs.ContainsKey(303));
		Assert.Equal("0/3", Label(panel, "Pieces/1/count"));
		Assert.False(entry.Find("tips").gameObject.activeSelf);
	}

	[Fact]
	public void ABlueprintTakesAsManyOfEachPieceAsItLists()
	{
		GameServer.Account account = null;
		GameUser user = LogIn("j28short", a =>
		{
			account = a;
			a.Role.money = 1500;
			a.Items.designs[301] = 1;
			a.Items.designs[303] = 1;
		});
		BlueprintView view = BlueprintWidgets();
		GameStart.Transmit(ViewIndex.BLUEPRINT);
		view.grid_car.transform.Find("401").GetComponent<BlueprintItemOnClick>().OnClick();
		Assert.Equal("1/3", Label(GameStart.BlueprintPanel.gameObject, "Pieces/1/count"));

		GameStart.BlueprintPanel.GetComponent<BluePrintControl>().onClickMake();
		Assert.Equal(ServerCodeDB.GetCodeInfo(20012), TestGame.Tip);
		TestGame.Frames(20);
		Assert.DoesNotContain(account.Sent, p => p is RequestDesign);
		Assert.Single(user.m_vehiclemodels);
		Assert.Equal(1, user.m_item.designs[301]);
	}

	[Fact]
	public void ExchangeFivePiecesForAnother()
	{
		GameUser user = LogIn("j29exchange", a => a.Items.designs[301] = 10);
		Engine.prefabs["duihuanitem"] = DuihuanMenuItemWidgets;
		DuihuanModule module = DuihuanWidgets();
		Assert.True(module.tips.activeSelf);

		// Shown, the menu lists the pieces there are five or more of, an entry from its prefab each.
		module.duihuanGrid.gameObject.SetActive(true);
		DuihuanMenuItem item = MenuEntry(module);
		Assert.Equal("疾风", item.labName.text);
		Assert.Equal("10", item.labNum.text);

		// Chosen, it lists its blueprint's pieces: it can't become itself, but can the other.
		item.OnClick();
		Transform xuanze = module.duihuanXuanzeView.transform;
		DuihuanXuanzeItem self = xuanze.Find("0").GetComponent<DuihuanXuanzeItem>();
		DuihuanXuanzeItem other = xuanze.Find("1").GetComponent<DuihuanXuanzeItem>();
		Assert.Equal(301, self.PieceId);
		Assert.True(self.lockGO.activeSelf);
		Assert.Equal(303, other.PieceId);
		Assert.False(other.lockGO.activeSelf);
		Assert.False(xuanze.Find("2").gameObject.activeSelf);
		Assert.Equal("10", module.piecesView.transform.Find("1").GetComponent<SuipianShowItem>().labNum.text);

		// Nothing picked: the player is told to pick one.
		module.btnDuihuan.SendMessage("OnClick");
		Assert.Equal(ServerCodeDB.GetCodeInfo(82), TestGame.Tip);
		other.toggle.value = true;
		module.btnDuihuan.SendMessage("OnClick");
		Assert.Equal(ServerCodeDB.GetCodeInfo(81), TestGame.Tip);
		Confirm();
		Assert.True(TestGame.Pump(() => user.m_item.designs.ContainsKey(303)), "tip: " + TestGame.Tip);
		Assert.Equal(5, user.m_item.designs[301]);
		Assert.Equal(1, user.m_item.designs[303]);
		// The menu is made anew from what is left, and the choice is cleared.
		Assert.Equal("5", MenuEntry(module).labNum.text);
		Assert.False(xuanze.Find("1").gameObject.activeSelf);
		Assert.False(MainStart.loadPanel.gameObject.activeSelf);
	}

	/// <summary>The one entry of the exchange menu, once the entries it replaced are gone.</summary>
	static DuihuanMenuItem MenuEntry(DuihuanModule module)
	{
		TestGame.Frames(1);
		Transform grid = module.duihuanGrid.grid.transform;
		Assert.Equal(1, grid.childCount);
		return grid.GetChild(0).GetComponent<DuihuanMenuItem>();
	}

	[Fact]
	public void PiecesBlueprintListAndFirstChargeRewards()
	{
		GameUser user = LogIn("j30pieces", a => a.Items.designs[302] = 2);

		// The part blueprint's pieces are all there, the car's are not.
		BlueprintView view = BlueprintWidgets();
		GameStart.Transmit(ViewIndex.BLUEPRINT);
		Assert.True(view.grid_part.transform.Find("402/tips").gameObject.activeSelf);
		Assert.Equal("齿轮图纸", Label(view.grid_part.gameObject, "402/name"));
		Assert.False(view.grid_car.transform.Find("401/tips").gameObject.activeSelf);
		// Chosen, it shows its pieces, the part's model (blank, as its art is not here) and its stats.
		view.grid_part.transform.Find("402").GetComponent<BlueprintItemOnClick>().OnClick();
		GameObject panel = GameStart.BlueprintPanel.gameObject;
		Assert.Equal("2/2", Label(panel, "Pieces/1/count"));
		Assert.Equal("齿轮碎片", Label(panel, "Pieces/1/suipian"));
		Assert.False(panel.transform.Find("Pieces/2").gameObject.activeSelf);
		Assert.NotNull(panel.transform.Find("showItem/part/aaasssddd"));
		Assert.Equal("CP:2", Label(panel, "Preperty/cp"));

		// The first-charge rewards (system properties 34 to 36): gold, gems and a part.
		GameObject shouchong = Root("shouchong");
		shouchong.SetActive(false);
		ShouChongView rewards = shouchong.AddComponent<ShouChongView>();
		rewards.award1 = Award(shouchong, "awards/1");
		rewards.award2 = Award(shouchong, "awards/2");
		rewards.award3 = Award(shouchong, "awards/3");
		GameObject info = TestGame.Child(shouchong, "infoPanel");
		info.AddComponent<UIPanel>();
		PartInfo(TestGame.Child(info, "peijianinfo"));
		Add<UISprite>(info, "peijianinfo");
		shouchong.SetActive(true);
		Assert.Equal("1000", Label(shouchong, "awards/1/number"));
		Assert.Equal("50", Label(shouchong, "awards/2/number"));
		Assert.Equal(ServerCodeDB.GetCodeInfo(THIRD_STUFF.GEM), shouchong.transform.Find("awards/2/itemimg").GetComponent<UISprite>().spriteName);
		Assert.Equal("lv da", shouchong.transform.Find("awards/3/lvda").GetComponent<UISprite>().spriteName);
		rewards.award3.SendMessage("OnClick");
		Assert.Equal("齿轮-106", Label(info, "peijianinfo/itemname"));
		Assert.Equal("CP:2", Label(info, "peijianinfo/cp"));
	}

	[Fact]
	public void BuyRecruitLevelUpAndChooseRacers()
	{
		GameServer.Account account = null;
		GameUser user = LogIn("j31racers", a =>
		{
			account = a;
			a.Role.money = 1500;
			a.Role.gem = 50;
			a.TaskId = 10;
		});
		GameObject detail = RacerDetailWidgets();
		Inactive<OnMainInit>().OnClickRole();
		Transform cards = GameStart.rolePanel.transform.Find("scrollpanel/racergrid");

		// Racer 1's card shows its price; its detail asks to buy it for that.
		Assert.Equal("1000", Label(cards.GetChild(0).gameObject, "jiesuo/jiesuoprice"));
		cards.GetChild(0).Find("jiesuo").GetComponent<showDetail>().OnClick();
		Assert.Equal("小明", Label(detail, "a/cheshouming"));
		Assert.Equal("1000", Label(detail, "a/Button/Label"));
		detail.transform.Find("a/Button").GetComponent<buyPromoteRole>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(1002, 1000), TestGame.Tip);
		Confirm();
		Assert.True(TestGame.Pump(() => user.m_gift.gifts.ContainsKey(1)), "tip: " + TestGame.Tip);
		Assert.Equal(500, user.Money);
		Assert.Equal("LV.1", Label(detail, "a/LV"));
		// At its top grade it can't go further.
		detail.transform.Find("a/Button").GetComponent<buyPromoteRole>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(103), TestGame.Tip);

		// The boss racer costs 100 gems: with 50 the server refuses it.
		GameStart.PopPanel();
		cards = GameStart.rolePanel.transform.Find("scrollpanel/racergrid");
		cards.GetChild(1).Find("huode").GetComponent<showDetail>().OnClick();
		Assert.Equal("0/10", Label(detail, "a/boss/haoganPB/haogan"));
		detail.transform.Find("a/huode").GetComponent<getBoss>().OnClick();
		Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo(104)), "tip: " + TestGame.Tip);
		Assert.False(user.m_gift.gifts.ContainsKey(2));
		Assert.Equal(50, user.Gem);

		// With 150 (the player logs in again) it is recruited, then levelled up, which lengthens its skill.
		account.Role.gem = 150;
		TestGame.Enter("j31racers");
		Assert.Equal(500, user.Money);
		Assert.Equal(1, user.m_gift.gifts[1]);
		Inactive<OnMainInit>().OnClickRole();
		cards = GameStart.rolePanel.transform.Find("scrollpanel/racergrid");
		cards.GetChild(1).Find("huode").GetComponent<showDetail>().OnClick();
		detail.transform.Find("a/huode").GetComponent<getBoss>().OnClick();
		Assert.True(TestGame.Pump(() => user.m_gift.gifts.ContainsKey(2)), "tip: " + TestGame.Tip);
		Assert.Equal(50, user.Gem);
		Assert.Equal("持续3秒", Label(detail, "a/skill1/skillinfo"));
		detail.transform.Find("a/Button").GetComponent<buyPromoteRole>().OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(1003, 100), TestGame.Tip);
		Confirm();
		Assert.True(TestGame.Pump(() => user.m_gift.gifts[2] == 2), "tip: " + TestGame.Tip);
		Assert.Equal(400, user.Money);
		Assert.Equal("LV.2", Label(detail, "a/LV"));
		Assert.Equal("持续4秒", Label(detail, "a/skill1/skillinfo"));

		// Chosen, racer 2 drives; leaving the racers tells the server.
		GameStart.PopPanel();
		cards = GameStart.rolePanel.transform.Find("scrollpanel/racergrid");
		cards.GetChild(1).GetComponent<roleSelectEvent>().OnClick();
		Assert.Equal(2, user.m_br.sex);
		Assert.Equal(2, Utils.GetRoleID());
		Assert.True(cards.GetChild(1).Find("yixuanze").gameObject.activeSelf);
		Assert.False(cards.GetChild(0).Find("yixuanze").gameObject.activeSelf);
		Inactive<zuchebackbuttonEvents>().OnClick();
		Assert.True(TestGame.Pump(() => account.Sent.ToArray().Any(p => p is RequestSetRacer && ((RequestSetRacer)p).racer == 2)));
		Assert.Equal(ViewIndex.MAINVIEW, GameStart.curr);
	}

	// ---- the player, as the server holds it ----

	/// <summary>A car of the config with the given parts; its key.</summary>
	static int AddCar(GameServer.Account a, int carId, params int[] parts)
	{
		Vehicle v = new Vehicle { id = carId, level = 1 };
		foreach (int part in parts)
			v.accs.Add(++a.Garage.maxid, new Acc { id = part });
		a.Garage.cars.Add(++a.Garage.maxid, v);
		return a.Garage.maxid;
	}

	/// <summary>A spare part in the garage; its key.</summary>
	static int AddPart(GameServer.Account a, int partId, Dictionary<int, float> property = null)
	{
		a.Garage.accs.Add(++a.Garage.maxid, new Acc { id = partId, property = property ?? new Dictionary<int, float>() });
		a.Garage.accslot[0]--;
		return a.Garage.maxid;
	}

	// ---- the screens' widgets ----

	/// <summary>
	/// A page of a grid of parts as its prefab holds it: twelve cells with what the grids fill in,
	/// each with the cell's click handler.
	/// </summary>
	GameObject Page<T>() where T : Component
	{
		GameObject page = Root("page");
		page.SetActive(false);
		for (int i = 0; i < 12; i++)
		{
			GameObject cell = TestGame.Child(page, i.ToString());
			cell.AddComponent<BoxCollider>();
			cell.AddComponent<T>();
			Add<UISprite>(cell, "item", "yizhuanbei", "lvsebiaoqian");
			Add<UILabel>(cell, "new");
			Add<UISlider>(cell, "pb");
			Add<UIToggle>(cell, "Toggle");
		}
		return page;
	}

	/// <summary>The grid object at path, in a scroll view's panel, with the NoneTip beside them.</summary>
	UIGrid PartGrid(GameObject panel, string path)
	{
		UIGrid grid = Add<UIGrid>(panel, path);
		Add<UIPanel>(grid.transform.parent.gameObject, "");
		Add<UIScrollView>(grid.transform.parent.gameObject, "");
		TestGame.Child(grid.transform.parent.parent.gameObject, "NoneTip");
		return grid;
	}

	/// <summary>The cell of a part grid that shows the part aid, or null.</summary>
	static T Cell<T>(Component grid, int aid) where T : Component
	{
		foreach (T cell in grid.GetComponentsInChildren<T>())
		{
			AccEntity ae = (AccEntity)typeof(T).GetField("m_ae").GetValue(cell);
			if (ae != null && ae.m_aid == aid && cell.GetComponent<BoxCollider>().enabled)
				return cell;
		}
		return null;
	}

	/// <summary>The labels and sprites a part's detail shows (FuckUtils.ShowDetailPanel).</summary>
	void PartInfo(GameObject panel)
	{
		Add<UILabel>(panel, "itemname", "guowan", "jiasu", "jisu", "papo", "zhixian", "zhongliang", "jiedian", "naimo",
			"kaifazhi", "leibie", "cp", "Label_left", "Label_right");
		for (int i = 1; i <= 4; i++)
			Add<UILabel>(panel, "jiashuxing" + i, "jiashuxing" + i + "shuzhi");
		Add<UISprite>(panel, "itembg/itemimg", "dengjibiaoqian");
		TestGame.Child(panel, "itembg/wen");
	}

	/// <summary>The part detail dialog: the fitted part on the left, the other on the right.</summary>
	GameObject DetailWidgets()
	{
		GameObject detail = GameStart.detailPanel.gameObject;
		Add<RemoveChipOfAcc>(detail, "");
		PartInfo(TestGame.Child(detail, "left"));
		PartInfo(TestGame.Child(detail, "right"));
		Add<changeEvents>(detail, "change");
		Add<UIButton>(detail, "change");
		Add<UILabel>(detail, "change/Label");
		Add<diuqiEvents>(detail, "diuqi");
		return detail;
	}

	/// <summary>
	/// The strengthening screen: the part and chip slots, the part's detail and what the chip
	/// would make of it, the list of parts that take chips, the chip's detail, the confirm button.
	/// </summary>
	GameObject QiangHuaWidgets()
	{
		GameObject qianghua = GameStart.qiangHua.gameObject;
		Add<UpdateChip>(qianghua, "");
		foreach (string slot in new[] { "0item", "1item" })
		{
			Add<UISprite>(qianghua, slot + "/item", slot + "/lvsebiaoqian");
			TestGame.Child(qianghua, slot + "/+");
			TestGame.Child(qianghua, slot + "/?");
		}
		PartInfo(TestGame.Child(qianghua, "centerinfo"));
		PartInfo(TestGame.Child(qianghua, "0itemright/leftinfo"));
		Add<UIButton>(qianghua, "0itemright/leftinfo/xuanzhe");
		Add<QiangHuaSelected>(qianghua, "0itemright/leftinfo/xuanzhe");
		Add<UIPlayTween>(qianghua, "querengaizao");
		Add<UIButton>(qianghua, "querengaizao");
		Add<OnClickQianghua>(qianghua, "querengaizao");
		Add<QianghuaItemGrid>(PartGrid(qianghua, "0itemright/sv/grid").gameObject, "").pagePrefab =
			Page<QiangHuaPartItemEntityEvents>();
		ChipDetailWidgets(TestGame.Child(qianghua, "1itemright/Chipdetailpanel"));
		return qianghua;
	}

	/// <summary>A chip's detail panel, its labels and sprites given to ChipDetail.</summary>
	ChipDetail ChipDetailWidgets(GameObject panel)
	{
		Add<UIPanel>(panel, "");
		ChipDetail cd = Add<ChipDetail>(panel, "");
		cd.name = Add<UILabel>(panel, "name");
		cd.jishu = Add<UILabel>(panel, "jishu");
		cd.zhixian = Add<UILabel>(panel, "zhixian");
		cd.jiasu = Add<UILabel>(panel, "jiasu");
		cd.guowan = Add<UILabel>(panel, "guowan");
		cd.naijiu = Add<UILabel>(panel, "naijiu");
		cd.papo = Add<UILabel>(panel, "papo");
		cd.dianliang = Add<UILabel>(panel, "dianliang");
		cd.cp = Add<UILabel>(panel, "cp");
		cd.zhongliang = Add<UILabel>(panel, "zhongliang");
		cd.img = Add<UISprite>(panel, "img");
		cd.level = Add<UISprite>(panel, "level");
		return cd;
	}

	/// <summary>A quick press and release, which the cell takes for a tap.</summary>
	static void Tap(Component cell)
	{
		cell.SendMessage("OnPress", true);
		cell.SendMessage("OnPress", false);
	}

	/// <summary>
	/// The recycling screen: the score, the reward with its animation, the recycle, confirm and
	/// back buttons, the grid of the garage's parts.
	/// </summary>
	HeChengPanel HeChengWidgets()
	{
		GameObject panel = GameStart.hechengPanel.gameObject;
		HeChengPanel hc = Add<HeChengPanel>(panel, "");
		// The reward's animation (the first UIPlayTween under the panel) and the confirm button's.
		UIPlayTween play = Add<UIPlayTween>(panel, "play");
		play.tweenTarget = TestGame.Child(panel, "jiangli");
		Add<TweenScale>(panel, "jiangli").duration = 0.05f;
		hc.jiangli = panel.transform.Find("jiangli");
		Add<UILabel>(panel, "jiangli/gemandgold");
		TestGame.Child(panel, "jiangli/gemandgold/gem");
		TestGame.Child(panel, "jiangli/gemandgold/gold");
		Add<UISprite>(panel, "jiangli/item", "jiangli/lvsebiaoqian");
		UIPlayTween close = Add<UIPlayTween>(panel, "queren");
		close.tweenTarget = hc.jiangli.gameObject;
		close.playDirection = AnimationOrTween.Direction.Reverse;
		hc.queren = close.transform;
		hc.jibie = Add<UILabel>(panel, "score/jibie");
		hc.fengshu = Add<UILabel>(panel, "score/fengshu");
		hc.yuanquan = Add<UISprite>(panel, "score/yuanquan");
		hc.sguang = TestGame.Child(panel, "score/sguang").transform;
		hc.bg = TestGame.Child(panel, "bg").transform;
		hc.back = Add<UIButton>(panel, "back").transform;
		hc.getItem = Add<HCDetail>(panel, "jiangli/item").transform;
		hc.huishou = Add<UIButton>(panel, "huishou").transform;
		Add<HuiShou>(panel, "huishou").heCheng = hc;
		Add<HCItemGrid>(PartGrid(panel, "right/sv/grid").gameObject, "").pagePrefab = Page<HCPartItemEvents>();
		return hc;
	}

	/// <summary>
	/// The blueprint screen: the lists of car and part blueprints, the pieces the chosen one takes,
	/// what it makes and its stats, the make button's animation.
	/// </summary>
	BlueprintView BlueprintWidgets()
	{
		GameObject panel = GameStart.BlueprintPanel.gameObject;
		Add<BluePrintControl>(panel, "");
		// An entry of the lists, as its prefab holds it.
		GameObject entry = Root("entry");
		entry.AddComponent<UIToggle>();
		entry.AddComponent<BlueprintItemOnClick>();
		Add<UILabel>(entry, "name");
		Add<UISprite>(entry, "level");
		TestGame.Child(entry, "tips");
		BlueprintView view = Add<BlueprintView>(panel, "BlueprintPanel");
		view.grid_car = Add<ScrollViewBluePrint>(panel, "BlueprintPanel/car");
		view.grid_part = Add<ScrollViewBluePrint>(panel, "BlueprintPanel/part");
		Add<UIGrid>(panel, "BlueprintPanel/car", "BlueprintPanel/part");
		view.grid_car.itemPrefab = view.grid_part.itemPrefab = entry;
		for (int i = 1; i <= 8; i++)
		{
			Add<UILabel>(panel, "Pieces/" + i + "/count", "Pieces/" + i + "/suipian");
			Add<UISprite>(panel, "Pieces/" + i + "/level", "Pieces/" + i + "/pic");
		}
		Add<PiecesView>(panel, "Pieces");
		Add<BlueprintShowView>(panel, "showItem");
		Add<UILabel>(panel, "showItem/Label_money");
		Add<UISprite>(panel, "showItem/pic");
		TestGame.Child(panel, "showItem/part");
		Add<BlueprintPrepertyView>(panel, "Preperty");
		Add<UILabel>(panel, "Preperty/jiasu", "Preperty/jisu", "Preperty/guowan", "Preperty/jiedian", "Preperty/naimo",
			"Preperty/papo", "Preperty/zhixian", "Preperty/zhongliang", "Preperty/cp");
		Add<UIPlayTween>(panel, "But_make");
		return view;
	}

	/// <summary>
	/// The exchange screen, on an object of its own: the pieces of the chosen piece's blueprint,
	/// the pieces it can become, the exchange button, the menu and its tip.
	/// </summary>
	DuihuanModule DuihuanWidgets()
	{
		Add<UISprite>(GameStart.BlueprintPanel.gameObject, "showItem/pic");
		GameObject root = Root("duihuan");
		root.SetActive(false);
		DuihuanModule module = root.AddComponent<DuihuanModule>();
		GameObject shown = TestGame.Child(root, "pieces");
		GameObject choose = TestGame.Child(root, "xuanze");
		for (int i = 0; i < 8; i++)
		{
			GameObject slot = TestGame.Child(shown, (i + 1).ToString());
			SuipianShowItem piece = slot.AddComponent<SuipianShowItem>();
			piece.labSuipianType = Add<UILabel>(slot, "type");
			piece.labNum = Add<UILabel>(slot, "num");
			piece.icon = Add<UISprite>(slot, "icon");
			piece.qualityBiaoqian = Add<UISprite>(slot, "quality");
			slot = TestGame.Child(choose, i.ToString());
			DuihuanXuanzeItem target = slot.AddComponent<DuihuanXuanzeItem>();
			target.labSuipianType = Add<UILabel>(slot, "type");
			target.icon = Add<UISprite>(slot, "icon");
			target.qualityBiaoqian = Add<UISprite>(slot, "quality");
			target.toggle = Add<UIToggle>(slot, "toggle");
			target.lockGO = TestGame.Child(slot, "lock");
		}
		module.piecesView = shown.AddComponent<DuihuanPiecesView>();
		module.duihuanXuanzeView = choose.AddComponent<DuihuanXuanzeView>();
		module.btnDuihuan = TestGame.Child(root, "duihuan");
		GameObject menu = TestGame.Child(root, "menu");
		menu.SetActive(false);
		module.duihuanGrid = menu.AddComponent<DuihuanMenuGrid>();
		module.duihuanGrid.grid = TestGame.Child(menu, "grid");
		module.tips = TestGame.Child(root, "tips");
		root.SetActive(true);
		// The screen opens within the blueprint screen, which asks for the tip as it opens.
		Messenger.DispatchEvent(DuihuanModule.DUIHUANMODULE_TIPS);
		return module;
	}

	/// <summary>The exchange menu's prefab: an entry, with what DuihuanMenuItem shows.</summary>
	static GameObject DuihuanMenuItemWidgets()
	{
		GameObject go = Root("duihuanitem");
		DuihuanMenuItem item = go.AddComponent<DuihuanMenuItem>();
		item.labName = Add<UILabel>(go, "name");
		item.labNum = Add<UILabel>(go, "num");
		item.labSuipianType = Add<UILabel>(go, "type");
		item.qualityBiaoqian = Add<UISprite>(go, "quality");
		item.toggle = Add<UIToggle>(go, "");
		return go;
	}

	/// <summary>A first-charge reward's sprite with what ShouChongView fills in.</summary>
	UISprite Award(GameObject root, string path)
	{
		UISprite award = Add<UISprite>(root, path);
		Add<ShouChongItemClick>(root, path);
		Add<UISprite>(award.gameObject, "lvda", "itemimg");
		Add<UILabel>(award.gameObject, "suipian", "number");
		return award;
	}

	/// <summary>A racer's detail: name, level, price button, the boss's goodwill, the skills.</summary>
	GameObject RacerDetailWidgets()
	{
		GameObject detail = GameStart.roledetailPanel.gameObject;
		Add<racerdetailEvents>(detail, "");
		Add<UILabel>(detail, "a/LV", "a/cheshouming", "a/Button/Label", "a/boss/haoganPB/haogan", "a/skill1/skillinfo");
		Add<UISprite>(detail, "a/Button/Sprite", "a/cheshouimg", "a/boss", "a/huode", "a/skill1/skilliconimg");
		Add<UIButton>(detail, "a/Button");
		Add<buyPromoteRole>(detail, "a/Button");
		Add<getBoss>(detail, "a/huode");
		Add<UIProgressBar>(detail, "a/boss/haoganPB");
		for (int i = 1; i <= 5; i++)
			Add<UISprite>(detail, "a/boss/haoganPB/hgd/h" + i);
		return detail;
	}
}
