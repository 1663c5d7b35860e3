/*
 * Shared holder of the credentials and operation type for the current login attempt, plus GoPlay
 * session fields; the login buttons write into it before they start a login.
 */
using UnityEngine;

/// <summary>
/// 非商业版帐号登陆类.
/// </summary>
public class LoginHelper {

    private static LoginHelper _instance = null;

    private LoginHelper() { }

    /// <summary>
    /// The instance is created on first access, and the private constructor keeps it the only one.
    /// </summary>
    public static LoginHelper Instance {
        get {
            if (_instance == null) {
                _instance = new LoginHelper();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 当前正在操作的操作.
    /// </summary>
    public LoginOperateType CurrLoginOperateType { get; private set; }

    /// <summary>
    /// 用户名.
    /// </summary>
    public string UserName { get; private set; }

    /// <summary>
    /// 密码.
    /// </summary>
    public string Password { get; private set; }

    //以下是engame的通讯相关.
    public string EngGoPlaySession { get; set; }
    public int EngGoPlayId { get; set; }


    /// <summary>
    /// All three values are overwritten together, so each call replaces any earlier user's
    /// credentials and operation type.
    /// </summary>
    public void InputUserInfo(string userName, string password, LoginOperateType loginType = LoginOperateType.Login) {
        this.UserName = userName;
        this.Password = password;
        this.CurrLoginOperateType = loginType;
    }

    public void SetOperateType(LoginOperateType operateType) {
        this.CurrLoginOperateType = operateType;
    }
}
