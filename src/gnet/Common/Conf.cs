using System;
using System.Collections.Generic;
using System.IO;
namespace GNET.Common
{
	/// <summary>
	/// Settings read once from gnet.conf in the working directory, if it exists: "[section]"
	/// lines, then "key = value" lines; lines starting with '#' or ';' are comments.
	/// </summary>
	public class Conf
	{
		public static readonly string FILE = "gnet.conf";
		
		readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
		
		static Conf instance;
		static readonly object ilock = new object();
		
		Conf(string path)
		{
			if (!File.Exists(path))
				return;
			Dictionary<string, string> section = null;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line[0] == '#' || line[0] == ';')
					continue;
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					string name = line.Substring(1, line.Length - 2).Trim();
					if (!sections.TryGetValue(name, out section))
						sections[name] = section = new Dictionary<string, string>();
					continue;
				}
				int eq = line.IndexOf('=');
				if (eq > 0 && section != null)
					section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
		
		public static Conf GetInstance()
		{
			lock (ilock)
			{
				if (instance == null)
					instance = new Conf(FILE);
				return instance;
			}
		}
		
		/// <summary>
		/// The value of key in section, or null when either is missing.
		/// </summary>
		public string find(string section, string key)
		{
			Dictionary<string, string> s;
			string value;
			if (section != null && key != null && sections.TryGetValue(section, out s) && s.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
