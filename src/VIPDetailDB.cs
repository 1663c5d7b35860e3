/*
 * Caches VIP detail rows as a list, and a map from VIP id to that id's privilege rows from
 * VIPAuthorityDB. currentVipLevel uses the list to turn experience into a level and the next
 * level's threshold. GetVIPDetail() with no argument means the cached list, while
 * GetVIPDetail(int) reads one row straight from the table.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


public class VIPDetailDB : BaseDB
{
    public static JObject data = new JObject();//详细数据
    #region 获取VIP信息 和 VIP特权信息
    private static Dictionary<int, List<VIPAuthority>> vipMap = new Dictionary<int, List<VIPAuthority>>();
    private static List<VIPDetail> vipList = new List<VIPDetail>();
    public static VIPDetail getVIPDetail(int id)
    {
        // Scans the cached list, building it on first use. Returns null for an unknown id.
        foreach (var item in GetVIPDetail())
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }

    public static List<VIPDetail> GetVIPDetail(bool flush = false)
    {
        if (vipList.Count == 0 || flush)
        {
            vipList.Clear();
            foreach (JObject item in data.ToArray())
            {
                VIPDetail vip = JsonConvert.DeserializeObject<VIPDetail>(item.ToString());
                vipList.Add(vip);
            }
        }
        return vipList;
    }
    public static VIPDetail GetVIPDetailByLevel(int level)
    {
        return GetDataById<VIPDetail>("level", level, data);
    }

    public static Dictionary<int, List<VIPAuthority>> GetVipMap(bool flush = false)
    {
        if (vipMap.Count == 0 || flush)
        {
            // A flush overwrites entries by id without clearing, so ids removed from the table
            // keep their old entries.
            foreach (JObject item in data.ToArray())
            {
                VIPDetail vip = JsonConvert.DeserializeObject<VIPDetail>(item.ToString());
                vipMap[vip.id] = VIPAuthorityDB.GetVIPAuthority(vip.id);//获取VIP ID对应 的 VIP特权
            }
        }
        return vipMap;
    }

    #endregion
    public static VIPDetail GetVIPDetail(int id)
    {
        return GetDataById<VIPDetail>(id, data);
    }
    public class VIPLevel
    {
        public int level = 0;
        public int maxExp = 0;
    }
    /// <summary>
    /// Finds the highest level whose exp threshold is at or below exp, then takes the next level's
    /// threshold as maxExp. For example, with thresholds level 1 = 0, level 2 = 100 and level 3 =
    /// 300, an exp of 150 gives level 2 and maxExp 300.
    /// </summary>
    public static VIPLevel currentVipLevel(int exp)
    {
        VIPLevel vip_level = new VIPLevel();
        foreach (VIPDetail item in GetVIPDetail())
        {
            // Levels start from 0, so only levels above 0 can be chosen.
            if (item.exp <= exp && item.level > vip_level.level)
            {
                vip_level.level = item.level;
            }
        }


        foreach (VIPDetail item in GetVIPDetail())
        {
            if (item.level == vip_level.level + 1)
            {
                // maxExp stays 0 at the top level, or when the next level is missing.
                vip_level.maxExp = item.exp;
            }
        }
        return vip_level;
    }
} 
