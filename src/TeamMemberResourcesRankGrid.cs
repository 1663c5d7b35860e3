/*
 * Shows team members ranked by resource score in an NGUI grid. buildGrid destroys the previous
 * rows and returns early if no result was received. It sorts mReturnResourceMemberRank.ranks in
 * place, highest score first, and adds one row per member. Each row has team and player name,
 * score, a running rank number and an info button with the member's nickname and uid.
 */
using System;
using UnityEngine;
using gnet;

public class TeamMemberResourcesRankGrid : MonoBehaviour {

    public ReturnResourceMemberRank mReturnResourceMemberRank;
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
        // The null check comes after ClearChild, so the grid is emptied even when there is nothing
        // to show.
        if (mReturnResourceMemberRank == null) return;
        int index = 0;
        
        // Sorting changes the received list itself, so anything else holding this result sees the
        // new order too.
        sort(mReturnResourceMemberRank);

        foreach (gnet.TeamRank rr in mReturnResourceMemberRank.ranks)
        {
            Transform t = NGUITools.AddChild(grid.gameObject, prefab).transform;
            FuckUtils.FetchControl<UILabel>(t, "wanjianichen").text = Utils.TeamFormat(rr.teamname, rr.name, "\n");
            FuckUtils.FetchControl<UILabel>(t, "defen").text = rr.score + string.Empty;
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
    /// Returns 1 when left scores lower, so higher scores sort first. Ties return 0, and their
    /// order is left to the unstable List.Sort.
    /// </summary>
    private void sort(ReturnResourceMemberRank _r)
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
