/*
 * Confirms role creation. It reads the trimmed name from the name panel's input label, shows error
 * 98 and stops if the name is empty or fails Utils.IsValidString, and otherwise sends
 * RequestCreateRole.
 */
using UnityEngine;
using gnet;

public class confirmEvents : MonoBehaviour {
	
	public void OnClick(){

		#region 请求修改名字
		RequestCreateRole requestCreateRole = new RequestCreateRole();
		requestCreateRole.name = FuckUtils.FetchControl<UILabel>(GameStart.namePanel.transform,"input/idinput/account/Label").text.Trim();
		if(requestCreateRole.name == string.Empty || !Utils.IsValidString(requestCreateRole.name))
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(98));
			return;
		}
		MainStart.manager.SendProtocol( requestCreateRole );
		#endregion
	}
}
