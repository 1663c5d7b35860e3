/*
 * Turns a rank among a total into a bonus percent, and a percent into a reward count, by reading
 * the JSON tier table in its stored order. Both lookups stop at the first fitting tier, so the
 * tiers must be stored in ascending "percent" order for the smallest fitting tier to win.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class AdditionalTeamziyuanPrizeDB : BaseDB
{
	public static JObject data = new JObject();
	public static AdditionalTeamziyuanPrize Get(int id)
	{
		return GetDataById<AdditionalTeamziyuanPrize>(id, data);
	}

	/// <summary>
	/// 获取加成上限
	/// </summary>
	/// <returns>The max percent.</returns>
	public static int GetMaxPercent()
	{
		// Assumes tiers step by 10 percent from zero. For example, 6 tiers give (6 - 1) * 10 = 50.
		return (data.ToArray().Count() - 1) * 10;
	}

	/// <summary>
	/// 获取加成百分比
	/// </summary>
	/// <param name="rank">Rank.</param>
	/// <param name="totalNum">Total number.</param>
	public static int GetPercent(int rank, int totalNum)
	{
		int percent = 0;
		// Rank 0 means unranked, so it gets no bonus.
		if (rank == 0)
		{
			return 0;
		}
		foreach (JObject item in data.ToArray())
		{
			int curPercent = int.Parse(item["percent"].ToString());
			// The tier covers the top curPercent of totalNum, rounded up. For example, percent 10
			// with totalNum 25 gives ceil(2.5) = 3, so ranks 1 to 3 get 10.
			int curMaxRank = (int)Math.Ceiling(curPercent / 100f * totalNum);
			if (rank > curMaxRank)
			{
				continue;
			}
			percent = curPercent;
			break;
		}
		// Stays 0 when the rank falls beyond every tier.
		return percent;
	}

	public static int GetSpadeNum(int percent)
	{
		int num = 0;
		// A zero percent earns nothing. A percent above every tier also falls through to 0.
		if (percent == 0)
		{
			return 0;
		}
		foreach (JObject item in data.ToArray())
		{
			int curPercent = int.Parse(item["percent"].ToString());
			if (curPercent < percent)
			{
				continue;
			}
			num = int.Parse(item["num"].ToString());
			break;
		}
		return num;
	}
}
