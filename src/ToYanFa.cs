/*
 * Switches to the blueprint view when clicked.
 */
using UnityEngine;

public class ToYanFa : MonoBehaviour
{
    void OnClick()
    {
        GameStart.Transmit(ViewIndex.BLUEPRINT, null, true);
    }
}
