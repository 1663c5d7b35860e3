using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using GameServerStandIn;
using UnityEngine;
using Xunit;

// The game is one process-wide state (the engine's scene, the singletons, the loaded tables), as
// on a device: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game as the tests run it: started once per process as the player starts it (the host's
/// first scene, MainStart loading the config over HTTP: XMLManager parses it once), against the
/// server stand-ins on free loopback ports; then entered into the login scene, where the tests
/// call the handlers the UI kit calls.
/// </summary>
public static class TestGame
{
	public static GameServer Server;
	public static ConfigServer Config;
	static bool started;

	/// <summary>What the start showed: the server list's rows, and the returning player's role.</summary>
	public static string[] ServerRows;
	public static string StartedAs;

	/// <summary>
	/// The program's start, as the example host runs it: a returning player's saved account, the
	/// first scene played until the server list shows, a server picked from it, the login scene
	/// entered, and the saved account logged in.
	/// </summary>
	public static void Start()
	{
		if (started)
			return;
		started = true;
		Engine.dataRoot = Path.Combine(Path.GetTempPath(), "racing-tests-" + Guid.NewGuid().ToString("N"));
		string shipped = DataFolder();
		Server = new GameServer(0, Path.Combine(shipped, "Data_Config_MILARIA_APK182.json"));
		Server.Start();
		// The shipped files, but for the server list naming the port this run's server got.
		string data = Path.Combine(Engine.dataRoot, "data");
		foreach (string f in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(data, Path.GetRelativePath(shipped, f));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.WriteAllText(copy, File.ReadAllText(f).Replace("29000", Server.Port.ToString()));
		}
		Config = new ConfigServer(data, 0);
		Config.Start();
		Utils.WWWHeader = "http://127.0.0.1:" + Config.Port + "/";
		Engine.levels["loginscene"] = LoginScene.Build;
		Server.AddAccount("racer", "pw", "Racer");
		Program.SaveReturningPlayer("racer", "pw", 1);

		FirstScene.Build();
		Assert.True(Pump(() => ServerList != null && ServerList.childCount > 0), "the server list is not shown");
		ServerRows = new string[ServerList.childCount];
		for (int i = 0; i < ServerRows.Length; i++)
			ServerRows[i] = ServerList.GetChild(i).Find("fuwuqiming").GetComponent<UILabel>().text;
		MainStart.fenfuPanel.GetComponent<OnFenfuInit>().OnSelectClick();
		Frames(2);
		ServerList.GetChild(0).SendMessage("OnClick");
		MainStart.fenfuPanel.GetComponent<OnFenfuInit>().OnEnterClick();
		Assert.True(Pump(() => Singleton<GameUser>.Instance.Status == UserStatus.INITED), "not logged in; tip: " + Tip);
		StartedAs = Singleton<GameUser>.Instance.m_br.nickname;
	}

	/// <summary>The shipped data/ folder, found from this source file.</summary>
	public static string DataFolder([CallerFilePath] string source = "")
	{
		return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", "data"));
	}

	public static Transform ServerList
	{
		get { return MainStart.fenfuInfoPanel == null ? null : MainStart.fenfuInfoPanel.transform.Find("liebiao/sv/Grid"); }
	}

	/// <summary>Plays frames until the condition holds; false after the given seconds.</summary>
	public static bool Pump(Func<bool> until, double seconds = 10)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!until())
		{
			if (DateTime.Now > end)
				return false;
			Engine.Step();
			Thread.Sleep(1);
		}
		return true;
	}

	/// <summary>Plays the given number of frames.</summary>
	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Step();
			Thread.Sleep(1);
		}
	}

	/// <summary>The tip panel's text while it shows, else null.</summary>
	public static string Tip
	{
		get
		{
			UIPanel tip = MainStart.tipPanel;
			return tip != null && tip.gameObject.activeSelf ? tip.transform.Find("txtlabel").GetComponent<UILabel>().text : null;
		}
	}

	/// <summary>
	/// A player with an account on the server, with what setup gives the account there first
	/// (money, cars, records), logged in as Enter does.
	/// </summary>
	public static GameUser LogIn(string account, Action<GameServer.Account> setup = null, string password = "pw", string nickname = null)
	{
		Start();
		GameServer.Account a = Server.AddAccount(account, password, nickname ?? account);
		if (setup != null)
			setup(a);
		return Enter(account, password, nickname);
	}

	/// <summary>
	/// A player already on the server logged in as the login button does (LoginHelper,
	/// SimClient.Login), after the one before logged out as switching account does
	/// (MainStart.Shutdown, the link closed), played until the cars are installed (GameUser INITED).
	/// </summary>
	public static GameUser Enter(string account, string password = "pw", string nickname = null)
	{
		Start();
		MainStart.Shutdown(false, true);
		Assert.True(Pump(() => !Net.Instance.IsConnected), "the link did not close");
		// What the closed link had already delivered is handled before the next one opens.
		Frames(2);
		GameUser user = Singleton<GameUser>.Instance;
		// The log-out restarts the game clock's notice poll (GameStart.init): its first poll goes,
		// dropped with no link, before the login, so it does not meet the login's key exchange.
		Assert.True(Pump(() => GameStart.gundongflag || user.Status == UserStatus.GUEST), "the clock does not tick");
		MainStart.tipPanel.gameObject.SetActive(false);
		LoginHelper.Instance.InputUserInfo(account, password, LoginOperateType.Login);
		MainStart.manager.Login();
		Assert.True(Pump(() => user.m_br.nickname == (nickname ?? account) && user.Status == UserStatus.INITED), "not logged in; tip: " + Tip);
		return user;
	}

	/// <summary>A panel object with the children at the given paths (each made on the way).</summary>
	public static GameObject Panel(string name, params string[] paths)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<UIPanel>();
		foreach (string p in paths)
			Child(go, p);
		return go;
	}

	/// <summary>The object at path under parent, made with the objects on the way, as the host's
	/// first scene makes them.</summary>
	public static GameObject Child(GameObject parent, string path)
	{
		return FirstScene.Child(parent, path);
	}

	// ---- what a test adds to the scene ----

	/// <summary>What the tests added (Add, Root, Active, Inactive): taken away by CleanUp.</summary>
	static readonly List<UnityEngine.Object> added = new List<UnityEngine.Object>();

	/// <summary>The component on the object at path ("" the root itself), added if missing.</summary>
	public static T Add<T>(GameObject root, string path) where T : Component
	{
		GameObject go = path == "" ? root : Child(root, path);
		T c = go.GetComponent<T>();
		if (c == null)
			added.Add(c = go.AddComponent<T>());
		return c;
	}

	public static void Add<T>(GameObject root, params string[] paths) where T : Component
	{
		foreach (string p in paths)
			Add<T>(root, p);
	}

	/// <summary>An object of the test's own, outside the scene's screens.</summary>
	public static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		added.Add(go);
		return go;
	}

	/// <summary>A button's handler on an object of its own, shown (so it gets messages).</summary>
	public static T Active<T>() where T : Component
	{
		return Root(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>A handler's component on an object of its own that is not shown (no OnEnable).</summary>
	public static T Inactive<T>() where T : Component
	{
		GameObject go = Root(typeof(T).Name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Takes away what the tests added, the last first, so no later test's screens run handlers or
	/// fill grids a test added; then plays a frame.
	/// </summary>
	public static void CleanUp()
	{
		for (int i = added.Count - 1; i >= 0; i--)
			UnityEngine.Object.DestroyImmediate(added[i]);
		added.Clear();
		Frames(1);
	}

	public static string Label(GameObject root, string path)
	{
		return root.transform.Find(path).GetComponent<UILabel>().text;
	}

	public static string Label(Component root, string path)
	{
		return Label(root.gameObject, path);
	}

	/// <summary>The label at path in each row of the grid at grid, in order.</summary>
	public static string[] Rows(GameObject root, string grid, string path)
	{
		List<string> rows = new List<string>();
		foreach (Transform row in root.transform.Find(grid))
			rows.Add(row.Find(path).GetComponent<UILabel>().text);
		return rows.ToArray();
	}

	/// <summary>
	/// The display screen's widgets, as the player's own car (OnDisplayInit.initDisplay) and another
	/// player's car fill them, and the radar the car's stats are drawn on.
	/// </summary>
	public static GameObject DisplayScreen()
	{
		GameObject display = GameStart.displayPanel.gameObject;
		Add<OnDisplayInit>(display, "");
		if (GameObject.FindGameObjectWithTag("radar2") == null)
		{
			GameObject radar = Root("radar2");
			radar.tag = "radar2";
			radar.AddComponent<RadarGraph>();
		}
		Child(display, "jiahaoyou");
		Add<UISprite>(display, "Sprite", "right/zhousai/zhousailv", "right/racer/headicon");
		Add<UIAnchor>(GameStart.topbar.gameObject, "bottom/a");
		Add<UIButton>(display, "shareMain/share");
		Add<UILabel>(display, "right/risai/weishangbang", "right/risai/rank", "right/zhousai/phase", "right/zhousai/rank",
			"right/Label", "right/racer/Label", "zb/cp/pb/cplabel", "zb/cheshu", "zb/exp/Label", "zb/exp/pb/explabel");
		Add<UISlider>(display, "zb/cp/pb", "zb/exp/pb");
		Child(display, "zb/youqie");
		Child(display, "zb/zuoqie");
		for (int i = 0; i < 9; i++)
			Add<UISprite>(display, "zb/" + i + "/lvsebiaoqian", "zb/" + i + "/item");
		return display;
	}

	/// <summary>The player presses OK on the tip panel's question.</summary>
	public static void Confirm()
	{
		MainStart.tipPanel.transform.Find("confirm").GetComponent<tipConfirmEvents>().OnClick();
	}
}
