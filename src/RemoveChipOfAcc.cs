/*
 * Clears the chip from a part. sendRemove requires the part's property 20 to be positive, asks for
 * confirmation, checks the gem balance, then sends the clear request. success applies the server's
 * answer by zeroing properties 20 to 27 of the stored part and refreshing the item view chosen by
 * inFlag. inFlag and the matching piee or qhpiee must be set before sendRemove, as ToQiangHua does
 * for mode 2.
 */
using System;
using gnet;
using UnityEngine;

public class RemoveChipOfAcc : MonoBehaviour {
    public AccEntity m_ae;
    public PartItemEntityEvents piee = null;
    public QiangHuaPartItemEntityEvents qhpiee = null;
    public int inFlag;//0为什么都不管 1为组车 2为强化
    private static Action nn;
    private static Action np;

    /// <summary>
    /// Nothing is sent in mode 0, or when the item view for the mode is missing.
    /// </summary>
    public void sendRemove()
    {
        if (inFlag == 1 && piee == null)
            return;
        if (inFlag == 2 && qhpiee == null)
            return;
        if (inFlag == 0)
            return;
        float chip = 0;
        m_ae.m_realacc.property.TryGetValue(20, out chip);
        if(chip<=0)
        {
            // 不能扣除到负数    
            nn = delegate() { MainStart.ShowError(ServerCodeDB.GetCodeInfo(20016), null); };
            // The message appears after a 0.2 second delay through GameHelper.
            GameHelper.Instance.Invoke(nn, 0.2f);
            return;
        }
        MainStart.ShowError(SystemPropertyDB.getValue(82), delegate()
        {
            // The gems are checked when the confirmation callback runs, not when the dialog opens.
            // int.Parse throws FormatException if system property 81 is not an integer.
            if (Singleton<GameUser>.Instance.Gem < int.Parse(SystemPropertyDB.getValue(81)))
            {
                //钻石不够
                np = delegate() { MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null); };
                GameHelper.Instance.Invoke(np, 0.2f);
                return;
            }
            MainStart.manager.SendProtocol(new RequestClearAccChip(m_ae.m_aid));
        });
    }

    /// <summary>
    /// A reply for any aid other than m_ae's shows error 50000 and shuts the client down.
    /// </summary>
    public void success(int accid)
    {
        if (m_ae.m_aid == accid)
        {
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[25] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[21] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[22] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[24] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[23] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[26] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[27] = 0;
            Singleton<GameUser>.Instance.m_vehicles.accs[accid].property[20] = 0;
            if (inFlag == 1 && piee != null)
            {
                piee.m_ae.m_realacc = Singleton<GameUser>.Instance.m_vehicles.accs[accid];
                piee.OnClick();
            }
            else if (inFlag == 2 && qhpiee != null)
            {
                qhpiee.m_ae.m_realacc = Singleton<GameUser>.Instance.m_vehicles.accs[accid];
                qhpiee.OnClick();
                // The upgrade mode also refreshes both upgrade detail displays from m_ae.
                QiangHuaDetail.setQianghua(m_ae);
                QiangHuaDetail.setMainQiangHua(m_ae);
            }
        }
        else
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(50000), null);
            MainStart.Shutdown(true, true);
        }
    }
}
