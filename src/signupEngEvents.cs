/*
 * Validates the English signup form and starts account creation. The account label, both password
 * inputs, and the email and referral inputs are read and trimmed, then checked in order. The first
 * failing check shows its message and returns. Passing input goes to LoginHelper as a Create
 * operation, after which the manager creates the role.
 */
using UnityEngine;
using System;

public class signupEngEvents : MonoBehaviour {
	public void OnClick()
	{
		String tempAccountVal = FuckUtils.FetchControl<UILabel>(GameStart.signupEngPanel.transform, "input/idinput/account/Label").text.Trim();		
		String tempPwdVal = FuckUtils.FetchControl<UIInput>(GameStart.signupEngPanel.transform, "input/pwdinput/pwd").value.Trim();
		String tempPwdVal2 = FuckUtils.FetchControl<UIInput>(GameStart.signupEngPanel.transform, "input/pwdinput2/pwd").value.Trim();
        String tempEmailVal = FuckUtils.FetchControl<UIInput>(GameStart.signupEngPanel.transform, "input/email/pwd").value.Trim();
        String tempRefferalVal = FuckUtils.FetchControl<UIInput>(GameStart.signupEngPanel.transform, "input/referral/pwd").value.Trim();
        // An empty account or password gives error 105.
        if(tempAccountVal == String.Empty || tempPwdVal == String.Empty){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(105));
			return;
		}

        // Trimmed lengths 3 to 20 pass, e.g. "ab" fails and "abc" passes.
        if (tempAccountVal.Length < 3 ||  tempAccountVal.Length > 20)
        {
            MainStart.ShowError("Account between 3-20");
            return;
        }
        // A password of 3 or more characters passes.
        if (tempPwdVal.Length < 3)
        {
            MainStart.ShowError("Password > 3 chars");
            return;
        }
        // Any Utils.invalidstringset entry inside the account or password gives error 98, before
        // passwords are compared.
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
