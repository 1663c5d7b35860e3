/*
 * Clicking switches shangchengPanel to its center4wd child, hiding apshangdian, centerpeijian and
 * niudanpanel.
 */
using UnityEngine;

public class vehicleclick : MonoBehaviour
{

    void OnClick()
    {
        GameStart.shangchengPanel.transform.Find("apshangdian").gameObject.SetActive(false);
        GameStart.shangchengPanel.transform.Find("center4wd").gameObject.SetActive(true);
        GameStart.shangchengPanel.transform.Find("centerpeijian").gameObject.SetActive(false);
		GameStart.shangchengPanel.transform.Find("niudanpanel").gameObject.SetActive(false);
    }
}
