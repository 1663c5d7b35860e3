/*
 * Shows message 1005 with the part name; the callback passed with it deletes the part and clears
 * the selection. The detail panel is hidden in every case.
 */
using UnityEngine;

public class diuqiEvents : MonoBehaviour {

    public AccEntity now = null;

    public void OnClick()
    {
        if (now != null)
        {
            bool isBig = MainStart.ShowError(ServerCodeDB.GetCodeInfo(1005, now.m_acc.name)
                , () =>
                {
                    Singleton<GameUser>.Instance.DelAcc(now.m_aid);
                    now = null;
                }
            );

            // A false result drops the selection at once instead of leaving it for the callback.
            if (isBig == false)
            {
                now = null;
            }
        }
        GameStart.detailPanel.gameObject.SetActive(false);
    }

}
