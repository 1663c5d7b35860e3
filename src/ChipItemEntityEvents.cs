/*
 * Click handler for a chip cell: it opens the chip detail panel for the chip it holds and clears
 * that chip's "new" mark for the current role.
 */
using UnityEngine;

public class ChipItemEntityEvents : MonoBehaviour
{
    public AccChip m_ac = null;
    public Transform cdp;
    public void OnClick()
    {
        if (m_ac != null)
        {
            if (cdp == null)
            {
                // The panel is looked up only while the field is null, and the result is cached
                // for later clicks.
                cdp = GameStart.zuchePanel.transform.Find("right/Chipdetailpanel");
            }
            if (cdp != null)
            {
                ChipDetail cd = cdp.GetComponent<ChipDetail>();

                GameStart.TransmitDlg(cdp.GetComponent<UIPanel>());

                cd.showChip(m_ac);

                // The PlayerPrefs key is the chip id followed by the role id as text. For example,
                // chip 12 and role 345 give "12345". A stored value of 1 marks the chip as new.
                if (PlayerPrefs.GetInt(m_ac.id.ToString() 
                    + Singleton<GameUser>.Instance.m_br.id) == 1)
                {
                    PlayerPrefs.DeleteKey(m_ac.id.ToString() 
                        + Singleton<GameUser>.Instance.m_br.id);

                    if (transform.Find("new").gameObject.active)
                    {
                        transform.Find("new").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
