/*
 * With ae set, a click opens the hcitemdetail dialog and fills its left area from ae; with ae
 * null, the click is ignored.
 */
using UnityEngine;

public class HCDetail : MonoBehaviour {
    public AccEntity ae;
    public void OnClick()
    {
        if (ae == null)
        {
            return;
        }
        GameStart.TransmitDlg(GameStart.hcitemdetail);
        Transform trans = GameStart.hcitemdetail.transform.Find("left");

        FuckUtils.ShowDetailPanel(ae, trans,false);
        
    }
}
