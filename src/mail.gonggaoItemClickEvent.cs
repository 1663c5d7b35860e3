/*
 * Opens the mail detail dialog and fills its body label with the announcement text from GonggaoDB.
 */
using UnityEngine;

public class gonggaoItemClickEvent : MonoBehaviour {
	
	public void OnClick(){
		GameStart.TransmitDlg (GameStart.youjianxiangxiPanel);
		FuckUtils.FetchControl<UILabel> (GameStart.youjianxiangxiPanel.gameObject, "windows/sv/Grid/youjianneirong").text 
			= GonggaoDB.GetGonggaoneirong ();

	}
}
