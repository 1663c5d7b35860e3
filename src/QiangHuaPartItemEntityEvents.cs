/*
 * Handles a click on one accessory entry in the enhancement grid. It registers the entry and its
 * entity with the detail panel's RemoveChipOfAcc, shows the entity in the left info panel, enables
 * the select button and gives it the entity.
 */
using UnityEngine;

public class QiangHuaPartItemEntityEvents : MonoBehaviour {
    public AccEntity m_ae;
    public void setM_ae(AccEntity _ae)
    {
        m_ae = _ae;
    }
	public void OnClick () {
        RemoveChipOfAcc RemovechipObj = GameStart.detailPanel.GetComponent<RemoveChipOfAcc>();
        RemovechipObj.qhpiee = this;
        RemovechipObj.m_ae = m_ae;
        RemovechipObj.inFlag = 2;
        if (m_ae != null)
        {
            QiangHuaDetail.shouDetail(m_ae);
            FuckUtils.FetchControl<UIButton>(GameStart.qiangHua.transform, "0itemright/leftinfo/xuanzhe").isEnabled = true;
            FuckUtils.FetchControl<QiangHuaSelected>(GameStart.qiangHua.transform, "0itemright/leftinfo/xuanzhe").CurrentSelectedAE = m_ae;
            // The PlayerPrefs key is m_aid followed by the player's m_br id. A stored 1 is deleted
            // and the grandparent grid refreshed.
            if(PlayerPrefs.GetInt(m_ae.m_aid.ToString()+Singleton<GameUser>.Instance.m_br.id) == 1)
            {
                PlayerPrefs.DeleteKey(m_ae.m_aid.ToString() + Singleton<GameUser>.Instance.m_br.id);
                QianghuaItemGrid grid = transform.parent.parent.GetComponent<QianghuaItemGrid>();
                grid.flushGridVal();
            }
        }

	}
}
