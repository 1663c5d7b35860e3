/*
 * Builds the login scene's host objects in the order Unity would load them. Build makes three
 * loose top-level objects (the 3D camera, the vehicle spot and the tagged radar) and one "UI
 * Root". Under the root it creates a UIPanel child for each path in Screens, then the objects in
 * Content with their components. GameStart is added last, so every object it looks up by name
 * already exists when it starts.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part of the login scene, for the tests: the objects GameStart.InitPanel finds by name
/// (the screens, the top bar, the 3D camera, the radar) and GameStart itself, as Unity would load
/// them with the level. A screen's own content is what a test builds for the handler it calls.
/// </summary>
public static class LoginScene
{
	/// <summary>
	/// Each path gets its own UIPanel. A path with a slash, such as "hechenPanel/shuoming", is a
	/// panel nested in the screen named before the slash. The array is public so tests can go over
	/// the same screen list.
	/// </summary>
	public static readonly string[] Screens =
	{
		"titlepanel", "signuppanel", "signuppanel_eng", "namepanel", "loginpanel", "loginpanel_tai",
		"signuppanel_tai", "mainpanel", "mailpanel", "zuchepanel", "displaypanel", "racerpanel", "mappanel",
		"chongzhipanel", "goumaijinbipanel", "shangchengpanel", "racerdetailpanel", "risaipanel", "bosspanel",
		"shejituPanel", "cheduiPanel", "CDMPanel", "vipPanel", "huodongpanel", "saodangPanel", "sjPanel",
		"haoyouliwu", "tiantipanel", "tiantipanel/guizhe", "xinshouyindaoHK", "xinshouyindao",
		"zhousaiyoujianpanel", "huodongxiangxipanel", "myCardxiangxipanel", "gonggaopanel",
		"youjianxiangxipanel", "detailpanel", "paihangpanel", "chengjiupanel", "scdetailpanel", "optionpanel",
		"cppanel", "meirirenwu", "notifypanel", "logonawardpanel", "zhousaijianglituisong", "beibaopanel",
		"hechenPanel", "hechenPanel/shuoming", "hechenPanel/Panel", "30qiandao", "menupanel", "liaotianPanel",
		"kaifapanel", "qianghuapanel", "shejiaoPanel", "FBsignupPanel", "itemsPanel", "jinjitapanel",
		"worldmapPanel",
	};

	/// <summary>What of the screens' content the login itself fills (GameUser.InstallFinished).</summary>
	static readonly (string path, Type component)[] Content =
	{
		("topbar/Sprite", null),
		("optionpanel/center/banben", typeof(UILabel)),
		("loginpanel/input/idinput/account/Label", typeof(UILabel)),
		("loginpanel/input/pwdinput/pwd", typeof(UIInput)),
		("racerpanel/scrollpanel/racergrid", typeof(UIGrid)),
		("racerpanel/scrollpanel/racergrid/card", typeof(roleSelectEvent)),
		("racerpanel/scrollpanel/racergrid/card/cheshouming", typeof(UILabel)),
		("racerpanel/scrollpanel/racergrid/card/cheshouimg", typeof(UISprite)),
		("racerpanel/scrollpanel/racergrid/card/shengji", typeof(showDetail)),
		("racerpanel/scrollpanel/racergrid/card/jiesuo", typeof(showDetail)),
		("racerpanel/scrollpanel/racergrid/card/jiesuo/jiesuoimg", typeof(UISprite)),
		("racerpanel/scrollpanel/racergrid/card/jiesuo/jiesuoprice", typeof(UILabel)),
		("racerpanel/scrollpanel/racergrid/card/huode", typeof(showDetail)),
		("racerpanel/scrollpanel/racergrid/card/yixuanze", null),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB", typeof(UIProgressBar)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/haogan", typeof(UILabel)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/hgd/h1", typeof(TweenScale)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/hgd/h2", typeof(TweenScale)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/hgd/h3", typeof(TweenScale)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/hgd/h4", typeof(TweenScale)),
		("racerpanel/scrollpanel/racergrid/card/boss/haoganPB/hgd/h5", typeof(TweenScale)),
		("topbar/bg/a/jinglizhibg/spno", typeof(UILabel)),
		("topbar/bg/a/jinglizhibg/time", typeof(UILabel)),
		("topbar/bg/b/goldpanel/goldno", typeof(UILabel)),
		("topbar/bg/b/rmbpanel/rmbno", typeof(UILabel)),
		("topbar/bottom/a/dian", typeof(UISlider)),
		("topbar/bottom/a/dian/dianlabel", typeof(UILabel)),
		("topbar/bottom/a/naijiu", typeof(UISlider)),
		("topbar/bottom/a/naijiu/xiulabel", typeof(UILabel)),
		("mainpanel/cheshu", typeof(UILabel)),
		("mainpanel/right/boss/tiaozhanshijian", typeof(UILabel)),
		("mainpanel/right/boss/new", typeof(UISprite)),
		("bosspanel/timeleft", typeof(UILabel)),
		("bosspanel/timestart", typeof(UILabel)),
		("mainpanel/youqie", null),
		("mainpanel/zuoqie", null),
		("displaypanel/cheming", typeof(UILabel)),
		("zuchepanel/left/cheming", typeof(UILabel)),
		("zuchepanel/left/exp", typeof(UISlider)),
		("zuchepanel/left/exp/explabel", typeof(UILabel)),
		("zuchepanel/left/exp/lvlabel", typeof(UILabel)),
		("zuchepanel/left/cp", typeof(UISlider)),
		("zuchepanel/left/cp/cplabel", typeof(UILabel)),
		("zuchepanel/right/lanwei", typeof(UILabel)),
		("zuchepanel/left/shuxing/guowan", typeof(UILabel)),
		("zuchepanel/left/shuxing/jiasu", typeof(UILabel)),
		("zuchepanel/left/shuxing/jiedian", typeof(UILabel)),
		("zuchepanel/left/shuxing/jisu", typeof(UILabel)),
		("zuchepanel/left/shuxing/naimo", typeof(UILabel)),
		("zuchepanel/left/shuxing/papo", typeof(UILabel)),
		("zuchepanel/left/shuxing/zhixian", typeof(UILabel)),
		("zuchepanel/left/shuxing/zhongliang", typeof(UILabel)),
		("chengjiupanel/center/sv/grid", typeof(UIGrid)),
		("chengjiupanel/center/sv/grid/row", typeof(UIWidget)),
		("chengjiupanel/center/sv/grid/row/chengjiutiaojian", typeof(UILabel)),
		("chengjiupanel/center/sv/grid/row/jindu", typeof(UILabel)),
		("chengjiupanel/center/sv/grid/row/chengjiuiconimg", typeof(UISprite)),
	};

	/// <summary>
	/// Takes no arguments and returns nothing. Its only result is the new objects in the loaded
	/// scene, which GameStart and the tests then look up by name.
	/// </summary>
	public static void Build()
	{
		GameObject root = new GameObject("UI Root");
		new GameObject("VCamera");
		new GameObject("VehicleSpot");
		// Unlike the two objects above, the radar needs both a tag and a component, so its
		// reference is kept.
		GameObject radar = new GameObject("radar");
		// The tag is set before RadarGraph is added, so the object already carries it when the
		// component is attached.
		radar.tag = "radar";
		radar.AddComponent<RadarGraph>();
		// Screens are built before Content because many Content paths lie under a screen. For
		// example, "optionpanel/center/banben" lies under "optionpanel", which then already has
		// its UIPanel.
		foreach (string path in Screens)
			TestGame.Child(root, path).AddComponent<UIPanel>();
		// Content is deconstructed into a path and a type for each entry.
		foreach ((string path, Type component) in Content)
		{
			GameObject go = TestGame.Child(root, path);
			// A null type, as for "topbar/Sprite" or "mainpanel/youqie", marks an object that only
			// has to exist under its name. It gets no component.
			if (component != null)
				go.AddComponent(component);
		}
		// This must stay the last step. Adding GameStart starts it on the hierarchy built above,
		// and any object created after this line would be missing from its lookups.
		root.AddComponent<GameStart>();
	}
}
