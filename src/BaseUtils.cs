/*
 * Holds a role's derived racing stats as plain floats and builds four of them (maxcp, wsta, zsta,
 * psta) from the role's JSON property object. AddProps walks role.prop key by key, setting each
 * stat from its base key and adding its growth key times (level - 1). SubProps walks the same keys
 * and subtracts those amounts. Reset zeroes every field so one instance can be rebuilt. FanpaiCard
 * only pairs a card id with a gnet.Acc value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections;

public class ExtraProp
{
    public float acc;
    public float burst;
    public float wsta; //轮胎防具
    public float zsta; //轴承，（重量）
    public float psta; //跑道，跑伤倍数
    
    //辅助
    public float mass; //总重，计算距离，超越车的时候用
    public float greenpower; //绿能，计算起始能量
    public float greendura;

    public float maxcp;   //最大CP
    public float spendcp; //消费CP

    public float power;    //能量
    public float maxpower; //最大能量

    public float dura;    //奥值
    public float maxdura; //最大奥值

    public ExtraProp() { }

    /// <summary>
    /// Zeroes all fourteen fields, including the auxiliary and current/max pairs that AddProps
    /// never touches.
    /// </summary>
    public void Reset()
    {
        acc = 0;
        burst = 0;
        wsta = 0;
        zsta = 0;
        psta = 0;
        mass = 0;
        greenpower = 0;
        greendura = 0;
        maxcp = 0;
        spendcp = 0;
        power = 0;
        maxpower = 0;
        dura = 0;
        maxdura = 0;
    }
    //角色总属性 附加
    public void AddProps(Role role,int level)
    {
        // Base values count as level 1 and growth applies per level above it. Example: cp=100,
        // cpgrow=5, level 3 gives level 2 and maxcp = 100 + 5*2 = 110; at level 1 growth adds
        // nothing.
        level--;
        IEnumerator iter = role.prop.Properties().GetEnumerator();
        while(iter.MoveNext()){
            JProperty p = (JProperty)iter.Current;
            // Trimming and lower-casing lets " CP" or "Cp" match; keys that match none of the
            // eight names are skipped.
            string name = p.Name.Trim().ToLower();
            if (name == "cp")
            {
                // Base keys assign rather than add, so the result depends on JSON property order:
                // a growth key read before its base key is overwritten by the base.
                maxcp = p.Value.ToObject<float>();
            }
            else if (name == "cpgrow")
            {
                  maxcp += p.Value.ToObject<float>() * level;
            }
            else if (name == "wsta")
            {
                wsta = p.Value.ToObject<float>();
            }
            else if (name == "wstagrow")
            {
                wsta += p.Value.ToObject<float>() * level;
            }
            else if (name == "zsta")
            {
                zsta = p.Value.ToObject<float>();
            }
            else if (name == "zstagrow")
            {
                zsta += p.Value.ToObject<float>() * level;
            }
            else if (name == "psta")
            {
                psta = p.Value.ToObject<float>();
            }
            else if (name == "pstagrow")
            {
                psta += p.Value.ToObject<float>() * level;
            }
        }
    }

    //去掉这个角色的所有总属性 目前用在查看别人资料的界面上
    public void SubProps(Role role, int level)
    {
        // Uses the same level - 1 factor as AddProps. After AddProps with the same role and level,
        // the four stats drop back to zero rather than to any earlier value, because AddProps
        // assigned the base.
        level--;
        IEnumerator iter = role.prop.Properties().GetEnumerator();
        while (iter.MoveNext())
        {
            JProperty p = (JProperty)iter.Current;
            // Logs every property of the role, matched or not.
            UnityEngine.Debug.Log("name:" + p.Name + ", value:" + p.Value);
            string name = p.Name.Trim().ToLower();
            if (name == "cp")
            {
                maxcp -= p.Value.ToObject<float>();
            }
            else if (name == "cpgrow")
            {
                maxcp -= p.Value.ToObject<float>() * level;
            }
            else if (name == "wsta")
            {
                wsta -= p.Value.ToObject<float>();
            }
            else if (name == "wstagrow")
            {
                wsta -= p.Value.ToObject<float>() * level;
            }
            else if (name == "zsta")
            {
                zsta -= p.Value.ToObject<float>();
            }
            else if (name == "zstagrow")
            {
                zsta -= p.Value.ToObject<float>() * level;
            }
            else if (name == "psta")
            {
                psta -= p.Value.ToObject<float>();
            }
            else if (name == "pstagrow")
            {
                psta -= p.Value.ToObject<float>() * level;
            }
        }
    }    
}

public class FanpaiCard
{
    public int card_id;
    public gnet.Acc card_acc;
    public FanpaiCard(int card_id,gnet.Acc card_acc)
    {
        this.card_id  = card_id;
        this.card_acc = card_acc;
    }
}
