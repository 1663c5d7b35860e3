/*
 * When the blueprint panel is enabled, it dispatches the tips event, then loads the vehicle and
 * part blueprint lists into their grids and builds both. It then clears the detail view through
 * ClickOne. This loading is skipped while GameStart.BlueprintPanel is null.
 */
using UnityEngine;

public class BlueprintView : MonoBehaviour
{
    public ScrollViewBluePrint grid_car ;
    public ScrollViewBluePrint grid_part;
    public BlueprintPrepertyView bpview;
    public BlueprintShowView bsview;

    void OnEnable()
    {
        Messenger.DispatchEvent("DUIHUANMODULE_TIPS");
        if (GameStart.BlueprintPanel != null)
        {
            grid_car.BlueprintList = BlueprintDB.getBlueprintList(false, (int)ItemType.VEHICLE);
            grid_part.BlueprintList = BlueprintDB.getBlueprintList(false, (int)ItemType.PART);
            grid_car.buildView();
            grid_part.buildView();
            GameStart.BlueprintPanel.GetComponent<BluePrintControl>().ClickOne();
        }
    }

}
