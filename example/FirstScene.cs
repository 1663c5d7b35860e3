// The host's part of the first scene: the objects that MainStart and its callbacks look up by name,
// as Unity would create them from the scene file. The common UI (loading, tips, waiting) lives under
// Common, which MainStart keeps across level loads. Nothing more of any scene is written.
using UnityEngine;

public static class FirstScene
{
	public static GameObject Build()
	{
		GameObject common = new GameObject("Common");
		Child(common, "time").AddComponent<TimeCount>();

		Panel(common, "loadingpanel");

		GameObject tips = Panel(common, "tipspanel");
		Child(tips, "confirm").AddComponent<tipConfirmEvents>();
		Child(tips, "quxiao");
		Child(tips, "simple");
		Child(tips, "txtlabel").AddComponent<UILabel>();

		GameObject fenfu = Panel(null, "fenfujinrupanel");
		fenfu.AddComponent<OnFenfuInit>();
		Child(fenfu, "fuwuqiming").AddComponent<UILabel>();

		GameObject xuanze = Panel(null, "fenfuxuanze");
		Child(xuanze, "liebiao/sv/Grid").AddComponent<UIGrid>();
		ServerRow(Child(xuanze, "zuijin/fuwuqi"));
		// The prefab of a row of the server list.
		xuanze.AddComponent<OnFenfuInfoInit>().serverInfoPrefab = ServerRow(new GameObject("serverinfo"));

		Panel(common, "waitingpanel");
		new GameObject("LoadNoteEvent").AddComponent<LoadNoteEventListener>();

		GameObject main = new GameObject("MainStart");
		main.AddComponent<ResourceManager>();
		main.AddComponent<MainStart>();
		return main;
	}

	static GameObject ServerRow(GameObject row)
	{
		row.AddComponent<ServerInfoEvent>();
		Child(row, "fuwuqiming").AddComponent<UILabel>();
		Child(row, "zhuangtai").AddComponent<UILabel>();
		return row;
	}

	static GameObject Panel(GameObject parent, string name)
	{
		GameObject go = parent == null ? new GameObject(name) : Child(parent, name);
		go.AddComponent<UIPanel>();
		return go;
	}

	/// <summary>The object at path under parent, made with the objects on the way.</summary>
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
