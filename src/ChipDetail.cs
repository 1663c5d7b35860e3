/*
 * Shows one chip's stats on a detail card, or "???" placeholders when no chip is shown.
 */
using UnityEngine;

public class ChipDetail : MonoBehaviour {
	public UILabel name;
	public UILabel jishu;
	public UILabel zhixian;
	public UILabel jiasu;
	public UILabel guowan;
	public UILabel naijiu;
	public UILabel papo;
	public UILabel dianliang;
	public UILabel cp;
	public UILabel zhongliang;
	
	public UISprite img;
	public UISprite level;

    public AccChip currentAccChip;
	//选择配件之后，goback改变选中框.
	public UIButton selectedBut;
	
	/// <summary>
	/// Stores ac in currentAccChip, fills the labels from ChipDB by ac.id, hides the "wen" child
	/// and enables selectedBut. NoneChip reverses the last two steps and leaves currentAccChip
	/// unchanged.
	/// </summary>
	public void showChip(AccChip ac)
	{
        currentAccChip = ac;
        // This local cp hides the cp label field, so the label is reached through this.cp below.
        Chip cp = ChipDB.GetChip(ac.id);
        name.text = cp.name;
        img.atlas = FuckUtils.GetAtlasByCarpartType(12);
        level.spriteName = ChipDB.GetSprintName(cp.levelSprite);
		img.spriteName = cp.image + string.Empty;

        // Adding string.Empty turns each numeric chip field into label text.
        jishu.text = cp.jisu + string.Empty;
        zhixian.text = cp.zhixian + string.Empty;
        jiasu.text = cp.jiasu + string.Empty;
        guowan.text = cp.guowan + string.Empty;
        naijiu.text = cp.naijiu + string.Empty;
        papo.text = cp.papo + string.Empty;
        dianliang.text = cp.dianliang + string.Empty;
        zhongliang.text = cp.zhongliang + string.Empty;
        this.cp.text = "CP:" + cp.cp;
		
		Transform goback = transform.Find("wen");
		if(goback != null)
		{
			NGUITools.SetActive(goback.gameObject,false);
		}
		
		if(selectedBut != null)
		{
			selectedBut.isEnabled = true;
		}
		
	}
	
	public void NoneChip()
	{
		// Every stat shows "???" and CP shows 0. The sprites are cleared by setting an empty
		// sprite name.
		name.text ="???";
		level.spriteName = string.Empty;
		img.spriteName = string.Empty;
		jishu.text = "???";
		zhixian.text = "???";
		jiasu.text = "???";
		guowan.text = "???";
		naijiu.text = "???";
		papo.text = "???";
		dianliang.text = "???";
		zhongliang.text = "???";
		cp.text = "CP:0";
		Transform goback = transform.Find("wen");
		if(goback != null)
		{
			NGUITools.SetActive(goback.gameObject,true);
		}
		
		if(selectedBut != null)
		{
			selectedBut.isEnabled = false;
		}		
	}
}
