/*
 * Shows team members ranked by score in an NGUI grid. buildGrid clears the old rows and sorts
 * mReturnTeamMemberRank.ranks in place, highest score first. It then adds one row per member with
 * name, score, rank and an info button.
 */
using System;
using UnityEngine;
using gnet;

public class TeamMemberRankGrid : MonoBehaviour {

    public ReturnTeamMemberRank mReturnTeamMemberRank;
    public GameObject prefab;
    public UIGrid grid;

    public void ClearChild()
    {
        while (grid.transform.childCount > 0)
        {
            Transform child = grid.transform.GetChild(0);
            child.parent = null;
            GameObject.Destroy(child.gameObject);
        }
    }

    public void buildGrid()
    {
        ClearChild();
        // The rank label uses ++index, so the first row shows 1. It follows sorted order, so
        // members with equal scores still get different ranks.
        int index = 0;
        
        sort(mReturnTeamMemberRank);

        foreach (gnet.TeamRank rr in mReturnTeamMemberRank.ranks)
        {
            Transform t = NGUITools.AddChild(grid.gameObject, prefab).transform;
            FuckUtils.FetchControl<UILabel>(t, "wanjianichen").text = rr.name;
            FuckUtils.FetchControl<UILabel>(t, "defen").text = rr.score+string.Empty;
            FuckUtils.FetchControl<UILabel>(t, "paiming").text = (++index) + string.Empty;

            FuckUtils.FetchControl<UILabel>(t, "info/wanjiaming").text = rr.name;
            infoClick ic = FuckUtils.FetchControl<infoClick>(t, "info/xinxi");
            ic.nickname = rr.name;
            ic.uid = rr.uid;
        }

        grid.repositionNow = true;

        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector2 clip = panel.clipOffset;

        Vector3 p = grid.transform.localPosition;
        p.y = clip.y + 110;
        grid.transform.localPosition = p;
    }

    /// <summary>
    /// Descending comparator. With scores 5 and 9, left=5 &lt; right=9 returns 1, so 9 comes first.
    /// List.Sort is not stable, so members with equal scores can come out in any order.
    /// </summary>
    private void sort(ReturnTeamMemberRank _r)
    {
        _r.ranks.Sort(delegate(gnet.TeamRank left, gnet.TeamRank right)
        {
            if (left.score < right.score)
                return 1;
            else if (left.score == right.score)
                return 0;
            return -1;
        });
    }
}
