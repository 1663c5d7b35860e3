/*
 * Decides whether the current hour falls inside a configured meal window, and loads the meal
 * entries sorted by their sort field. Both caches are built on first use. eatTimes is never
 * rebuilt afterwards, while getEatList rebuilds on flush.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


public class EatDB : BaseDB
{
    private static List<Eat> eatList = new List<Eat>();

    public static JObject data = new JObject();

    /// <summary>
    /// Parsed once from system property 3. Later changes to that property are not picked up.
    /// </summary>
    private static string[] eatTimes = null;

    public static bool canEat()
    {
        if (eatTimes==null)
        {
            string time = SystemPropertyDB.getValue(3);
            // The format is "start-end" windows separated by '|'. The start hour is inclusive and
            // the end hour exclusive, so "11-13|17-19" is open at hour 12 but closed at hour 13.
            eatTimes = time.Split('|');
        }
        // Uses the hour of TimeCount.dt rather than the device clock.
        int currentHour = TimeCount.dt.Hour;
        bool result = false;
        foreach (var item in eatTimes)
        {
            string[] times = item.Split('-');
            if (int.Parse(times[0]) <= currentHour && currentHour < int.Parse(times[1]))
            {
                result = true;
            }
        }
        return result;
    }

    public static Eat GetDataById(int id)
    {
        return GetDataById<Eat>(id, data);
    }

    /// <summary>
    ///  通知吃饭时间
    /// </summary>
    /// <returns></returns>
    public static List<Eat> getEatList(bool flush = false)
    {
        if (flush || eatList.Count == 0)
        {
            eatList.Clear();
            foreach (JObject item in data.ToArray())
            {
                Eat eat = JsonConvert.DeserializeObject<Eat>(item.ToString());
                eatList.Add(eat);
            }
            // Sorts in ascending sort order. Ties keep no guaranteed order, because List.Sort is
            // not stable.
            eatList.Sort(new EatComparer());
        }
        return eatList;
    }

    public class EatComparer : IComparer<Eat>
    {
        /// <summary>
        /// Orders by sort only: 1 when left is greater, 0 when equal, -1 otherwise.
        /// </summary>
        public int Compare(Eat left, Eat right)
        {
            if (left.sort > right.sort)
            {
                return 1;

            }
            else if (left.sort == right.sort)
            {
                return 0;

            }
            return -1;

        }
    }

}
