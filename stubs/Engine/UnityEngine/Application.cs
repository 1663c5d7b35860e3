// Stand-in for UnityEngine.Application, AsyncOperation, RuntimePlatform, PlayerPrefs (a JSON file under
// persistentDataPath), Resources and AssetBundle (no art exists here: an asset loads as a blank placeholder,
// a prefab (from Resources or a bundle by its name, a bundle's main asset by the bundle's file name) as
// the host hands it in through Engine.prefabs). A level holds what the host hands in through
// Engine.levels: loading one destroys the roots not kept by DontDestroyOnLoad (unless additive).
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application
	{
		static List<AsyncOperation> s_Loads = new List<AsyncOperation>();

		public static string dataPath { get { return Folder("Data"); } }
		public static string persistentDataPath { get { return Folder("Persistent"); } }

		static string Folder(string name)
		{
			string path = Path.Combine(Engine.dataRoot, name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static RuntimePlatform platform { get { return Engine.platform; } }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>The addresses the game asked the system browser to open, in order (no browser here).</summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
			OpenedURLs.Add(url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerPrefs.Save();
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Queue(levelName, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			return Queue(levelName, true);
		}

		// A level loads over three frames.
		static AsyncOperation Queue(string name, bool additive)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Level = name;
			op.m_Additive = additive;
			op.m_FramesLeft = 3;
			s_Loads.Add(op);
			return op;
		}

		// At the end of each frame: a load's progress grows and, when its frames ran out, the empty level loads.
		internal static void RunLevelLoads()
		{
			foreach (AsyncOperation op in s_Loads.ToArray())
			{
				if (op.m_FramesLeft > 0)
				{
					op.m_FramesLeft--;
					op.m_Progress = Math.Min(0.9f, op.m_Progress + 0.3f);
					continue;
				}
				s_Loads.Remove(op);
				if (!op.m_Additive)
				{
					foreach (GameObject go in Engine.Roots())
					{
						if (!go.m_DontDestroyOnLoad)
						{
							Engine.DestroyNow(go);
						}
					}
				}
				Action content;
				if (Engine.levels.TryGetValue(op.m_Level, out content))
				{
					content();
				}
				op.m_Progress = 1f;
				op.m_IsDone = true;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string m_Level;
		internal bool m_Additive;
		internal int m_FramesLeft;
		internal float m_Progress;
		internal bool m_IsDone;

		public bool isDone { get { return m_IsDone; } }
		public float progress { get { return m_Progress; } }
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints = new Dictionary<string, int>();
			public Dictionary<string, string> strings = new Dictionary<string, string>();
		}

		static Store s_Store;
		static string s_StorePath;
		static bool s_Dirty;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		// Read from the file on first use, and again when the host moved Engine.dataRoot.
		static Store Data
		{
			get
			{
				string path = FilePath;
				if (s_Store == null || s_StorePath != path)
				{
					s_Store = File.Exists(path) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(path)) : null;
					s_Store = s_Store ?? new Store();
					s_StorePath = path;
					s_Dirty = false;
				}
				return s_Store;
			}
		}

		static void Remove(string key)
		{
			Data.ints.Remove(key);
			Data.strings.Remove(key);
			s_Dirty = true;
		}

		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Data.strings.TryGetValue(key, out v) ? v : defaultValue; }

		public static bool HasKey(string key)
		{
			return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Remove(key);
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data));
			s_Dirty = false;
		}

		internal static void SaveIfDirty()
		{
			if (s_Dirty)
			{
				Save();
			}
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		// A prefab the host handed in is built anew; anything else is a blank placeholder.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Func<GameObject> prefab;
			if (systemTypeInstance == typeof(GameObject) && Engine.prefabs.TryGetValue(path, out prefab))
			{
				return prefab();
			}
			return Placeholder(path, systemTypeInstance);
		}

		// Missing art: a blank asset of the type asked for, outside the scene (a prefab is a GameObject
		// with no content).
		internal static Object Placeholder(string name, Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Object))
			{
				return new GameObject(name, true);
			}
			if (typeof(Component).IsAssignableFrom(t))
			{
				return new GameObject(name, true).AddComponent(t);
			}
			Object o = t == typeof(Material) ? new Material(null) : (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.m_Progress = 1f;
			op.m_IsDone = true;
			return op;
		}
	}

	// A downloaded bundle, named after its file: its art is not here, so an asset asked for by name, and
	// its main asset under the bundle's name, load as Resources.Load loads them (the prefab the host
	// handed in, else a blank placeholder); it lists none.
	public sealed class AssetBundle : Object
	{
		public Object mainAsset { get { return Load(name, typeof(GameObject)); } }
		public Object Load(string name, Type type) { return Resources.Load(name, type); }
		public Object[] LoadAll() { return new Object[0]; }
		public Object[] LoadAll(Type type) { return new Object[0]; }
		public void Unload(bool unloadAllLoadedObjects) { Engine.DestroyNow(this); }
	}
}
