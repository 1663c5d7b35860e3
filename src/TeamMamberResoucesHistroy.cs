/*
 * Fills an NGUI grid with one row per match in mReturnGetMatchList, after destroying the old rows.
 * Each row shows the team and player name, the resource score, a win or loss mark, and an info
 * button that carries the player's nickname and uid.
 */
using UnityEngine;
using gnet;

public class TeamMamberResoucesHistroy : MonoBehaviour {

    public ReturnGetMatchList mReturnGetMatchList;
    public GameObject prefab;
    public UIGrid grid;
    public void ClearChild()
    {
        // Each child is unparented before Destroy because Destroy only takes effect at the end of
        // the frame; without this, childCount would never drop and the loop would not end.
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
        // Runs after ClearChild, so a null result still leaves the grid empty.
        if (mReturnGetMatchList == null) return;

        foreach (MatchHistoryInfo m in mReturnGetMatchList.matchlist)
        {
            Transform t = NGUITools.AddChild(grid.gameObject, prefab).transform;
            FuckUtils.FetchControl<UILabel>(t, "wanjianichen").text = Utils.TeamFormat(m.teamname, m.nickname, "\n");
            FuckUtils.FetchControl<UILabel>(t, "defen").text = m.resource + string.Empty;

            // A score of zero or below counts as a loss here.
            if (m.resource > 0)
                NGUITools.SetActive(t.Find("win&lose/Checkmark").gameObject, true);
            else
                NGUITools.SetActive(t.Find("win&lose/Background").gameObject, true);

            FuckUtils.FetchControl<UILabel>(t, "info/wanjiaming").text = m.nickname;
            infoClick ic = FuckUtils.FetchControl<infoClick>(t, "info/xinxi");
            ic.nickname = m.nickname;
            ic.uid = m.uid;
        }

        // repositionNow makes the UIGrid lay out the new rows on its next update. The grid's y is
        // then set to the parent panel's clip offset plus 110, which puts the list back at the top
        // of the visible area.
        grid.repositionNow = true;
        
        UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
        Vector2 clip = panel.clipOffset;

        Vector3 p = grid.transform.localPosition;
        p.y = clip.y + 110;
        grid.transform.localPosition = p;
    }
}
