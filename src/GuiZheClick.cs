/*
 * Shows the assigned guiZhe object when this object is clicked.
 */
using UnityEngine;

public class GuiZheClick : MonoBehaviour {

    public Transform guiZhe;

    void OnClick()
    {
        guiZhe.gameObject.SetActive(true);
    }



}
