/*
 * Builds display pages of AP store entries from the item table and caches them in apStoreList.
 * Part items also get their detail row. Pages are rebuilt only when the cache is empty or a flush
 * is requested. getApStoreById searches only that cache, so it returns null until
 * apStoreDataToList has run.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

public class ApStoreDB : BaseDB
{
    public static JObject apStoreItemData = new JObject();
    public static JObject apStorePartDetailData = new JObject();

    /// <summary>
    /// Each inner list is one page, in the item table's order.
    /// </summary>
    private static List<List<ApStore>> apStoreList = new List<List<ApStore>>();

    /// <summary>
    /// Linear scan over every cached page. It returns the first entry whose item id matches.
    /// </summary>
    public static ApStore getApStoreById(int id)
    {
        foreach (List<ApStore> list in apStoreList)
        {
            foreach (ApStore apStore in list)
            {
                if (apStore.mApStoreItem.id == id)
                {
                    return apStore;
                }
            }
        }

        return null;
    }

    public static ApStorePartDetail GetApStorePartDetail(int id)
    {
        return GetDataById<ApStorePartDetail>(id, apStorePartDetailData);
    }

    /// <summary>
    /// Pass flush = true after the item tables change. Otherwise the first built pages are returned
    /// unchanged.
    /// </summary>
    public static List<List<ApStore>> apStoreDataToList(bool flush = false)
    {
        if (apStoreList.Count == 0 || flush)
        {
            apStoreList.Clear();
            // i counts the items on the open page; j is the current page size.
            int i = 0;
            int j = 0;
            List<ApStore> apStoreListTemp = new List<ApStore>();

            foreach (JObject item in apStoreItemData.ToArray())
            {
                ApStore apStore = new ApStore();
                ApStoreItem apStoreItem = JsonConvert.DeserializeObject<ApStoreItem>(item.ToString());
                apStore.mApStoreItem = apStoreItem;
                i++;
                // The item type sets the page size, and that size stays in force for later items
                // of an unlisted type. For example, two type-11 items form one page of 2, and a
                // type-333 item starts pages of 9.
                switch (apStoreItem.itemType)
                {
                    case 11: //活动
                        j = 2;
                        break;
                    case 8: //优惠
                        j = 2;
                        break;
                    case 333: //普通配件
                        j = 9;
                        // Part entries reuse the item id to find their detail row.
                        apStore.mApStorePartDetail = GetApStorePartDetail(apStoreItem.id);
                        break;
                    case 13: //天价配件
                        j = 4;
                        apStore.mApStorePartDetail = GetApStorePartDetail(apStoreItem.id);
                        break;
                    default:
                        break;
                }
                apStoreListTemp.Add(apStore);
                // A page closes when i reaches j. Items after the last closed page form a final partial page.
                // Because j starts at 0, a first item of another type closes a page by itself.
                if (i >= j)
                {
                    i = 0;
                    apStoreList.Add(apStoreListTemp);
                    apStoreListTemp = new List<ApStore>();
                }
            }
            // Keeps the trailing items that never filled a page.
            if (apStoreListTemp.Count > 0)
            {
                apStoreList.Add(apStoreListTemp);
            }

        }
        return apStoreList;
    }

}
