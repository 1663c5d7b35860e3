using System;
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
	/// A player with an account on the server logged in as the login button does (LoginHelper,
	/// SimClient.Login), after the one before logged out (MainStart.Shutdown, as switching account
	/// does), played until the cars are installed (GameUser INITED).
	/// </summary>
	public static GameUser LogIn(string account, string password = "pw", string nickname = null)
	{
		Start();
		Server.AddAccount(account, password, nickname ?? account);
		MainStart.Shutdown(false, false);
		MainStart.tipPanel.gameObject.SetActive(false);
		GameUser user = Singleton<GameUser>.Instance;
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

	public static GameObject Child(GameObject parent, string path)
	{
		Transform t = parent.transform;
		foreach (string name in path.Split('/'))
		{
			Transform c = t.Find(name);
			if (c == null)
			{
				c = new GameObject(name).transform;
				c.parent = t;
			}
			t = c;
		}
		return t.gameObject;
	}
}
