/*
 * Clicking hides this object's parent and shows the sv list under apshangdian again.
 */
using UnityEngine;

public class ChipEggBgClick : MonoBehaviour {
    void OnClick()
    {
        NGUITools.SetActive(GameStart.shangchengPanel.transform.Find("apshangdian/sv").gameObject,true);
        transform.parent.gameObject.SetActive(false);
    }

}
