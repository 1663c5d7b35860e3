/*
 * Validates the signup panel's account and two password fields, all trimmed, then hands account
 * and password to LoginHelper as a Create operation before the manager creates the role. Checks
 * run in order, and the first failure shows its server code message and returns.
 */
using UnityEngine;
using System;

public class signupEvents : MonoBehaviour {
	public void OnClick()
	{
		String tempAccountVal = FuckUtils.FetchControl<UILabel>(GameStart.signupPanel.transform, "input/idinput/account/Label").text.Trim();		
		String tempPwdVal = FuckUtils.FetchControl<UIInput>(GameStart.signupPanel.transform, "input/pwdinput/pwd").value.Trim();
		String tempPwdVal2 = FuckUtils.FetchControl<UIInput>(GameStart.signupPanel.transform, "input/pwdinput2/pwd").value.Trim();
		// Empty fields give error 105 and stop here.
		if(tempAccountVal == String.Empty || tempPwdVal == String.Empty){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(105));
			return;
		}
		// Any Utils.invalidstringset entry inside the account or password gives error 98. This
		// runs before the match check, so mismatched passwords containing such an entry still show
		// 98.
		foreach( String Item in Utils.invalidstringset){
			if(tempAccountVal.Contains(Item) || tempPwdVal.Contains(Item)){
					MainStart.ShowError(ServerCodeDB.GetCodeInfo(98));				
				return;
			}
		}
		gnet.SignUp signup = new gnet.SignUp();
		// A password repeated differently gives error 106.
		if(tempPwdVal !=tempPwdVal2){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(106));				
			return;
		}
		signup.account = tempAccountVal;
		signup.password = tempPwdVal;
		LoginHelper.Instance.InputUserInfo( tempAccountVal, tempPwdVal, LoginOperateType.Create );	
		MainStart.manager.CreateRole();
	}
}
