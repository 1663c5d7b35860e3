/*
 * Runs the recycle screen. Selecting items adds to a score, and the score sets a grade letter, a
 * ring fill and whether recycling is allowed. ItemClick keeps cpCount and accs in step. HuiShou
 * sends the selected aids and sets state, which blocks further taps. ReturnHuiShou shows the
 * reward, plays the tween, removes the items locally and refreshes the grid. QueRen clears state
 * once its tween ends, ReturnHuiShouErr restores it on failure, and StartHC, run on enable, resets
 * everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeChengPanel : MonoBehaviour {
	
	public Transform fenshujiemian;
	public Transform jiangli;
	public UILabel jibie;
	public UILabel fengshu;
	public UISprite yuanquan;
	public Transform huishou;
	public Transform queren;
	public Transform getItem;
	public Transform shuoming;
	public Transform sguang;
	public Transform bg;
	public Transform back;
	
	private int cpCount;
	private UIPlayTween uiHCPlay;
	private List<AccEntity> accs = new List<AccEntity>();
	public bool state = false;
	
	public void ItemClick (AccEntity ae, bool selected) {
		int temp = (int)ae.m_acc.spendCP;
		// Battery parts count 1 instead of their spendCP.
		if(ae.m_acc.partType == (int)CarPartType.BATTERY)
		{
			temp = 1;
		}
		// Each level sprite name adds the bonus CPLVDB.GetPlus returns for tiers 1 to 5; any other
		// name adds nothing.
		int addLv = 0;
		if(ae.levelSprite == "lv da")
			addLv = CPLVDB.GetPlus(1);
		if(ae.levelSprite == "lan da")
			addLv = CPLVDB.GetPlus(2);
		if(ae.levelSprite == "zi da")
			addLv = CPLVDB.GetPlus(3);
		if(ae.levelSprite == "huangtiao")
			addLv = CPLVDB.GetPlus(4);
		if(ae.levelSprite == "hei da")
			addLv = CPLVDB.GetPlus(5);
		
		// Deselecting subtracts exactly what selecting added, so cpCount stays the sum over accs.
		if(selected)
		{
			cpCount += (temp+addLv);
			accs.Add(ae);
		}
		else
		{
			cpCount -= (temp+addLv);
			accs.Remove(ae);
		}
			
		// SetCpContent below sets this button again by score, so the 20-point threshold decides
		// its final state.
		if(accs.Count == 0)
			huishou.GetComponent<UIButton>().isEnabled = false;
		else
			huishou.GetComponent<UIButton>().isEnabled = true;
		SetCpContent(cpCount);
	}
	
	public void OnEnable() { 
		// Runs StartHC on the panel registered in GameStart, which may be this same instance.
		if(GameStart.hechengPanel != null)
		{ 
			GameStart.hechengPanel.GetComponent<HeChengPanel>().StartHC();
		}
	}
	
	public void HuiShou(Transform button)
	{
		button.GetComponent<UIButton>().isEnabled = false;
		back.GetComponent<UIButton>().isEnabled = false;
		// state stays true until QueRen's tween finishes or ReturnHuiShouErr runs.
		state = true;
		gnet.RequestRecycleItems pro = new gnet.RequestRecycleItems();
		List<int> temp = new List<int>();
		foreach(AccEntity ae in accs)
		{
			temp.Add(ae.m_aid);
		}
		pro.items = temp;
		MainStart.manager.SendProtocol(pro);
	}
	
	public void ReturnHuiShou(gnet.ReturnRecycleItems items)
	{
		Debug.Log("Return Hui Shou......");
		SetReward(items);
		uiHCPlay.enabled = true;
		uiHCPlay.Play(true);
		// The confirm object appears only after the play tween finishes.
		EventDelegate.Add(uiHCPlay.onFinished, delegate(){
			Debug.Log("Anime is over 1.");
			queren.gameObject.SetActive(true);
		});
		List<int> temp = new List<int>();
		foreach(AccEntity ae in accs)
		{
			// Only aids still present in the vehicle's accs are passed on to DelAccs.
			if(Singleton<GameUser>.Instance.GetVehicles.accs.ContainsKey(ae.m_aid))
			{
				Singleton<GameUser>.Instance.GetVehicles.accs.Remove(ae.m_aid);
				temp.Add(ae.m_aid);
			}
		}
		Singleton<GameUser>.Instance.DelAccs(temp);
		accs.Clear();
		cpCount=0;

		FuckUtils.UpdateHCScroll();
	}
	
	public void ReturnHuiShouErr()
	{
		back.GetComponent<UIButton>().isEnabled = true;
		state = false;
		accs.Clear();
		cpCount=0;
		SetCpContent(0);
		FuckUtils.UpdateHCScroll();
	}
	
	public void TuJian()
	{
		GameStart.TransmitDlg(GameStart.hechengtujianPanel);
	}
	
	public void QueRen()
	{
		SetCpContent(0);
		UIPlayTween uiplay = queren.GetComponent<UIPlayTween>();
		queren.gameObject.SetActive(false);
		// The back button and state come back only once queren's tween reports that it has
		// finished.
		EventDelegate.Add(uiplay.onFinished,delegate(){
			Debug.Log("Anime is over 2.");
			back.GetComponent<UIButton>().isEnabled = true;
			state = false;
			uiHCPlay.enabled = false;
		});
	}
	
	//StartHC，初始化数据
	public void StartHC () {
		Init ();
		InitListeners ();
	}
	
	//初始化
	void Init()
	{
		cpCount = 0;
		// A new list replaces any earlier selection.
		accs = new List<AccEntity>();
		SetCpContent(0);
		queren.gameObject.SetActive(false);
		state = false;
		
		uiHCPlay = GetComponentInChildren<UIPlayTween>();
		uiHCPlay.enabled = false;
		bg.gameObject.SetActive(false);
		FuckUtils.UpdateHCScroll();
	}
	
	//初始化监听
	void InitListeners()
	{

	}
	//分数变化
	void SetCpContent(int cp)
	{
		jibie.text = string.Empty;
		fengshu.text = string.Empty;
		yuanquan.fillAmount = 0;
		
		// GetLvInfo gives the grade at [0], from 1 to 7, and the ring fill at [1]. Grade 1 shows
		// no letter, and grades 2 to 7 show E to S.
		float b = CPLVDB.GetLvInfo(cp)[0];
		float a = CPLVDB.GetLvInfo(cp)[1];
		if(b == 1)
			jibie.text = string.Empty;
		if(b == 2)
			jibie.text = "E";
		if(b == 3)
			jibie.text = "D";
		if(b == 4)
			jibie.text = "C";
		if(b == 5)
			jibie.text = "B";
		if(b == 6)
			jibie.text = "A";
		if(b == 7)
			jibie.text = "S";
		
		
		fengshu.text = cp.ToString();
		if(b == 7)//s
		{
			sguang.gameObject.SetActive(true);
		}
		else
		{
			sguang.gameObject.SetActive(false);
		}
		// Recycling needs at least 20 points, e.g. a score of 19 keeps the button disabled.
		if(cp < 20)
		{
			this.huishou.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			this.huishou.GetComponent<UIButton>().isEnabled = true;
		}	
		
		
		yuanquan.fillAmount = a;
	}
	
	//设置奖励目标
	void SetReward(gnet.ReturnRecycleItems items)
	{	
		Transform target = jiangli.Find("gemandgold");
		Transform particleob = jiangli.Find("item");
		Transform particlelvob = jiangli.Find("lvsebiaoqian");
		target.active = false;
		particleob.active = false;
		particlelvob.active = false;
		
		Debug.Log(items.money+":"+items.gem+":"+items.equipment.id);
		// Currency takes the place of equipment. When both gem and money are non-zero, the label
		// and icon show gems, while both totals are still flushed.
		if(items.money != 0 || items.gem != 0)
		{
			target.active = true;
			if(items.gem != 0)
			{
				target.Find("gem").active = true;
				target.Find ("gold").active = false;
			}
			else
			{
				target.Find("gold").active = true;
				target.Find ("gem").active = false;
			}
			target.GetComponent<UILabel>().text = (items.gem != 0)?items.gem.ToString():items.money.ToString();
			if(items.gem != 0)
				Singleton<GameUser>.Instance.FlushGem(items.gem);
			if(items.money != 0)
				Singleton<GameUser>.Instance.FlushMoney(items.money);
		}
		else
		{
			// Otherwise the equipment is installed for the user, and its icon, grade sprite and
			// entity are shown through HCDetail.
			particleob.active = true;
			particlelvob.active = true;
			gnet.Acc ac = items.equipment;
			UISprite img = particleob.GetComponent<UISprite>();
			CarPart carpart= CarPartDB.GetModelAssetInfo(ac.id);
			
			Singleton<GameUser>.Instance.InstallPart(ac);
			AccEntity ae = new AccEntity(ac.id, carpart, ac, false);
			AccEntity.RetriveProperty(ac, out ae.levelSprite, ae.property);
			img.atlas = FuckUtils.GetAtlasByCarpartType(ae.m_acc.partType);
			img.spriteName = AssetDB.GetCarpartUrl(ae.m_acc.imgAsset, ae.m_acc.assetType);
			particlelvob.GetComponent<UISprite>().spriteName = ae.levelSprite;
			
			HCDetail item = getItem.GetComponent<HCDetail>();
			item.ae = ae;
		}
	}
}
