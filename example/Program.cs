// The host: points the game at the config server, opens the first scene and plays frames, as Unity
// does, and prints what the game shows. Settings: --config URL (default http://127.0.0.1:8111/);
// a returning player's saved settings: --account NAME --password PASSWORD [--server ID].
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string config = "http://127.0.0.1:8111/", account = null, password = null;
		int server = 1;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--config": config = args[i + 1]; break;
				case "--account": account = args[i + 1]; break;
				case "--password": password = args[i + 1]; break;
				case "--server": server = int.Parse(args[i + 1]); break;
				default: Console.Error.WriteLine("unknown setting " + args[i]); return 2;
			}
		}
		Utils.WWWHeader = config;
		if (account != null)
			SaveReturningPlayer(account, password ?? "", server);
		FirstScene.Build();
		return Play() ? 0 : 1;
	}

	/// <summary>PlayerPrefs as the game left them after a login (Utils.SaveLocalAccountInfo and
	/// Utils.SaveRecentServer).</summary>
	public static void SaveReturningPlayer(string account, string password, int server)
	{
		PlayerPrefs.SetString("pf_account", account);
		PlayerPrefs.SetString(account + "pf_passwd", password);
		PlayerPrefs.SetString("login_type", LoginType.Normal.ToString());
		PlayerPrefs.SetInt(Utils.PF_RECENTSERVER, server);
		PlayerPrefs.Save();
	}

	/// <summary>Plays frames until the player is logged in, or the game shows an error, or 30
	/// seconds pass.</summary>
	static bool Play()
	{
		bool listShown = false, entered = false;
		string tip = null;
		DateTime end = DateTime.Now.AddSeconds(30);
		while (DateTime.Now < end)
		{
			Engine.Step();
			Thread.Sleep((int)(Engine.frameTime * 1000));
			if (!listShown && MainStart.fenfuInfoPanel != null && ServerInfoDB.data != null)
			{
				listShown = ShowServerList();
			}
			UILabel tipLabel = MainStart.tipPanel == null ? null : MainStart.tipPanel.transform.Find("txtlabel").GetComponent<UILabel>();
			if (tipLabel != null && MainStart.tipPanel.gameObject.activeSelf && tipLabel.text != tip)
			{
				tip = tipLabel.text;
				Console.WriteLine("tip: " + tip);
				if (entered)
					return false;
			}
			if (listShown && !entered && Utils.GetAccount() != string.Empty)
			{
				entered = true;
				Console.WriteLine("enter: " + MainStart.fenfuPanel.transform.Find("fuwuqiming").GetComponent<UILabel>().text);
				MainStart.fenfuPanel.GetComponent<OnFenfuInit>().OnEnterClick();
			}
			gnet.BasicRole role = Singleton<GameUser>.Instance.m_br;
			if (entered && !string.IsNullOrEmpty(role.nickname))
			{
				Console.WriteLine("logged in: role " + role.id + " \"" + role.nickname + "\", money " + role.money + ", gems " + role.gem);
				return true;
			}
			if (listShown && Utils.GetAccount() == string.Empty)
				return true;
		}
		Console.WriteLine("timed out");
		return false;
	}

	static bool ShowServerList()
	{
		Transform grid = MainStart.fenfuInfoPanel.transform.Find("liebiao/sv/Grid");
		if (grid.childCount == 0)
			return false;
		Console.WriteLine("config loaded: " + RoleDB.Size() + " racers, " + CarPartDB.carParts.ToArray().Count + " parts, " + NoteDB.data.ToArray().Count + " notes");
		Console.WriteLine("server list:");
		for (int i = 0; i < grid.childCount; i++)
		{
			Transform row = grid.GetChild(i);
			Console.WriteLine("  " + row.Find("fuwuqiming").GetComponent<UILabel>().text + " (" + row.Find("zhuangtai").GetComponent<UILabel>().text + ")");
		}
		return true;
	}
}
