/*
 * On click, passes mChipDetail.currentAccChip to QiangHuaDetail.setChip.
 */
using UnityEngine;

public class ChipSelected : MonoBehaviour {

    public ChipDetail mChipDetail;

    public void OnClick()
    {
        QiangHuaDetail.setChip(mChipDetail.currentAccChip);
    }
}
