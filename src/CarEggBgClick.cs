/*
 * Clicking hides this object's parent and shows the egg panel's center_car page.
 */
using UnityEngine;

public class CarEggBgClick : MonoBehaviour {
    void OnClick()
    {
        GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_car").gameObject.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

}
