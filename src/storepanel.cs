/*
 * Builds the store grid once when the panel starts, showing the loading indicator around Clear and
 * Build; the grid's setFlag stops later calls from rebuilding. Each enable calls FlushAp(0) on the
 * user.
 */
using UnityEngine;

public class storepanel : MonoBehaviour
{

    void Start()
    {
        peijianInit();
    }

    public void peijianInit()
    {
        if (GameStart.shangchengPanel != null)
        {
            storegrid grid = this.GetComponentInChildren<storegrid>();
            if (grid != null && !grid.setFlag)
            {
                Debug.Log("11111");
                grid.setFlag = true;
                MainStart.Loading(true);
                grid.Clear();
                grid.Build();
                MainStart.Loading(false);
            }   
        }
    }

    void OnEnable()
    {
        if (GameStart.shangchengPanel != null)
        {
            Singleton<GameUser>.Instance.FlushAp(0);
        }
    }
}
