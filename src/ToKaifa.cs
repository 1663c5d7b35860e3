/*
 * When clicked in the assembly view, first sends the displayed vehicle's changes, then switches to
 * the develop view.
 */
using UnityEngine;
public class ToKaifa : MonoBehaviour
{

    void OnClick()
    {
        if (GameStart.curr == ViewIndex.ZUCHEVIEW)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
        }
        GameStart.Transmit(ViewIndex.DEVELOP, null, true);
    }

}
