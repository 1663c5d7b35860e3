/*
 * Each click raises scdetailPanel's shuliang quantity by one, stopping at 999. The label must hold
 * an integer for int.Parse.
 */
using UnityEngine;

public class add : MonoBehaviour {
    void OnClick()
    {
        UILabel shuliang = FuckUtils.FetchControl<UILabel>(GameStart.scdetailPanel.transform, "ietm/shuliang");
        int num = int.Parse(shuliang.text);
        if (num >= 999)
        {
            return;
        }
        shuliang.text = (num + 1).ToString();
    }
}
