/*
 * One store entry: a click copies its item data and flags into the shared detail panel under
 * CDMPanel, then asks that panel to show itself.
 */
using UnityEngine;
using gnet;

public class TeamStoreItem : MonoBehaviour
{
    public TeamStoreAll itemData;
    
    public bool onlock;
    /// <summary>
    /// Defaults to true, so the detail panel opens unless this is turned off.
    /// </summary>
    public bool haveClock = true;
    public bool soldout;

    public void showDetail()
    {
        // Every entry uses the same detail component, so its fields are overwritten on each click
        // before showDetail runs.
        TeamStoreDetail detail = FuckUtils.FetchControl<TeamStoreDetail>(GameStart.CDMPanel.transform, "cdscPanel/scdetailpaneltp");
        detail.tsa = itemData;
        detail.onlock = onlock;
        detail.haveClock = haveClock;
        detail.soldout = soldout;

        detail.showDetail();
    }

    public void OnClick()
    {
        showDetail();
    }
}
