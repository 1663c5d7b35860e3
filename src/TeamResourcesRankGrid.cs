/*
 * Shows the team resource ranking in an NGUI grid. buildGrid removes old rows and returns early
 * without a result. It then adds one row per team in received order, with name, members over
 * capacity, two emblem sprites and score.
 */
using System;
using UnityEngine;
using gnet;

public class TeamResourcesRankGrid : MonoBehaviour {

    public ReturnResourcemRank mReturnResourcemRank;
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
        // The grid is already cleared, so a null result leaves it empty.
        if (mReturnResourcemRank == null) return;

        foreach (gnet.TeamRank rr in mReturnResourcemRank.ranks)
        {
            Transform t = NGUITools.AddChild(grid.gameObject, prefab).transform;
            FuckUtils.FetchControl<UILabel>(t, "cheduiname").text = rr.teamname;
            FuckUtils.FetchControl<UILabel>(t, "cys/Label").text = rr.teammember + "/" + rr.teammax;

            // Needs at least two parts after the split; with fewer, imgs[1] throws
            // IndexOutOfRangeException.
            string[] imgs = rr.teamimage.Split(CreateTeam.splitChar);
            FuckUtils.FetchControl<UISprite>(t, "cheduiimg1").spriteName = imgs[0];
            FuckUtils.FetchControl<UISprite>(t, "cheduiimg2").spriteName = imgs[1];

            FuckUtils.FetchControl<UILabel>(t, "defen").text = rr.score + string.Empty;
        }

        // Repositioning and aligning with the panel's clip offset plus 110 puts the list back at
        // the top.
        grid.repositionNow = true;

        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector2 clip = panel.clipOffset;

        Vector3 p = grid.transform.localPosition;
        p.y = clip.y + 110;
        grid.transform.localPosition = p;
    }

    
}
