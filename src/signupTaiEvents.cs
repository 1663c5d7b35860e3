/*
 * Runs the same checks as signupEvents on the signupPanel_tai fields: empty account or password,
 * entries from Utils.invalidstringset, then password match. Each failure shows a server code
 * message. Valid input goes to LoginHelper as a Create operation, then the manager creates the
 * role.
 */
using UnityEngine;
using System;

public class signupTaiEvents : MonoBehaviour {
	public void OnClick()
	{
		String tempAccountVal = FuckUtils.FetchControl<UILabel>(GameStart.signupPanel_tai.transform, "input/idinput/account/Label").text.Trim();		
		String tempPwdVal = FuckUtils.FetchControl<UIInput>(GameStart.signupPanel_tai.transform, "input/pwdinput/pwd").value.Trim();
		String tempPwdVal2 = FuckUtils.FetchControl<UIInput>(GameStart.signupPanel_tai.transform, "input/pwdinput2/pwd").value.Trim();
		// Blank input stops with error 105.
		if(tempAccountVal == String.Empty || tempPwdVal == String.Empty){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(105));
			return;
		}
		// Error 98 for any invalidstringset entry found in the account or password.
		foreach( String Item in Utils.invalidstringset){
			if(tempAccountVal.Contains(Item) || tempPwdVal.Contains(Item)){
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(98));				
				return;
			}
		}
		// A password repeated differently gives error 106.
		if(tempPwdVal !=tempPwdVal2){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(106));				
			return;
		}
		LoginHelper.Instance.InputUserInfo( tempAccountVal, tempPwdVal, LoginOperateType.Create );	
		MainStart.manager.CreateRole();
	}
}
