/*
 * Opens the saodang panel and stores the sibling map's mapid in RequestSaoDang.CurrentMapId.
 */
using UnityEngine;

public class ToSaoDang : MonoBehaviour
{
    void OnClick()
    {
        GameStart.TransmitDlg(GameStart.saodangPanel);
        int mapId = transform.parent.Find("map").GetComponent<mapstart>().mapid;
        RequestSaoDang.CurrentMapId = mapId;
    }
}
