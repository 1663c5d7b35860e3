/*
 * Caches trophy achievement definitions by id from the JSON table, and keeps the user's progress
 * from the last server reply. IdOrderBy joins the two to produce an id order with unfinished
 * achievements first and finished ones last, each group in ascending id order. GetAaDataMap must
 * be given a reply before progress exists; calling it without one returns the last stored map.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using gnet;

public class AwardArchivementDB : BaseDB
{
	public static JObject data = new JObject();

	private static Dictionary<int, AwardArchivement> aaMap = new Dictionary<int, AwardArchivement>();//所有的奖杯成就
	private static Dictionary<int, int> aaDataMap = new Dictionary<int, int>();//用户
	public static AwardArchivement GetAwardArchivement(int id)
	{
		// Throws KeyNotFoundException for an id that is not in the definitions.
		return GetAAMap()[id];
	}

	public static Dictionary<int, AwardArchivement> GetAAMap(bool flush = false)
	{
		// A definition id repeated in the table makes Add throw.
		if (aaMap.Count == 0 || flush)
		{
			aaMap.Clear();
			foreach (JObject item in data.ToArray())
			{
				AwardArchivement laohuji = JsonConvert.DeserializeObject<AwardArchivement>(item.ToString());
				aaMap.Add(laohuji.id, laohuji);
			}
		}
		return aaMap;
	}

	public static Dictionary<int, int> GetAaDataMap(ReturnUserAchievementInfo _RUAI = null)
	{
		if (_RUAI != null)
		{
			// A new reply replaces all earlier progress. An id listed in both collections makes
			// Add throw.
			aaDataMap.Clear();
			foreach (KeyValuePair<string, int> kv in _RUAI.availablestatistics)
			{
				aaDataMap.Add(int.Parse(kv.Key), kv.Value);
			}
			foreach (string keys in _RUAI.notstatistics)
			{
				int key = int.Parse(keys);
				// Ids in notstatistics are given their required count as progress, so IdOrderBy
				// treats them as finished.
				aaDataMap.Add(key, AwardArchivementDB.GetAwardArchivement(key).ACount);
			}
		}
		return aaDataMap;
	}

	public static int[] IdOrderBy()
	{
		int[] awardIds = new int[GetAAMap().Count];

		List<int> overAwards = new List<int>();
		List<int> unoverAwards = new List<int>();

		// 排序
		awardIds = Sort(GetAAMap().Keys.ToArray());
		Debug.LogError("!!!!!!!!!! ids = " + awardIds);

		for (int j = 0; j < awardIds.Length; j++)
		{
			int awardId = awardIds[j];
			int required = AwardArchivementDB.GetAAMap()[awardId].ACount;
			int progress = 0;
			// An id with no progress entry keeps progress 0. An achievement whose ACount is 0
			// therefore still counts as finished.
			AwardArchivementDB.GetAaDataMap().TryGetValue(awardId, out progress);
			if (progress >= required)
			{
				overAwards.Add(awardId);
			}
			else
			{
				unoverAwards.Add(awardId);
			}
		}

		// Unfinished ids come first, then finished ones. Each group keeps the ascending order from
		// Sort.
		unoverAwards.AddRange(overAwards);

		return unoverAwards.ToArray();
	}

	/// <summary>
	/// 插入排序
	/// </summary>
	/// <param name="list">数组</param>
	/// <returns>有序数组</returns>
	private static int[] Sort(int[] list)
	{
		// Sorts the array in place in ascending order and returns the same array. For example, 5,
		// 2, 9 becomes 2, 5, 9.
		for (int i = 1; i < list.Length; i++)
		{
			int temp = list[i];
			int j;
			for (j = i; j > 0 && list[j - 1] > temp; j--)
			{
				list[j] = list[j - 1];
			}
			list[j] = temp;
		}
		return list;
	}
}
