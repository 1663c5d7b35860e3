/*
 * On click, switches the shop panel to its part section by hiding the other three sections, then
 * asks the shop panel to run peijianInit.
 */
using UnityEngine;

public class peijianclick : MonoBehaviour
{
    void OnClick()
    {
        GameStart.shangchengPanel.transform.Find("niudanpanel").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("apshangdian").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("center4wd").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("centerpeijian").gameObject.SetActive(true);
        GameStart.shangchengPanel.SendMessage("peijianInit");
    }
}
