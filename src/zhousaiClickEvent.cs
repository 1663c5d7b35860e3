/*
 * Opens zhousaixiangxiPanel for one mail, passing the MH to its getAwards component and writing
 * the title and the gold, gem and Ap amounts that mailgridview.Add stored here.
 */
using UnityEngine;
using gnet;

public class zhousaiClickEvent : MonoBehaviour
{
	public MH mail;

	public string str;
	public int goldNum;
	public int apNum;
	public int gemNum;

	public void OnClick()
	{
		if(mail!=null)
		{
			getAwards _getAward = GameStart.zhousaixiangxiPanel.gameObject.GetComponent<getAwards>();
			_getAward.mail = mail;

		}
		if(str!=null)
		{
			// Wraps the title in NGUI color markup so it renders green; amounts never set show 0.
			string name = "[00ff00]"+str+"[-]";
			FuckUtils.FetchControl<UILabel>(GameStart.zhousaixiangxiPanel.gameObject, "windows/youjianneirong/chengji").text = name;
			FuckUtils.FetchControl<UILabel>(GameStart.zhousaixiangxiPanel.gameObject, "windows/youjianneirong/jiangli/gold/Label").text = goldNum.ToString();
			FuckUtils.FetchControl<UILabel>(GameStart.zhousaixiangxiPanel.gameObject, "windows/youjianneirong/jiangli/gem/Label").text = gemNum.ToString();
			FuckUtils.FetchControl<UILabel>(GameStart.zhousaixiangxiPanel.gameObject, "windows/youjianneirong/jiangli/jjd/Label").text = apNum.ToString();
		}

		GameStart.TransmitDlg(GameStart.zhousaixiangxiPanel);
	}
}
