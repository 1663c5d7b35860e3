/*
 * Reads the account label and password input from the login panel and rejects the click if either
 * is blank after trimming. Otherwise it records them in LoginHelper and starts a GoPlay login.
 */
using UnityEngine;

public class EngLoginEvents : MonoBehaviour {
    public void OnClick() {
        string userName = FuckUtils.FetchControl<UILabel>(GameStart.loginPanel.transform, "input/idinput/account/Label").text.Trim();
        string password = FuckUtils.FetchControl<UIInput>(GameStart.loginPanel.transform, "input/pwdinput/pwd").value.Trim();

        if (userName == string.Empty || password == string.Empty) {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(50010));
            return;
        }
        // The credentials are recorded before GoPlayLogin is called, so they are already in place
        // when that login starts.
        LoginHelper.Instance.InputUserInfo(userName, password, LoginOperateType.Login);
        GoPlayManager.instance.GoPlayLogin(userName, password);
    }
}
