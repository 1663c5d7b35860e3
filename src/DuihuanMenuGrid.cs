/*
 * Rebuilds a vertical list of item rows from the user's design counts each time the object is
 * enabled. Rows from the previous build are disposed first. Each design with a count of 5 or more
 * gets a row made from the "duihuanitem" resource under grid. The grid is then shifted by the
 * number of rows, and the DUIHUANMODULE_QINGKONG event is dispatched.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DuihuanMenuGrid : MonoBehaviour
{
    /// <summary>
    /// Rows made by the last Show; InitItem disposes them so that repeated enables do not stack
    /// duplicate rows.
    /// </summary>
    private List<DuihuanMenuItem> listItem = new List<DuihuanMenuItem>();
    public GameObject grid;

    public void OnEnable()
    {
        Show();
    }

    public void Show()
    {
        InitItem();

        Dictionary<int, int> dict = Singleton<GameUser>.Instance.m_item.designs;

        //从小到大排序
        Dictionary<int, int> sortDict = dict.OrderBy(entry => entry.Value)
                                            .ToDictionary(pair => pair.Key, pair => pair.Value);

        int idx = 0;

        foreach (var item in sortDict)
        {
            if (item.Value >= 5)
            {
                GameObject go = GameObject.Instantiate(Resources.Load("duihuanitem")) as GameObject;
                DuihuanMenuItem script = go.GetComponent<DuihuanMenuItem>();
                // The index is pre-incremented, so the first row gets index 1 and sits at Size.y *
                // 1.
                script.SetIndex(++idx);
                script.transform.parent = grid.transform;
                script.transform.localPosition = new Vector3(0, script.Size.y * script.Index, 0);
                script.transform.localScale = Vector3.one;
                script.Show(item.Key, item.Value);

                listItem.Add(script);

            }
        }

        // With 3 rows idx is 3, so the grid moves to y = -3 * 42.4 = -127.2.
        grid.transform.localPosition = new Vector3(0, -idx * 42.4f, 0);
        Messenger.DispatchEvent("DUIHUANMODULE_QINGKONG");
    }

    private void InitItem()
    {
        for (int i = 0; i < listItem.Count; i++)
        {
            listItem[i].Dispose();
        }
        listItem.Clear();
    }

}
