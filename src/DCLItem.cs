/*
 * List entry that keeps a nickname, shows it on its name label, and on click hands it to the panel
 * before calling ShowAccetp.
 */
using UnityEngine;

public class DCLItem : MonoBehaviour {
    public SheJiaoPanel panel;
    private string nickName;

    public  void  SetData(string data)
    {
        this.nickName = data;
        transform.Find("name").GetComponent<UILabel>().text = data;
    }

    void OnClick()
    {
         panel.curSelNickName = nickName;
         panel.ShowAccetp();
    }
}
