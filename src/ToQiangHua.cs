/*
 * Opens the upgrade view, first sending the displayed vehicle's changes when leaving the assembly
 * view. It sets up the shared chip remover for upgrade mode. When a chip detail source is set, it
 * also carries the current chip over to the upgrade view's chip dialog.
 */
using UnityEngine;

public class ToQiangHua : MonoBehaviour
{
    public ChipDetail mChipDetail = null;
    public void OnClick()
    {
        if (GameStart.curr == ViewIndex.ZUCHEVIEW)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
        }
        // Puts the detail panel's RemoveChipOfAcc into mode 2 with no item view, so sendRemove
        // does nothing until a qhpiee is assigned.
        RemoveChipOfAcc rcoa = GameStart.detailPanel.GetComponent<RemoveChipOfAcc>();
        rcoa.qhpiee = null;
        rcoa.inFlag = 2;
        GameStart.Transmit(ViewIndex.QIANGHUA, null, true);
        if(mChipDetail!=null)
        {
            QiangHuaDetail.setChip(mChipDetail.currentAccChip);
            Transform t = GameStart.qiangHua.transform.Find("1itemright/Chipdetailpanel");
            if (t != null)
            {
                ChipDetail c = t.GetComponent<ChipDetail>();
                GameStart.TransmitDlg(t.GetComponent<UIPanel>());
                c.showChip(mChipDetail.currentAccChip);
            }
            // After the chip is shown in the upgrade view, this simulates a click on the bg
            // control of the assembly panel's chip detail.
            FuckUtils.FetchControl<detailpanelEvents>(GameStart.zuchePanel.transform.Find("right/Chipdetailpanel"), "bg").OnClick();
        }
    }
}
