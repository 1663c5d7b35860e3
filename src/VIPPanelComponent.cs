/*
 * VIPView works out the current VIP level and progress from the user's VIP experience, then fills
 * the page for a chosen level. Previous and next buttons are enabled only when those levels exist
 * in the detail table. Each VIPToPage button holds a target level that showVipByLevel rewrites on
 * every redraw, so a click pages by calling showVipByLevel again.
 */
using UnityEngine;
using System.Collections.Generic;

public class VIPToPage : MonoBehaviour {

	public int toLevelPage;
	
	public void OnClick() {
		GameStart.VIPPanel.GetComponent<VIPView>().showVipByLevel(toLevelPage);
	}
}
public class VIPView : MonoBehaviour {

	public UILabel vipLevel;
	public UILabel upNextLevelGem;
	public UILabel nextLevel;
	public UILabel vipLevel2;
	public UILabel vipNote;
	public UILabel nextVipLevel;
	public UILabel lestVipLevel;
	public UIButton lestVIPBut;
	public UIButton nextVIPBut;
	public UIProgressBar VIPExp;
	public GameObject title;
	public GameObject titleMax;


	void OnEnable() {
		showVipView();
	}

	public void test(gnet.ReturnGetVipLevel rgv) {
		Debug.LogError(rgv.gemnum);
	}

	public void showVipView() {
		int userVipExp = Singleton<GameUser>.Instance.vipExp;

		VIPDetailDB.VIPLevel vl = VIPDetailDB.currentVipLevel(userVipExp);
		// A maxExp of zero marks the top level: the max title is shown and progress is skipped,
		// which also avoids dividing by zero.
		bool isMax = (vl.maxExp == 0?true:false);

		this.vipLevel.text = vl.level+"";
		if(isMax) {

			NGUITools.SetActive(title, false);
			NGUITools.SetActive(titleMax, true);
		} else {
			NGUITools.SetActive(title, true);
			NGUITools.SetActive(titleMax, false);

			// Example: 300 experience against a maxExp of 500 gives a bar of 0.6 and shows 200
			// still needed.
			this.VIPExp.value = userVipExp / (vl.maxExp*1.0f);
			this.upNextLevelGem.text = (vl.maxExp-userVipExp)+"";
			this.nextLevel.text = (vl.level+1)+"";
		}
		showVipByLevel(vl.level);
	}

	/// <summary>
	/// Refreshes only the labels and buttons that are assigned, so pages that lack some of them
	/// still work.
	/// </summary>
	public void showVipByLevel(int level) {
		bool eBefor = existVipLevel(level-1);
		if(nextVipLevel!=null) {
			nextVipLevel.text = "VIP"+(level+1);
			NGUITools.SetActive(nextVipLevel.gameObject, eBefor);
		}

		if(null!=vipNote) {
			VIPDetail vd = VIPDetailDB.GetVIPDetailByLevel(level);
			vipNote.text = vd.note;
		}

		if(null!=vipLevel2) {
			vipLevel2.text = "VIP"+level;
		}
			
		
		if(null!=lestVIPBut) {
			lestVIPBut.isEnabled = eBefor;
			// The button's target is rewritten here, so a later click goes to the neighbour of the
			// page now shown.
			lestVIPBut.GetComponent<VIPToPage>().toLevelPage = level-1;
		}
		if(lestVipLevel!=null) {
			lestVipLevel.text = "VIP"+(level-1);
			NGUITools.SetActive(lestVipLevel.gameObject, eBefor);
		}
		eBefor = existVipLevel(level+1);
		if(nextVIPBut!=null) {
			nextVIPBut.isEnabled = eBefor;
			nextVIPBut.GetComponent<VIPToPage>().toLevelPage = level+1;	
		}
	}

	/// <summary>
	/// Does a linear scan of the detail list and returns false for any level with no row, such as
	/// -1 or a level past the top.
	/// </summary>
	public bool existVipLevel(int level) {
		List<VIPDetail> list = VIPDetailDB.GetVIPDetail();
		foreach(VIPDetail vd in list) {
			if(vd.level==level) {
				return true;
			}
		}
		return false;
	}
}
