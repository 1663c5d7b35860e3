/*
 * Switches the shop to the apshangdian page by showing it and hiding center4wd, centerpeijian and
 * niudanpanel. eggclick is its counterpart for niudanpanel.
 */
using UnityEngine;

public class apclick : MonoBehaviour {
    void OnClick()
    {
        GameStart.shangchengPanel.transform.Find("apshangdian").gameObject.SetActive(true);
        GameStart.shangchengPanel.transform.Find("center4wd").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("centerpeijian").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("niudanpanel").gameObject.SetActive(false);
    }
}
