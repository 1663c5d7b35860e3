/*
 * Click and enable handlers for the role detail page, the boss and role-select buttons, and
 * vehicle repair. Most handlers read a role id from GameStart.mo or GameStart.last_mo. They check
 * it against Singleton<GameUser>: gifts maps an owned role id to its grade, alongside Money and
 * Gem. They then either show an error code or show a confirmation through MainStart.ShowError,
 * whose callback sends a gnet request via MainStart.manager. racerdetailEvents.OnEnable copies mo
 * into last_mo, which buyPromoteRole reads, so the detail panel has to be enabled before its buy
 * button acts on the new role.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**购买声望角色**/
public class buyPromoteRole:MonoBehaviour
{

    /// <summary>
    /// An owned role (present in gifts) is upgraded to its next grade. An unowned role is bought at
    /// grade 1 and paid in Money when role.price is positive, otherwise in Gem. No request is sent
    /// until the player accepts the confirmation.
    /// </summary>
    public void OnClick()
    {
		int id = 0;
		if (GameStart.last_mo == null)
			return;
        // last_mo is held as an object, so anything whose string form is not an integer ends the
        // click silently.
        if (!int.TryParse(GameStart.last_mo.ToString(), out id))
			return;
		if (id > 0)
        {
            Role role = RoleDB.GetRole(id);
            if (role == null)
            {
                Debug.LogError("role does not exits: " + id);
                return;
            }
            if (Singleton<GameUser>.Instance.m_gift.gifts.ContainsKey(id))
            {
				// gifts holds the current grade, so this is the grade being bought. Going past
				// role.grade means the role is capped, and error 103 is shown.
				int grade = Singleton<GameUser>.Instance.m_gift.gifts[id] + 1;
				if (grade > role.grade)
				{
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(103));
					return;
				}
				// Each grade costs 200 more than the last: grade 2 costs 100, grade 3 costs 300
				// and grade 5 costs 700.
				int price = grade * 200 - 300;
				if (Singleton<GameUser>.Instance.Money < price)
				{
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(102));
					return;
				}
				// Code 1003 is formatted with the price for the confirmation text. The callback
				// rereads gifts when it runs, so the requested grade follows the dictionary at
				// confirm time.
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(1003, price), () =>
				{
					gnet.RequestPromoteRole req = new gnet.RequestPromoteRole();
					req.rid = id;
					req.grade = Singleton<GameUser>.Instance.m_gift.gifts[id] + 1;
					MainStart.manager.SendProtocol(req);
				});
            }
            else
            {
				// A positive price means a Money purchase. Zero or less falls through to the gem
				// cost.
				int money = role.price;
				if (money > 0)
                {
                    if (Singleton<GameUser>.Instance.Money < money)
                    {
                        MainStart.ShowError(ServerCodeDB.GetCodeInfo(102));
                        return;
                    }
					else
						MainStart.ShowError(ServerCodeDB.GetCodeInfo(1002, money), () =>
						{
							gnet.RequestPromoteRole req = new gnet.RequestPromoteRole();
							req.rid = id;
							req.grade = 1;
							MainStart.manager.SendProtocol(req);
						});
                }
				else
				{
					// The gem purchase reports ERROR_CODE.NO_GEM and confirms with code 1004
					// instead of 1002.
					money = role.gem;
					if (Singleton<GameUser>.Instance.Gem < money)
					{
						MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM));
						return;
					}
					else
						MainStart.ShowError(ServerCodeDB.GetCodeInfo(1004, money), () =>
						{
							gnet.RequestPromoteRole req = new gnet.RequestPromoteRole();
							req.rid = id;
							req.grade = 1;
							MainStart.manager.SendProtocol(req);
						});
				}
            }
        }
    }   
}

public class getBoss:MonoBehaviour
{
    /// <summary>
    /// Sends a grade-1 promote request for GameStart.mo with no cost check or confirmation. It then
    /// hides this button and the sibling boss object, shows the sibling Button and clears its
    /// label.
    /// </summary>
    public void OnClick()
    {
        Debug.Log("getBoss!!!");
        int id = 0;
		if (GameStart.mo == null)
			return;
        if (!int.TryParse(GameStart.mo.ToString(), out id))
			return;
        Debug.Log("id:" + id);
        gnet.RequestPromoteRole req = new gnet.RequestPromoteRole();
        req.rid = id;
        req.grade = 1;
        MainStart.manager.SendProtocol(req);
        gameObject.SetActive(false);
        transform.parent.Find("boss").gameObject.SetActive(false);
        transform.parent.Find("Button").gameObject.SetActive(true);
        FuckUtils.FetchControl<UILabel>(transform.parent, "Button/Label").text = string.Empty;
    }
}

public class racerdetailEvents:MonoBehaviour
{
    public int id;

	/// <summary>
	/// Fills the level label, the upgrade price and up to four skill slots for role id, and returns
	/// the grade it used.
	/// </summary>
	public int FlushPage(int id)
	{
		int grade = 1;
		// TryGetValue leaves grade at 0 when id is not owned, so an unowned role is shown and
		// computed as grade 1.
		Singleton<GameUser>.Instance.m_gift.gifts.TryGetValue(id, out grade);
		if (grade == 0)
			grade = 1;
		FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/LV").text = "LV." + (grade == 0 ? (grade + 1) : grade);
		if (Singleton<GameUser>.Instance.m_gift.gifts.ContainsKey(id))
		{
			FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/Button/Sprite").spriteName = ServerCodeDB.GetCodeInfo(0);
			// The displayed upgrade price grade*200-100 equals what buyPromoteRole charges for
			// grade+1. At grade 2 it shows 300, the cost of grade 3.
			FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/Button/Label").text = (grade * 200 - 100).ToString();
		}
		Role role = RoleDB.GetRole(id);
		// skills is a '|'-separated list of skill ids. Slots past its length are hidden, and slots
		// whose child object is missing are skipped.
		string[] skls = role.skills.Split('|');
		for (int i = 0; i < 4; ++i)
		{
			Transform desc = GameStart.roledetailPanel.transform.Find("a/skill" + (i + 1));
			if (desc == null)
				continue;
			if (i < skls.Length)
			{
				Skill skill = SkillDB.GetSkill(int.Parse(skls[i]));
				desc.gameObject.SetActive(true);
				string[] param1 = skill.param.Split('|');
				string[] param2 = skill.up.Split('|');
				// param and up must have matching counts. Each value becomes param + up*(grade-1):
				// param 10 with up 2 at grade 4 gives 16. The values fill the {n} placeholders of
				// desc, and on a count mismatch the text is left as it was.
				if (param1.Length > 0 && param1.Length == param2.Length)
				{
					string[] pp = new string[param1.Length];
					for (int k = 0; k < param1.Length; ++k)
					{
						float pp1 = float.Parse(param1[k]);
						float pp2 = float.Parse(param2[k]);
						pp1 += (pp2 * (grade - 1));
						pp[k] = pp1.ToString();
					}
					FuckUtils.FetchControl<UILabel>(desc.transform, "skillinfo").text = string.Format(skill.desc, pp);
				}
				FuckUtils.FetchControl<UISprite>(desc.transform, "skilliconimg").spriteName = skill.imgasset;
			}
			else
				desc.gameObject.SetActive(false);
		}
		return grade;
	}

	/// <summary>
	/// Stores the current mo in last_mo so later clicks use it. It then refreshes the page for that
	/// id and sets the Button, boss and huode panels according to whether the role is owned and
	/// whether it is tied to a boss.
	/// </summary>
	void OnEnable()
    {
        Debug.Log("mo=" + GameStart.mo);
        Debug.Log("last_mo=" + GameStart.last_mo);
        if (GameStart.roledetailPanel == null)
            return;
		if (GameStart.mo != null)
			GameStart.last_mo = GameStart.mo;
        if (GameStart.last_mo == null)
            return;
		// A failed parse sets id to 0, which skips the refresh.
		int.TryParse(GameStart.last_mo.ToString(), out id);
        if (id > 0)
        {
			int grade = FlushPage(id);

            Role role = RoleDB.GetRole(id);
            if (role != null)
            {
                FuckUtils.FetchControl<UIButton>(GameStart.roledetailPanel.transform, "a/Button").gameObject.SetActive(true);
                FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss").gameObject.SetActive(false);
                FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/huode").gameObject.SetActive(false);
                FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/cheshouming").text = role.name;
                FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/cheshouimg").spriteName = role.imgasset;
                if (!Singleton<GameUser>.Instance.m_gift.gifts.ContainsKey(id))
                {
                    //宝物价格
                    if (role.bossid == -1)
                    {
                        FuckUtils.FetchControl<UIButton>(GameStart.roledetailPanel.transform, "a/Button").gameObject.SetActive(true);
                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss").gameObject.SetActive(false);
                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/huode").gameObject.SetActive(false);
                        // The button sprite name comes from code 0 for a Money price and code 1
                        // for a gem price, matching the currency buyPromoteRole charges.
                        if (role.price > 0)
                        {
                            FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/Button/Sprite").spriteName = ServerCodeDB.GetCodeInfo(0);
                            FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/Button/Label").text = role.price.ToString();
                        }
                        else
						{
							FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/Button/Sprite").spriteName = ServerCodeDB.GetCodeInfo(1);
                            FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/Button/Label").text = role.gem.ToString();
						}
                    }
                    else
                    {
                        // goodwill is a '|'-separated list of friendship thresholds, indexed by
                        // friendlevel.
                        BossDialog dialog = BossDialogDB.GetDialog(role.bossid);
                        string[] goodwill = dialog.goodwill.Split('|');
                        FuckUtils.FetchControl<UIButton>(GameStart.roledetailPanel.transform, "a/Button").gameObject.SetActive(false);
                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss").gameObject.SetActive(true);
                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/huode").gameObject.SetActive(false);
                        UILabel haogan = FuckUtils.FetchControl<UILabel>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/haogan");
                        UIProgressBar hgpb = FuckUtils.FetchControl<UIProgressBar>(GameStart.roledetailPanel.transform, "a/boss/haoganPB");

                        if (Singleton<GameUser>.Instance.allBossInfo.ContainsKey(role.bossid))
                        {
                            foreach (KeyValuePair<int, gnet.BossInfo> kvp in Singleton<GameUser>.Instance.allBossInfo)
                            {
                                if (kvp.Key == role.bossid)
                                {
                                    // Up to friendlevel 4 the bar shows friendship against that
                                    // level's threshold. For example, friendship 30 with goodwill
                                    // "50|100" at level 0 gives "30/50" and a value of 0.6. Above
                                    // 4, the boss panel is swapped for huode.
                                    if (kvp.Value.friendlevel <= 4)
                                    {
                                        haogan.text = kvp.Value.friendship + "/" + goodwill[kvp.Value.friendlevel < 5 ? kvp.Value.friendlevel : kvp.Value.friendlevel - 1];
                                        hgpb.value = (float)kvp.Value.friendship / int.Parse(goodwill[kvp.Value.friendlevel < 5 ? kvp.Value.friendlevel : kvp.Value.friendlevel - 1]);
                                        // All five hearts are hidden and rewound first, then the
                                        // first friendlevel hearts are shown and replayed, so
                                        // hearts from a previous role do not stay lit.
                                        for (int i = 1; i <= 5; i++)
                                        {
                                            FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/hgd/h" + i).gameObject.SetActive(false);
                                            FuckUtils.FetchControl<UITweener>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/hgd/h" + i).ResetToBeginning();
                                        }
                                        for (int i = 1; i <= kvp.Value.friendlevel; i++)
                                        {
                                            FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/hgd/h" + i).gameObject.SetActive(true);
                                            FuckUtils.FetchControl<UITweener>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/hgd/h" + i).Play();
                                        }
                                    }
                                    else
                                    {
                                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss").gameObject.SetActive(false);
                                        FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/huode").gameObject.SetActive(true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            //未解锁
                            haogan.text = 0 + "/" + goodwill[0];
                            // A boss missing from allBossInfo shows an empty bar against the first
                            // threshold and no hearts.
                            hgpb.value = 0;
                            for (int i = 1; i <= 5; i++)
                            {
                                FuckUtils.FetchControl<UISprite>(GameStart.roledetailPanel.transform, "a/boss/haoganPB/hgd/h" + i).gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }
}

public class racerpanelEvents:MonoBehaviour
{
    void OnEnable()
    {
        if (GameStart.roledetailPanel == null)
            return;
    }
    
}

public class roleSelectEvent:MonoBehaviour
{
    public int id;
    /// <summary>
    /// An id of 0 or less does nothing. An unowned role opens the detail view so it can be bought.
    /// An owned role is saved locally and made the selected role.
    /// </summary>
    public void OnClick()
    {
        if (id > 0)
        {
            if (!Singleton<GameUser>.Instance.m_gift.gifts.ContainsKey(id))
            {
                GameStart.Transmit(ViewIndex.ROLEDETAILVIEW, id);
            }
            else
            {
                Utils.SaveLocalRoleID(id);
                Singleton<GameUser>.Instance.SelectRole(id);
            }
        }
    }    
}

public class showDetail:MonoBehaviour
{
    public int id;
    public void OnClick()
    {
        GameStart.Transmit(ViewIndex.ROLEDETAILVIEW, id);
    }
}

public class raderClick:MonoBehaviour
{
    void Start(){}
    void Update(){}
    void OnClick()
    {
        // Looks for shitlist under the grandparent and plays its tween forward only if it is
        // found.
        UIPlayTween shittime = FuckUtils.FetchControl<UIPlayTween>(transform.parent.parent, "shitlist");
        if (shittime != null)
        {
            shittime.Play(true);
        }
    }
}

public class repair : MonoBehaviour
{
	private int aid = 0;

    public void OnClick()
    {
        // In ZUCHEVIEW the displayed vehicle's modification is sent before the repair cost is
        // worked out.
        if (GameStart.curr == ViewIndex.ZUCHEVIEW)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
        }
        VehicleModel vehicle = Singleton<GameUser>.Instance.DisplayVehicle;
        if (vehicle != null)
        {
            // The cost is missing durability times the grade ratio: MaxDura 100, Dura 60 and ratio
            // 1.5 give 60. Nothing happens at full durability.
            float dura = Singleton<GameUser>.Instance.MaxDura - Singleton<GameUser>.Instance.Dura;
            if (dura == 0)
                return;
            float money = dura;
            money *= GradeRatioDB.GetRatio(vehicle.m_grade);
            if (Singleton<GameUser>.Instance.Money < money)
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102));
                return;
            }
			// aid is kept in a field so the confirmation sends for the vehicle chosen here.
			// Resetting it to 0 afterwards makes any later run of the callback send nothing.
			aid = vehicle.m_aid;
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(1001,money),() =>{
				if (aid > 0)
				{
					Debug.Log("fasong");
					gnet.RequestRepair req = new gnet.RequestRepair();
					req.vid = aid;
					req.aid = 0;
					MainStart.manager.SendProtocol(req);
					aid = 0;
					money = 0;
				}
			}
            );
        }
    }
}
