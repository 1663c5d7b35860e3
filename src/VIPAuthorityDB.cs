/*
 * Answers how much of a privilege a VIP level grants. It goes through VIPDetailDB's map from VIP
 * id to privilege rows, and returns the value of the first row for the level whose authorityId
 * equals the requested type, or 0 when the level or privilege is absent. GetVIPAuthority gives
 * every row whose VIPId matches.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class VIPAuthorityDB : BaseDB
{
    public static JObject data = new JObject();

    /// <summary>
    /// VIP的特权
    /// </summary>
    public enum AuthorityType
    {
        JINGLIMAX = 1001, //精力上限
        BUYJINGLIMAXCOUNT = 1002,//购买精力次数
        SHAODANGMAXCOUNT = 1003,//烧胎次数
        CARPORTMAX = 1004,// 车库上限
        EVERYDAYFREECOUNT = 1005,// 每日免费赛次数
        BUYBOSSCDMAXCOUNT = 1006,// 花米CD时间购买次数
        FRIENDGIVECOUNT = 1007,// 好友赠送精力上限
        BAGMAXCOUNT = 1009 //背包最大容量
    }
    public static int GetValueByLevelAndType(int level, AuthorityType type)
    {
        foreach (var item in VIPDetailDB.GetVipMap())
        {
            // The map is keyed by VIP id, so each key's detail row is fetched to compare levels.
            VIPDetail _vip = VIPDetailDB.getVIPDetail(item.Key);
            if (_vip.level == level)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    if (item.Value[i].authorityId == (int)type)
                    {
                        return item.Value[i].value;
                    }
                }
            }
        }
        return 0;
    }

    public static List<VIPAuthority> GetVIPAuthority(int vip_id)
    {
        // Rows are matched on the "VIPId" field, so one VIP id can yield several privileges.
        return GetDatasById<VIPAuthority>("VIPId", vip_id, data);
    }

}
