/*
 * Swaps the part in the detail panel onto the display vehicle: old is uninstalled and now is
 * installed, but only if the CP budget still holds. It also resets the type filter label to the
 * all-types entry and moves the tutorial on when taskid is 1. Either part may be null, which makes
 * the swap a plain install or a plain removal.
 */
using UnityEngine;
using gnet;

public class changeEvents : MonoBehaviour
{

    public AccEntity old = null;
    public AccEntity now = null;

    public void OnClick()
    {
        Debug.LogError("Tester 重置下拉");
        GameStart.zuchePanel.transform.Find("right/fenleiPanel/Popup List/Label").GetComponent<UILabel>().text=SystemPropertyDB.getValue(33);
        if (Singleton<GameUser>.Instance.taskid == 1)
        {
            Singleton<GameUser>.Instance.taskid++;

            MainStart.manager.SendProtocol(new RequestUpdateTaskInfo());

            // 压制
            if ((Utils.Edition == 0) || (Utils.Edition == 1))
            {
                GameStart.xinshouyindao.SendMessage("transmit");
            }
            else if (Utils.Edition == 2)
            {
                GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
            }
        }

        // Capacity and spending are both computed as if the swap had already happened: capacity
        // adds now's maxCP and drops old's.
        float maxCp = Singleton<GameUser>.Instance.MaxCp
            + ((now == null) ? 0 : now.m_acc.maxCP) 
            - ((old == null) ? 0 : old.m_acc.maxCP);

        float spend = 0;

        if (now != null)
        {
            float now_justification = 0;
            float now_suspension = 0;
            // Property entries 16 and 27 add to a part's CP cost when they are present; a missing
            // entry counts as 0.
            now.m_realacc.property.TryGetValue(16, out now_justification);
            now.m_realacc.property.TryGetValue(27, out now_suspension);
            spend = now.m_acc.spendCP + now_justification + now_suspension;
        }

        float old_spend = 0;
        if (old != null)
        {
            float old_justification = 0;
            float old_suspension = 0;
            old.m_realacc.property.TryGetValue(16, out old_justification);
            old.m_realacc.property.TryGetValue(27, out old_suspension);

            old_spend = old.m_acc.spendCP + old_justification + old_suspension;
        }

        // Example: SpendCp is 40, now costs 10+2 and old costs 8, so spendCp is 44. With a maxCp
        // of 43, the swap is refused.
        float spendCp = Singleton<GameUser>.Instance.SpendCp + spend - old_spend;

        if (spendCp > maxCp)
        {
            Debug.Log("cp:" + maxCp + ", scp:" + spendCp);
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(101), null);
            // Both selections are cleared on every exit, so a later click cannot reuse a stale
            // pair.
            old = null;
            now = null;
            Singleton<GameUser>.Instance.FlushBriefAttribute();
            GameStart.detailPanel.gameObject.SetActive(false);
            return;
        }

        if (old != null)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.UninstallCarpart(old.m_aid);
        }

        if (now != null)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.InstallCarPart(now.m_aid,
                                                                       now.m_acc);
        }

        Singleton<GameUser>.Instance.FlushTop();
        Singleton<GameUser>.Instance.FlushZuChe(0);

        old = null;
        now = null;
        GameStart.detailPanel.gameObject.SetActive(false);
    }
}
