/*
 * Disables its UIButton whenever it is enabled. A click shows message 20011 once currentKaifa
 * reaches currentMaxKaifa, and otherwise calls QiangHuaDetail.sendAccChip.
 */
using UnityEngine;

public class OnClickQianghua : MonoBehaviour {

    void OnEnable() {
        this.GetComponent<UIButton>().isEnabled = false;
    }

    public void OnClick()
    {
        if (QiangHuaDetail.currentKaifa >= QiangHuaDetail.currentMaxKaifa)//强化按钮
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(20011), null);//开发度已满
        }
        else if (QiangHuaDetail.currentKaifa < QiangHuaDetail.currentMaxKaifa)
        {
            QiangHuaDetail.sendAccChip();
        }
    }
}
