using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GameServerStandIn;
using gnet;
using UnityEngine;
using Xunit;

/// <summary>
/// The account and the hub around it: Facebook and English (GoPlay) logins against
/// sign-in stand-ins that answer not signed in and a server that binds no Facebook account, the
/// reconnect after a dropped link, logging out and in as another player, the options (sound,
/// effects, language, localized labels), the notices (notice on enter, marquee, logon award, the
/// device's notifications), gift codes, invitation codes, and the main screen's menu, world map
/// and back button. Also the English sign-up, which logs in with the account typed on its own
/// panel.
/// </summary>
public class AccountTests
{
	// ---- the English sign-up ----

	[Fact]
	public void EnglishSignUpLogsInAsTheAccountTyped()
	{
		TestGame.Start();
		GameObject eng = GameStart.signupEngPanel.gameObject;
		TestGame.Child(eng, "input/idinput/account/Label").AddComponent<UILabel>().text = "j3english";
		TestGame.Child(eng, "input/pwdinput/pwd").AddComponent<UIInput>().value = "pw3";
		UIInput repeat = TestGame.Child(eng, "input/pwdinput2/pwd").AddComponent<UIInput>();
		TestGame.Child(eng, "input/email/pwd").AddComponent<UIInput>();
		TestGame.Child(eng, "input/referral/pwd").AddComponent<UIInput>();
		GameStart.Transmit(ViewIndex.SIGNUPVIEW_ENG);
		signupEngEvents ok = TestGame.Child(eng, "ok").AddComponent<signupEngEvents>();
		// The password repeated differently: the game says so.
		repeat.value = "pw4";
		ok.OnClick();
		Assert.Equal(ServerCodeDB.GetCodeInfo(106), TestGame.Tip);
		MainStart.tipPanel.gameObject.SetActive(false);
		repeat.value = "pw3";
		ok.OnClick();
		// ReturnSignUp logs in with what was typed on this panel: the new account has no role yet.
		Assert.True(TestGame.Pump(() => GameStart.curr == ViewIndex.NAMEVIEW), "tip: " + TestGame.Tip);
		Assert.Equal("j3english", Utils.GetAccount());
		Assert.Equal("pw3", Utils.GetPasswd());
	}

	// ---- logins through sign-in services that answer not signed in ----

	[Fact]
	public void FacebookNotSignedInAndNoAccountBound()
	{
		GameServer.Account account = null;
		TestGame.LogIn("j4facebook", a => account = a);
		GameStart.Transmit(ViewIndex.LOGINVIEW);
		try
		{
			TestGame.Child(GameStart.loginPanel.gameObject, "fb").AddComponent<FBSignupEvents>().SendMessage("OnClick");
			TestGame.Frames(5);
			// Facebook did not sign the player in: no binding check or third-party login went out,
			// the login stays a normal one, and the handlers wait for a login that succeeds.
			Assert.DoesNotContain(account.Sent, p => p is RequestGetBindingStatus || p is RequestThirdPartyLogin || p is RequestThirdPartyBinding);
			Assert.Equal(LoginType.Normal.ToString(), Utils.GetLoginType());
			Assert.False(GameStart.fbSignPanel.gameObject.activeSelf);
			Assert.Equal(ViewIndex.LOGINVIEW, GameStart.curr);
			Assert.NotNull(Singleton<FBManager>.Instance.loginCall);

			// The friends screen's Facebook tab asks the server: no account is bound, so the
			// binding dialog opens; binding a new account is refused, and the login stays normal.
			SheJiaoPanel friends = TestGame.Inactive<SheJiaoPanel>();
			friends.fb = friends.gameObject.AddComponent<UIToggle>();
			friends.ShowFB();
			Assert.True(TestGame.Pump(() => GameStart.fbSignPanel.gameObject.activeSelf), "no binding dialog; tip: " + TestGame.Tip);
			TestGame.Root("fbsign").AddComponent<FBSign>().NewUser();
			Assert.True(TestGame.Pump(() => TestGame.Tip == ServerCodeDB.GetCodeInfo((int)RetrunCode.FB_UNBINDING)), "tip: " + TestGame.Tip);
			Assert.Equal(LoginType.Normal.ToString(), Utils.GetLoginType());
			Assert.False(FBSignupEvents.FB_Login);
		}
		finally
		{
			FBSignupEvents.FB_Login = false;
			Singleton<FBManager>.Instance.checkCall = null;
			Singleton<FBManager>.Instance.loginCall = null;
			GameStart.fbSignPanel.gameObject.SetActive(false);
			MainStart.tipPanel.gameObject.SetActive(false);
			TestGame.CleanUp();
		}
	}

	[Fact]
	public void EnglishLoginNotSignedInStaysOnTheLoginScreen()
	{
		TestGame.LogIn("j5english");
		LogOut();
		// An English account is typed on the login screen; the English button hands it to GoPlay.
		GameObject login = GameStart.loginPanel.gameObject;
		TestGame.Child(login, "input/idinput/account/Label").GetComponent<UILabel>().text = "j5goplay";
		TestGame.Child(login, "input/pwdinput/pwd").GetComponent<UIInput>().value = "pw5";
		TestGame.Child(login, "eng").AddComponent<EngLoginEvents>().OnClick();
		TestGame.Frames(5);
		Assert.Equal("j5goplay", LoginHelper.Instance.UserName);
		Assert.Equal("pw5", LoginHelper.Instance.Password);
		Assert.Equal(ViewIndex.LOGINVIEW, GameStart.curr);
		Assert.Equal(UserStatus.NULL, Singleton<GameUser>.Instance.Status);
		Assert.False(Net.Instance.IsConnected);
	}

	// ---- reconnect ----

	[Fact]
	public void DroppedLinkReconnectsAndSendsTheQueuedRequest()
	{
		GameServer.Account account = null;
		GameUser user = TestGame.LogIn("j6reconnect", a => account = a);
		TestGame.Server.DropLinks();
		Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected), "the link did not drop");
		account.Role.money = 4321;
		// The next request finds the link down: it waits while Net reconnects (RequestReconnection),
		// then goes out under the new keys.
		MainStart.manager.SendProtocol(new RequestRoleInfo { flag = 0 });
		Assert.True(TestGame.Pump(() => user.m_br.money == 4321), "tip: " + TestGame.Tip);
		Assert.True(Net.Instance.IsConnected);
		Assert.False(Net.Instance.IsReconnect);
		Assert.False(MainStart.loadPanel.gameObject.activeSelf);
	}

	// ---- log out, log in as another ----

	[Fact]
	public void LogOutThenLogInAsAnotherPlayer()
	{
		TestGame.LogIn("j7first");
		TestGame.Server.AddAccount("j7second", "pw7", "Second");
		GameStart.TransmitDlg(GameStart.optionPanel);
		TestGame.Child(GameStart.optionPanel.gameObject, "center/zhuxiao").AddComponent<ButtonEvents>().SendMessage("OnClick");
		GameUser user = Singleton<GameUser>.Instance;
		Assert.Equal(UserStatus.NULL, user.Status);
		Assert.Equal(ViewIndex.LOGINVIEW, GameStart.curr);
		Assert.False(GameStart.optionPanel.gameObject.activeSelf);
		Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected));
		Assert.False(Net.Instance.CanReconnect);
		// The login screen offers the account that logged out; another is typed over it.
		GameObject login = GameStart.loginPanel.gameObject;
		UILabel account = TestGame.Child(login, "input/idinput/account/Label").GetComponent<UILabel>();
		Assert.Equal("j7first", account.text);
		account.text = "j7second";
		TestGame.Child(login, "input/pwdinput/pwd").GetComponent<UIInput>().value = "pw7";
		TestGame.Child(login, "ok").AddComponent<LoginEvents>().SendMessage("OnClick");
		Assert.True(TestGame.Pump(() => user.m_br.nickname == "Second" && user.Status == UserStatus.INITED), "tip: " + TestGame.Tip);
		Assert.Equal("j7second", Utils.GetAccount());
		Assert.True(Net.Instance.CanReconnect);
		// The first player's garage went with the log-out: only the second's car is there.
		Assert.Single(user.m_vehicles.cars);
	}

	// ---- options ----

	[Fact]
	public void MusicAndEffectsSwitchOffAndStayOffAndLabelsAreLocalized()
	{
		TestGame.LogIn("j8options");
		GameObject option = GameStart.optionPanel.gameObject;
		music musicOn = Button(option, "center/musicon", true, "music");
		music musicOff = Button(option, "center/musicoff", false, "music");
		music fxOn = Button(option, "center/fxon", true, "fx");
		music fxOff = Button(option, "center/fxoff", false, "fx");
		GameObject main = new GameObject("Main Camera");
		main.AddComponent<Camera>();
		AudioController ac = main.AddComponent<AudioController>();
		ac.source = main.AddComponent<AudioSource>();
		ac.source.clip = new AudioClip();
		GameObject ui = new GameObject("UICamera");
		ui.tag = "nguicamera";
		ui.AddComponent<Camera>().cullingMask = 1 << 5;
		ui.AddComponent<AudioListener>();
		GameObject note = new GameObject("j8note");
		UILabel noteLabel = note.AddComponent<UILabel>();
		note.AddComponent<LoadNoteText>().id = 10275;
		GameStart.TransmitDlg(GameStart.optionPanel);
		try
		{
			TestGame.Frames(2);
			Assert.True(ac.source.isPlaying);
			Assert.Equal(NoteDB.GetNote(10275).text, noteLabel.text);

			musicOn.SendMessage("OnClick");
			fxOn.SendMessage("OnClick");
			Assert.False(ac.source.isPlaying);
			Assert.False(Utils.GetSound());
			Assert.True(ui.GetComponent<AudioSource>().mute);
			Assert.False(Utils.GetFx());
			Assert.False(musicOn.gameObject.activeSelf);
			Assert.True(musicOff.gameObject.activeSelf);
			// The choice holds when a scene's camera starts its music again (play on awake).
			main.SetActive(false);
			ac.source.Play();
			main.SetActive(true);
			Assert.False(ac.source.isPlaying);

			musicOff.SendMessage("OnClick");
			fxOff.SendMessage("OnClick");
			Assert.True(ac.source.isPlaying);
			Assert.True(Utils.GetSound());
			Assert.False(ui.GetComponent<AudioSource>().mute);
			Assert.True(musicOn.gameObject.activeSelf);
		}
		finally
		{
			Utils.SetSound(true);
			Utils.SetFx(true);
			UnityEngine.Object.Destroy(main);
			UnityEngine.Object.Destroy(ui);
			UnityEngine.Object.Destroy(note);
			option.SetActive(false);
			TestGame.Frames(1);
		}
	}

	[Fact]
	public void EnglishChosenIsTheLanguageLocalizationLoads()
	{
		TestGame.LogIn("j8language");
		GameObject option = GameStart.optionPanel.gameObject;
		GameObject button = TestGame.Child(option, "center/yuyan");
		UILabel label = TestGame.Child(button, "Label").AddComponent<UILabel>();
		button.AddComponent<ChangeLanguage>();
		GameStart.TransmitDlg(GameStart.optionPanel);
		try
		{
			TestGame.Frames(1);
			Assert.Equal("中文", label.text);
			button.SendMessage("OnClick");
			Assert.Equal("English", label.text);
			// The next load (LoadLocalization, at the scene's start) takes the language chosen.
			new GameObject("j8localization").AddComponent<LoadLocalization>();
			Assert.Equal("English", Localization.language);

			// The next start, in English (the host again, a new process with the settings saved
			// here): the config and the server list load, and the saved player logs in.
			PlayerPrefs.Save();
			string root = Path.Combine(Engine.dataRoot, "j8 next start");
			Directory.CreateDirectory(Path.Combine(root, "Persistent"));
			File.Copy(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), Path.Combine(root, "Persistent", "PlayerPrefs.json"), true);
			ProcessStartInfo host = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
			host.ArgumentList.Add(typeof(Program).Assembly.Location);
			host.ArgumentList.Add("--config");
			host.ArgumentList.Add(Utils.WWWHeader);
			host.Environment["UNITY_STANDIN_DATA"] = root;
			using (Process next = Process.Start(host))
			{
				string shown = next.StandardOutput.ReadToEnd();
				Assert.True(next.WaitForExit(60000));
				Assert.Contains("server list:\n  Local (", shown.Replace("\r", ""));
				Assert.Contains("logged in: role " + Singleton<GameUser>.Instance.m_br.id + " \"j8language\"", shown);
				Assert.Equal(0, next.ExitCode);
			}
		}
		finally
		{
			PlayerPrefs.DeleteKey("language");
			Localization.language = "中文";
			UnityEngine.Object.Destroy(button);
			option.SetActive(false);
			TestGame.Frames(1);
		}
	}

	// ---- notices ----

	[Fact]
	public void NoticeMarqueeAndLogonAwardShowAtLogin()
	{
		TestGame.Start();
		NoticeLabels();
		GameObject award = GameStart.logonawardPanel.gameObject;
		for (int i = 1; i <= 7; i++)
		{
			string day = "center/day" + i + "/";
			TestGame.Child(award, day + "yilingqu").AddComponent<UISprite>();
			TestGame.Child(award, day + "ylq").AddComponent<UILabel>();
			TestGame.Child(award, day + "shuliang").AddComponent<UILabel>().text = (i * 100).ToString();
			TestGame.Child(award, day + "coin").AddComponent<UISprite>().spriteName = "金币";
		}
		TestGame.Child(award, "center/queren/Sprite/Sprite").AddComponent<UISprite>();
		UILabel amount = TestGame.Child(award, "center/queren/Sprite/Label").AddComponent<UILabel>();
		logonaward logon = award.AddComponent<logonaward>();
		award.SetActive(false);
		GameObject notify = GameStart.notifyPanel.gameObject;
		UILabel marquee = TestGame.Child(notify, "bg/txt").AddComponent<UILabel>();
		notifypanel scroll = notify.AddComponent<notifypanel>();
		TestGame.Server.SystemMessage = "j9 marquee";
		float scale = Time.timeScale;
		float frame = Engine.frameTime;
		try
		{
			// A player past the guide, on a third day in a row, short of stamina.
			GameServer.Account account = null;
			GameUser user = TestGame.LogIn("j9notices", a => { account = a; a.TaskId = 3; a.LogonDays = 3; a.Role.sp = 40; });
			UILabel title = TestGame.Child(GameStart.gonggaoPanel.gameObject, "windows/huodongbiaoti").GetComponent<UILabel>();
			Assert.True(TestGame.Pump(() => GameStart.gonggaoPanel.gameObject.activeSelf && title.text == GonggaoDB.GetGonggaobiaoti()), "no notice");
			Assert.Equal(GonggaoDB.GetGonggaoneirong(), TestGame.Child(GameStart.gonggaoPanel.gameObject, "windows/sv/Grid/huodongneirong").GetComponent<UILabel>().text);

			Assert.True(award.activeSelf);
			Assert.True(TestGame.Child(award, "center/day2/ylq").activeSelf);
			Assert.False(TestGame.Child(award, "center/day3/ylq").activeSelf);
			Assert.True(TestGame.Child(award, "center/day3/yilingqu").activeSelf);
			Assert.False(TestGame.Child(award, "center/day4/yilingqu").activeSelf);
			Assert.Equal("300", amount.text);

			// The clock's first tick starts the marquee's polling: the server's message scrolls.
			Assert.True(TestGame.Pump(() => marquee.text == "j9 marquee"), "no marquee");
			Assert.True(notify.activeSelf);
			// Logged out and in again, it polls once a period (the config's minutes), not once for
			// each login: its first poll after the login, then five minutes played in 10 s frames.
			Func<int> polls = () => account.Sent.OfType<RequestSystemMessage>().Count();
			int before = polls();
			TestGame.Enter("j9notices");
			Assert.True(TestGame.Pump(() => polls() > before), "no poll after the login");
			before = polls();
			float end = Time.time + GonggaoDB.GetNotifyTime() * 60 * Time.timeScale;
			Engine.frameTime = 10;
			while (Time.time < end)
				TestGame.Frames(1);
			Engine.frameTime = frame;
			Assert.True(TestGame.Pump(() => polls() > before), "no poll");
			TestGame.Frames(50);
			Assert.Equal(before + 1, polls());

			// Sent to the background, the game has the device announce full stamina when it will
			// be; back in front, it takes the notification back.
			const string device = "com.lorrotra.unity_test.MainActivity.";
			AndroidJavaObject.StaticCalls.Clear();
			GameStart.instance.SendMessage("OnApplicationPause", true);
			Assert.Contains(device + "RegisterNotification(" + (GameUser.SPLIMIT - user.m_br.sp) * 300 + ", " + SystemPropertyDB.getValue(54) + ", 4)", AndroidJavaObject.StaticCalls);
			GameStart.instance.SendMessage("OnApplicationPause", false);
			Assert.Equal(device + "CancelNotification(4)", AndroidJavaObject.StaticCalls[AndroidJavaObject.StaticCalls.Count - 1]);
		}
		finally
		{
			Time.timeScale = scale;
			Engine.frameTime = frame;
			TestGame.Server.SystemMessage = null;
			GameStart.gonggaoPanel.gameObject.SetActive(false);
			award.SetActive(false);
			notify.SetActive(false);
			UnityEngine.Object.Destroy(logon);
			UnityEngine.Object.Destroy(scroll);
			TestGame.Frames(1);
		}
	}

	// ---- gift code ----

	[Fact]
	public void GiftCodeGivesItsAwardsAndShowsThem()
	{
		TestGame.Start();
		TestGame.Server.CDKeys["GIFTCODE"] = new List<TelsavanHuaiDeLWYAward>
		{
			new TelsavanHuaiDeLWYAward { award_type = 1, num = 500 },
			new TelsavanHuaiDeLWYAward { award_type = 7, num = 20 },
		};
		GameUser user = TestGame.LogIn("j10cdk");
		int money = user.m_br.money;
		int gem = user.m_br.gem;
		GameObject row = new GameObject("j10row");
		foreach (string slot in new[] { "0", "1", "2" })
		{
			TestGame.Child(row, slot + "/itemimg").AddComponent<UISprite>();
			TestGame.Child(row, slot + "/suipian").AddComponent<UILabel>();
			TestGame.Child(row, slot + "/number").AddComponent<UILabel>();
			TestGame.Child(row, slot + "/lvda").AddComponent<UISprite>();
		}
		GameObject grid = TestGame.Child(GameStart.itemsPanel.gameObject, "center/grid");
		grid.AddComponent<UIGrid>();
		grid.AddComponent<BuildShowItemsGrid>().itemsPrefab = row;
		GameObject option = GameStart.optionPanel.gameObject;
		UILabel code = TestGame.Child(option, "duihuan/input/Label").AddComponent<UILabel>();
		code.text = "GIFTCODE";
		GameObject ok = TestGame.Child(option, "duihuan/queding");
		ok.AddComponent<SendCDK>().cdkLab = code;
		GameStart.TransmitDlg(GameStart.optionPanel);
		GameStart.itemsPanel.gameObject.SetActive(false);
		try
		{
			ok.SendMessage("OnClick");
			Assert.True(TestGame.Pump(() => GameStart.itemsPanel.gameObject.activeSelf), "tip: " + TestGame.Tip);
			Assert.Equal(money + 500, user.m_br.money);
			Assert.Equal(gem + 20, user.m_br.gem);
			Transform shown = grid.transform.GetChild(0);
			Assert.Equal("500", shown.Find("0/number").GetComponent<UILabel>().text);
			Assert.Equal("宝石", shown.Find("1/itemimg").GetComponent<UISprite>().spriteName);
			Assert.Equal("20", shown.Find("1/number").GetComponent<UILabel>().text);
			Assert.False(shown.Find("2").gameObject.activeSelf);
			Assert.False(TestGame.Server.CDKeys.ContainsKey("GIFTCODE"));
		}
		finally
		{
			option.SetActive(false);
			GameStart.itemsPanel.gameObject.SetActive(false);
			UnityEngine.Object.Destroy(grid);
			UnityEngine.Object.Destroy(row);
			TestGame.Frames(1);
		}
	}

	// ---- invitation code ----

	[Fact]
	public void InvitationCodeShownAtLoginAndAFriendsCodeGivesGems()
	{
		TestGame.Start();
		GameServer.Account host = TestGame.Server.AddAccount("j11host", "pw", "Host");
		GameObject option = GameStart.optionPanel.gameObject;
		TestGame.Child(option, "center/Button_inputInviCode");
		TestGame.Child(option, "yaoqingduihuaninput/queding");
		GameObject input = TestGame.Child(option, "yaoqingduihuaninput/yaoqinginput");
		GameObject gift = GameStart.haoyouliwuPanel.gameObject;
		gift.SetActive(false);
		UILabel gems = TestGame.Child(gift, "jiangli/gemandgold").AddComponent<UILabel>();
		TestGame.Child(gift, "jiangli/lvsebiaoqian").AddComponent<UISprite>();
		TestGame.Child(gift, "jiangli/gemandgold/gold");
		TestGame.Child(gift, "jiangli/gemandgold/gem");
		InvitationCode invitation = option.AddComponent<InvitationCode>();
		invitation.inviCode = TestGame.Child(option, "center/yaoqingma").AddComponent<UILabel>();
		invitation.inviCount = TestGame.Child(option, "center/yaoqingshu").AddComponent<UILabel>();
		invitation.inputInviCodeLab = TestGame.Child(input, "Label").AddComponent<UILabel>();
		invitation.yaoqingGO = TestGame.Child(option, "yaoqingduihuaninput");
		try
		{
			GameServer.Account guest = null;
			GameUser user = TestGame.LogIn("j11guest", a => guest = a);
			// The login asked for the player's own code and how many have used it.
			Assert.True(TestGame.Pump(() => invitation.inviCount.text == "0/10"), "tip: " + TestGame.Tip);
			Assert.Equal(guest.InviteCode.ToUpper(), invitation.inviCode.text);
			Assert.True(input.activeSelf);

			int before = user.m_br.gem;
			int reward = int.Parse(SystemPropertyDB.getValue(2));
			invitation.inputInviCodeLab.text = host.InviteCode.ToUpper();
			invitation.sendInputInviCode();
			Assert.True(TestGame.Pump(() => user.alreadyInputInvi), "tip: " + TestGame.Tip);
			Assert.Equal(before + reward, user.m_br.gem);
			Assert.True(gift.activeSelf);
			Assert.Equal(reward.ToString(), gems.text);
			Assert.False(input.activeSelf);
			Assert.Equal(1, host.Invited);
		}
		finally
		{
			gift.SetActive(false);
			UnityEngine.Object.Destroy(invitation);
			TestGame.Frames(1);
		}
	}

	// ---- main screen, menu, world map ----

	[Fact]
	public void MainScreenMenuWorldMapAndBack()
	{
		TestGame.Start();
		NoticeLabels();
		TestGame.LogIn("j12hub", a => a.TaskId = 3);
		GameStart.gonggaoPanel.gameObject.SetActive(false);
		GameObject mainPanel = GameStart.mainPanel.gameObject;
		TestGame.Child(mainPanel, "left/racer/headicon").AddComponent<UISprite>();
		TestGame.Child(mainPanel, "left/jinjiTA");
		GameObject back = TestGame.Child(GameStart.topbar.gameObject, "bg/a/backButton");
		back.AddComponent<Back>();
		GameObject menuButton = TestGame.Child(GameStart.topbar.gameObject, "bottom/menubutton");
		UIButton button = menuButton.AddComponent<UIButton>();
		TestGame.Child(menuButton, "redmark").AddComponent<UISprite>();
		GameObject menu = GameStart.menuPanel.gameObject;
		menubgClickEvent menuBg = TestGame.Child(menu, "bg").AddComponent<menubgClickEvent>();
		menubuttonClickEvent open = menuButton.AddComponent<menubuttonClickEvent>();
		open.mce = menuBg;
		menuInit menuItems = menu.AddComponent<menuInit>();
		wordmapPanel worldMap = GameStart.worldmapPanel.gameObject.AddComponent<wordmapPanel>();
		GameStart.Transmit(ViewIndex.ZUCHEVIEW);
		OnMainInit home = mainPanel.AddComponent<OnMainInit>();
		CountryName country = Utils.countryName;
		try
		{
			GameStart.Transmit(ViewIndex.MAINVIEW);
			Assert.True(mainPanel.activeSelf);
			Assert.False(GameStart.zuchePanel.gameObject.activeSelf);
			Assert.True(GameStart.vCamera.activeSelf);
			Assert.False(back.activeSelf);

			// The menu opens from the top bar, and the options open from the menu.
			open.SendMessage("OnClick");
			Assert.False(button.isEnabled);
			Assert.False(menuBg.clickFlag);
			menuItems.OnClickOption();
			Assert.True(button.isEnabled);
			Assert.True(GameStart.optionPanel.gameObject.activeSelf);
			GameStart.optionPanel.gameObject.SetActive(false);

			home.OnClickWolrdMap();
			Assert.Equal(ViewIndex.WORLDMAPVIEW, GameStart.curr);
			Assert.True(GameStart.worldmapPanel.gameObject.activeSelf);
			Assert.False(mainPanel.activeSelf);
			Assert.False(GameStart.vCamera.activeSelf);
			worldMap.OnClickHongkong();
			Assert.Equal(CountryName.hongkong, Utils.countryName);
			Assert.True(GameStart.mapPanel.gameObject.activeSelf);
			Assert.False(GameStart.worldmapPanel.gameObject.activeSelf);

			// Back retraces the way: the world map, then the main screen, where it stops.
			back.SendMessage("OnClick");
			Assert.Equal(ViewIndex.WORLDMAPVIEW, GameStart.curr);
			Assert.True(GameStart.worldmapPanel.gameObject.activeSelf);
			back.SendMessage("OnClick");
			Assert.Equal(ViewIndex.MAINVIEW, GameStart.curr);
			Assert.True(mainPanel.activeSelf);
			Assert.False(GameStart.mapPanel.gameObject.activeSelf);
			GameStart.PopPanel();
			Assert.Equal(ViewIndex.MAINVIEW, GameStart.curr);
		}
		finally
		{
			Utils.countryName = country;
			UnityEngine.Object.Destroy(home);
			UnityEngine.Object.Destroy(worldMap);
			UnityEngine.Object.Destroy(menuItems);
			UnityEngine.Object.Destroy(open);
			UnityEngine.Object.Destroy(menuBg);
			TestGame.Frames(1);
		}
	}

	// ---- helpers ----

	/// <summary>The option panel's log-out button, pressed; played until the link is closed.</summary>
	static void LogOut()
	{
		GameObject button = new GameObject("logout");
		button.AddComponent<ButtonEvents>().OnClick();
		UnityEngine.Object.Destroy(button);
		Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected));
		// What the closed link had already delivered is handled before the next one opens.
		TestGame.Frames(2);
	}

	/// <summary>The notice dialog, closed, with its title and text blank: a login past the guide fills them.</summary>
	static void NoticeLabels()
	{
		GameObject notice = GameStart.gonggaoPanel.gameObject;
		notice.SetActive(false);
		foreach (string path in new[] { "windows/huodongbiaoti", "windows/sv/Grid/huodongneirong" })
		{
			GameObject label = TestGame.Child(notice, path);
			(label.GetComponent<UILabel>() ?? label.AddComponent<UILabel>()).text = "";
		}
	}

	static music Button(GameObject panel, string path, bool stat, string kind)
	{
		music m = TestGame.Child(panel, path).AddComponent<music>();
		m.stat = stat;
		m.tag = kind;
		return m;
	}
}
