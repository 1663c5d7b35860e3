/*
 * Claims a mail's reward. It sends a read-mail request when a mail is set, then plays the nearest
 * parent panel's tween in reverse, even when no mail is set.
 */
using UnityEngine;

public class getAwards : MonoBehaviour {
    /// <summary>
    /// 邮件类型2，有奖券的邮箱先把他设置成getAwards（）;
    /// </summary>
    public gnet.MH mail;

    /// <summary>
    /// 调用
    /// </summary>
    public void getAward() {

        if (mail != null) {
            gnet.RequestReadMail req = new gnet.RequestReadMail();
            req.mailid = mail.id;
            MainStart.manager.SendProtocol(req);
        }

        UIPanel panel = NGUITools.FindInParents<UIPanel>(transform);
        if (panel != null) {
            UIPlayTween pt = panel.GetComponent<UIPlayTween>();
            if (pt != null)
                pt.Play(false);
        }
    }

}
