/*
 * Uses the same blank-field check as EngLoginEvents, but reads from the separate loginPanel_tai
 * panel and finishes through the manager's Login instead of GoPlay.
 */
using UnityEngine;

public class TaiLoginEvents : MonoBehaviour {
	public void OnClick() {
        string userName = FuckUtils.FetchControl<UILabel>(GameStart.loginPanel_tai.transform, "input/idinput/account/Label").text.Trim();
        string password = FuckUtils.FetchControl<UIInput>(GameStart.loginPanel_tai.transform, "input/pwdinput/pwd").value.Trim();
        Debug.Log("acc:" + userName);

        if (userName == string.Empty || password == string.Empty) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(50010));
            return;
        }
        LoginHelper.Instance.InputUserInfo(userName, password, LoginOperateType.Login);
        MainStart.manager.Login();
	}
}
