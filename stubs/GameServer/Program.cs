// Stand-in for the game's servers: starts the config server (HTTP, the files of data/) and the game
// server (TCP, the gnet protocol) on 127.0.0.1. Settings: --tcp-port, --http-port, --data, and
// --account name:password:nickname (repeatable) for a returning player's account.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace GameServerStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int tcpPort = 29000, httpPort = 8111;
			string data = null;
			List<string[]> accounts = new List<string[]>();
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				switch (args[i])
				{
					case "--tcp-port": tcpPort = int.Parse(args[i + 1]); break;
					case "--http-port": httpPort = int.Parse(args[i + 1]); break;
					case "--data": data = args[i + 1]; break;
					case "--account": accounts.Add(args[i + 1].Split(':')); break;
					default: Console.Error.WriteLine("unknown setting " + args[i]); return 2;
				}
			}
			data = data ?? FindDataFolder();
			ConfigServer config = new ConfigServer(data, httpPort);
			GameServer game = new GameServer(tcpPort, Path.Combine(data, "Data_Config_MILARIA_APK182.json"));
			foreach (string[] a in accounts)
				game.AddAccount(a[0], a[1], a.Length > 2 ? a[2] : a[0]);
			config.Start();
			game.Start();
			Console.WriteLine("config server: http://127.0.0.1:" + config.Port + "/ (" + Path.GetFullPath(data) + ")");
			Console.WriteLine("game server: 127.0.0.1:" + game.Port);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		/// <summary>The data/ folder of the checkout this program was built in.</summary>
		public static string FindDataFolder()
		{
			for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			{
				string p = Path.Combine(d.FullName, "data");
				if (File.Exists(Path.Combine(p, "Boss_Config.json")))
					return p;
			}
			return "data";
		}
	}
}
