/*
 * Builds a grid of blueprint items from BlueprintList, one prefab per blueprint, and keeps the
 * created objects in BlueprintGOList in the same order. Each item gets its blueprint, name and
 * level sprite. It also gets a tips marker, shown when BlueprintDB.HaveAllPieces reports true for
 * that blueprint. flushTips later refreshes only those markers.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScrollViewBluePrint : MonoBehaviour {
    public GameObject itemPrefab;

    public List<Blueprint> BlueprintList;
    public List<GameObject> BlueprintGOList = new List<GameObject>();


    public void buildView()
    {
        
        // A missing prefab or an empty or missing list returns before clearing, so the old items
        // stay.
        if (itemPrefab == null || BlueprintList == null || BlueprintList.Count <= 0)
            return;
        clearView();
        // This call uses id 0 and true, before the per-item checks, which pass false.
        BlueprintDB.HaveAllPieces(0, true);
        foreach (Blueprint bp in BlueprintList)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
            BlueprintGOList.Add(go);
            go.name = bp.id + "";
            BlueprintItemOnClick blueprintItem = go.GetComponent<BlueprintItemOnClick>();
            blueprintItem.mBlueprint = bp;
            FuckUtils.FetchControl<UILabel>(go, "name").text = bp.name;
            FuckUtils.FetchControl<UISprite>(go,"level").spriteName= ChipDB.GetSprintName( bp.level);

            bool canCheng = BlueprintDB.HaveAllPieces(bp.id, false);
            NGUITools.SetActive(go.transform.Find("tips").gameObject, canCheng);
        }


        this.GetComponent<UIGrid>().repositionNow = true;
    }

    public void flushTips()
    {
        int i = 0;
        foreach (Blueprint bp in BlueprintList)
        {
            bool canCheng = BlueprintDB.HaveAllPieces(bp.id, false);
            // Relies on BlueprintGOList matching BlueprintList index for index, as buildView
            // leaves it.
            GameObject go = BlueprintGOList[i++];
            NGUITools.SetActive(go.transform.Find("tips").gameObject, canCheng);
        }
    }

    public void clearView()
    {
        BlueprintGOList.Clear();
        while(transform.childCount>0)
        {
            Transform go=transform.GetChild(0);
            if(go!=null)
            {
                // Detaching the child first makes childCount drop at once, so the loop ends.
                go.parent=null;
                NGUITools.Destroy(go.gameObject);
            }
        }
    }
}
