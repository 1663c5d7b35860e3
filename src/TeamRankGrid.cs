/*
 * Shows the team ranking in an NGUI grid. buildGrid destroys the old rows and writes this team's
 * own rank and total score into two labels under GameStart.CDMPanel. It then adds one row per
 * team, with name, member count, two emblem sprites and score.
 */
using System;
using UnityEngine;
using gnet;

public class TeamRankGrid : MonoBehaviour {

    public ReturnTeamRank mReturnTeamRank;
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

        // mReturnTeamRank and GameStart.CDMPanel are both read with no null check here, so both
        // must be set before buildGrid runs.
        FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform, "paiweitab/paiming/Label").text = mReturnTeamRank.rank + string.Empty;
        FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform, "paiweitab/zongfen/Label").text = mReturnTeamRank.score + string.Empty;

        // Rows follow the order of mReturnTeamRank.ranks as received.
        foreach (gnet.TeamRank rr in mReturnTeamRank.ranks)
        {
            Transform t = NGUITools.AddChild(grid.gameObject, prefab).transform;
            FuckUtils.FetchControl<UILabel>(t, "cheduiname").text = rr.teamname;
            FuckUtils.FetchControl<UILabel>(t, "cys/Label").text = rr.teammember + "/" + rr.teammax;

            // teamimage is split on CreateTeam.splitChar, and the first two parts become the two
            // emblem sprites. A value without the separator gives one part, and imgs[1] then
            // throws IndexOutOfRangeException.
            string[] imgs = rr.teamimage.Split(CreateTeam.splitChar);
            FuckUtils.FetchControl<UISprite>(t, "cheduiimg1").spriteName = imgs[0];
            FuckUtils.FetchControl<UISprite>(t, "cheduiimg2").spriteName = imgs[1];

            FuckUtils.FetchControl<UILabel>(t, "defen").text = rr.score + string.Empty;
        }

        grid.repositionNow = true;

        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector2 clip = panel.clipOffset;

        Vector3 p = grid.transform.localPosition;
        p.y = clip.y + 110;
        grid.transform.localPosition = p;
    }

    private void sort(ReturnTeamRank _r)
    {
        // Sorts by score in descending order; equal scores compare as 0.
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
