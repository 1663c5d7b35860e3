/*
 * Binds a Facebook account on the server, either as a new user or to an existing account. NewUser
 * sends binding type 1 with empty credentials. ExistUser shows the input form, and
 * ExistUserBinding reads that form and sends binding type 2.
 */
using System;
using UnityEngine;

public class FBSign : MonoBehaviour
{
  private string account = string.Empty;
  private string pwd = string.Empty;

  private void Start()
  {
  }

  public void NewUser()
  {
    this.ServerBinding(1, string.Empty, string.Empty);
  }

  public void ExistUser()
  {
    ((Component) this.transform.Find("bandinginput")).gameObject.SetActive(true);
  }

  public void ExistUserBinding()
  {
    this.account = ((Component) this.transform.Find("bandinginput/idinput")).GetComponentInChildren<UIInput>().value.Trim();
    this.pwd = ((Component) this.transform.Find("bandinginput/pwdinput")).GetComponentInChildren<UIInput>().value.Trim();
    // Both fields are trimmed first, so input made only of spaces counts as empty and shows server
    // code 105's message instead of sending.
    if (this.account == string.Empty || this.pwd == string.Empty)
    {
      Debug.Log((object) "error...");
      MainStart.ShowError(ServerCodeDB.GetCodeInfo(105), (Callback) null);
    }
    else
    {
      // The credentials go to LoginHelper as a login before the binding request is sent.
      LoginHelper.Instance.InputUserInfo(this.account, this.pwd, LoginOperateType.Login);
      this.ServerBinding(2, this.account, this.pwd);
    }
  }

  private void ServerBinding(int type, string account = "", string pwd = "")
  {
    // FB_Login is set before the request is sent, for every binding type.
    FBSignupEvents.FB_Login = true;
    gnet.RequestThirdPartyBinding data = new gnet.RequestThirdPartyBinding();
    data.thirdpartyid = Utils.GetFBAccount();
    data.token = Utils.GetFBToken();
    data.thirdpartytype = 1;
    data.bindingtype = type;
    data.account = account;
    data.password = pwd;
    MainStart.manager.SendProtocol(data);
    // The log holds the third-party id, binding type and account, but not the password.
    Debug.Log((object) ("Request Binding..." + data.thirdpartyid + ":" + (object) data.bindingtype + ":" + data.account));
  }
}
