/*
 * Click handler for a part cell in the bag grid. It hands this cell and its part to the
 * RemoveChipOfAcc detail panel, moves the tutorial on when taskid is 1, then shows the part
 * details and clears the part's "new" mark.
 */
using UnityEngine;
using gnet;

public class PartItemEntityEvents : MonoBehaviour
{
    public AccEntity m_ae = null;

    public void OnClick()
    {
        RemoveChipOfAcc detailPanel
            = GameStart.detailPanel.GetComponent<RemoveChipOfAcc>();
        detailPanel.piee = this;
        detailPanel.m_ae = m_ae;
        // The panel receives this cell even when m_ae is null; only the detail display below needs
        // a part.
        detailPanel.inFlag = 1;

        if(Singleton<GameUser>.Instance.taskid == 1)
        {
            // 见到底盘配件，跳转
            // 压制
            if ((Utils.Edition == 0) || (Utils.Edition == 1))
            {
                GameStart.xinshouyindao.GetComponent<xinshouyindaoPanelEvents>().transmit();
            }
            else if (Utils.Edition == 2)
            {
                GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
            }
        }

        // 如配件信息
        if (m_ae != null)
        {
            FuckUtils.ShowDetail(m_ae, true, true);

            // The key is the part id followed by the role id as text, and a value of 1 marks the
            // part as new in the grid.
            if (PlayerPrefs.GetInt(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id) == 1)
            {
                PlayerPrefs.DeleteKey(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id);
                if (transform.Find("new").gameObject.active)
                {
                    transform.Find("new").gameObject.SetActive(false);
                }
            }
        }
    }
}
