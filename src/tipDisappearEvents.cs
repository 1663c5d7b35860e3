/*
 * Clicking hands MainStart's shared tip panel to GameStart.TransmitDlg.
 */
using UnityEngine;

public class tipDisappearEvents : MonoBehaviour {
    public void OnClick()
    {
        GameStart.TransmitDlg(MainStart.tipPanel);
    }
}
