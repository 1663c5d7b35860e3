/*
 * Clicking hides this object's parent. center_part is shown only when system property 115 is "1",
 * and newniudan only when 116 is "1". niudanpanelInit.InitTime is then called.
 */
using UnityEngine;

public class eggbgclick : MonoBehaviour
{
    void OnClick()
    { 
        if (SystemPropertyDB.getValue(115) == "1")
        {
            GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/center_part").gameObject.SetActive(true);            
        }

        if (SystemPropertyDB.getValue(116) == "1")
        {
            GameStart.shangchengPanel.transform.Find("niudanpanel/niudanfenyePanel/newniudan").gameObject.SetActive(true);
        }
        
        transform.parent.gameObject.SetActive(false);
        niudanpanelInit panel = FuckUtils.FetchControl<niudanpanelInit>(GameStart.shangchengPanel.transform, "niudanpanel");
        panel.InitTime();
    }
}
