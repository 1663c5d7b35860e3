/*
 * Select button: moves the entity last handed to it into the accessory slot and redraws the centre
 * panel.
 */
using UnityEngine;

public class QiangHuaSelected : MonoBehaviour
{
    public AccEntity CurrentSelectedAE = null;

    void OnClick()
    {
        QiangHuaDetail.setQianghua(CurrentSelectedAE);
        QiangHuaDetail.setMainQiangHua(CurrentSelectedAE);
    }
}
