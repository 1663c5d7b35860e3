/*
 * Click handler that opens the CP panel through GameStart.TransmitDlg.
 */
using UnityEngine;

public class cpclick : MonoBehaviour 
{

    void OnClick()
    {
        GameStart.TransmitDlg(GameStart.cpPanel);
    }
}
