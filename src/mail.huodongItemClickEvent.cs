/*
 * On click, gives this item's mail to the huodong detail panel and fills that panel; nothing
 * happens when mail is null.
 */
using UnityEngine;
public class huodongItemClickEvent : MonoBehaviour {
    public gnet.MH mail;
    public void OnClick()
    {
        if (mail != null)
        {
            huodongEvent he = GameStart.huodongxiangxiPanel.gameObject.GetComponent<huodongEvent>();
            he.mail = mail;
            he.SetPanel();
           
      
        }
    }
}
