/*
 * Fills the ranking panel and re-requests rankings. WorldRank and FriendRank send RequestRanks or
 * RequestFriendRanking for the mapid kept from the last FlushRank, and set phb_request. FlushRank
 * stores the mapid, places the scroll view, clears the grid, adds one row per rank with its
 * challenge and info buttons filled in, and then lays out the grid again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class paihangpanel : MonoBehaviour {
	public GameObject prefab;
	/// <summary>
	/// Stays 0 until FlushRank runs, and the two request methods send whatever value it holds.
	/// </summary>
	int mapid;

    /// <summary>
    /// 判断是否正在请求排行榜
    /// </summary>
    public static bool phb_request = false;
	/// <summary>
	/// 全球排行榜
	/// </summary>
	public void WorldRank()
	{
        paihangpanel.phb_request = true;
		gnet.RequestRanks paihang = new gnet.RequestRanks();
		paihang.mapid = mapid;
		Debug.Log("request mapid:" + mapid);
		MainStart.manager.SendProtocol(paihang);
	}

	/// <summary>
	/// 好友排行榜
	/// </summary>
	public void FriendRank()
	{
        paihangpanel.phb_request = true;
        gnet.RequestFriendRanking paihang = new gnet.RequestFriendRanking();
        paihang.mapid = mapid;
        Debug.Log("request mapid:" + mapid);
        MainStart.manager.SendProtocol(paihang);
	}

    /// <summary>
    /// 根据排行榜类型填充排行榜
    /// </summary>
    /// <param name="mapid">地图id</param>
    /// <param name="ranks">排行榜数据</param>
    /// <param name="type">好友排行榜，全球排行榜，周赛排行榜</param>
	public void FlushRank(int mapid, List<gnet.Rank> ranks,int type)
	{
		this.mapid = mapid;
		UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.paimingPanel.transform, "center/sv/grid");
		if(grid != null)
		{
            //设置ScrollView 的中心点始终在左上角
            UIScrollView sview = grid.transform.parent.GetComponent<UIScrollView>();
            if (sview != null)
            {
                // Fixed position 65 and clip offset -123 place the list's start at the top left of
                // the view.
                sview.transform.localPosition = new Vector3(0,65,0);
                sview.panel.clipOffset = new Vector2(0, -123);
            }
			while(grid.transform.childCount>0)
			{
				Transform child = grid.transform.GetChild(0);
				child.parent = null;
				NGUITools.Destroy(child.gameObject);
			}

			// Counts only the rows that were created, so the shown place is the row's position in
			// ranks, not a server field: the third row shows "3".
			int indexid = 0;
			
			foreach(gnet.Rank rank in ranks)
			{
				GameObject item = NGUITools.AddChild(grid.gameObject, prefab) as GameObject;
				if(item == null)
				{
					Debug.LogError("NGUITools create GameObject error");
					continue;
				}
				
				indexid++;
				FuckUtils.FetchControl<UILabel>(item.transform,"paiming").text=indexid.ToString();
                string name = rank.name;
                // A team name that is not blank after trimming adds the team through
                // Utils.TeamFormat. The info label below still shows the plain name.
                if (rank.teamname.Trim() != string.Empty)
                {
                    name = Utils.TeamFormat(rank.teamname, rank.name, string.Empty);
                }
				FuckUtils.FetchControl<UILabel>(item.transform,"wanjiaming").text = name;
				FuckUtils.FetchControl<UILabel>(item.transform,"shijian").text = Utils.FormatTime(rank.time);
				
				//添加挑战按钮事件
				FuckUtils.FetchControl<UILabel>(item.transform,"info/wanjiaming").text = rank.name;
				
				tiaozhanclick tz = item.transform.Find("info/tiaozhan").GetComponent<tiaozhanclick>();
				if(tz != null)
				{
					tz.uid = rank.uid;
					tz.mapid = mapid;
				}

                //详细信息
                xinxiclick nn = item.transform.Find("info/xinxi").GetComponent<xinxiclick>();
                if (nn != null)
                {
                    nn.mapid = mapid;
                    nn.uid = rank.uid;
                    nn.nickname = rank.name;
                    // type is passed to xinxiclick, which hands it on to OnDisplayInit.
                    nn.type = type;
                }
			}

            //针对地图的初始化跳转过程中出现的列表排行榜出现排列错乱现象进行调整
            grid.GetComponent<UIBetterGrid>().Start();
		}
	}
}
