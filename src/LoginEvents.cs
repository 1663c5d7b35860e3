/*
 * Copies the trimmed account and password from the login panel into LoginHelper and starts the
 * manager's login; unlike the other login buttons, it does not reject blank fields.
 */
using UnityEngine;
public class LoginEvents : MonoBehaviour {
	/// <summary>
	/// 点击登录按钮.
	/// </summary>
	public void OnClick() {
        string userName = FuckUtils.FetchControl<UILabel>(GameStart.loginPanel.transform, "input/idinput/account/Label").text.Trim();
        string password = FuckUtils.FetchControl<UIInput>(GameStart.loginPanel.transform, "input/pwdinput/pwd").value.Trim();
        LoginHelper.Instance.InputUserInfo(userName, password, LoginOperateType.Login);
        MainStart.manager.Login();
	}
}
