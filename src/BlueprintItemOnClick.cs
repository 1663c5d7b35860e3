/*
 * A grid entry for one blueprint. Whenever it is enabled, it resets its toggle to off and allows
 * no selection. On click it hands its blueprint to the BluePrintControl on the blueprint panel for
 * display.
 */
using UnityEngine;

public class BlueprintItemOnClick : MonoBehaviour
{
    public Blueprint mBlueprint;
    private UIToggle toggle;

    private void Awake()
    {
        toggle = GetComponent<UIToggle>();
    }

    public void OnEnable()
    {
        if (toggle != null)
        {
            toggle.optionCanBeNone = true;
            toggle.value = false;
        }
    }

    public void OnClick()
    {
        Debug.Log(mBlueprint.id);
        GameStart.BlueprintPanel.transform.GetComponent<BluePrintControl>().showBluePrintDetail(mBlueprint);
    }
}
