/*
 * When started, fills the ApStoreGrid under sv/grid once while the shop panel exists. setFlag
 * blocks later builds, and Clear runs before Build with the loading indicator shown.
 */
using UnityEngine;

public class ApStoreControl : MonoBehaviour
{
    private void Start()
    {
        apStoreInit();
    }

    public void apStoreInit()
    {
        if (GameStart.shangchengPanel != null)
        {
            ApStoreGrid component = transform.Find("sv/grid").GetComponent<ApStoreGrid>();
            if ((component != null) && !component.setFlag)
            {
                Debug.Log("11111");
                component.setFlag = true;
                MainStart.Loading(true);
                component.Clear();
                component.Build();
                MainStart.Loading(false);
            }
        }
    }
}
