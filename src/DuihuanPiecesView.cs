/*
 * Shows the full piece set of the selected piece's blueprint in eight fixed slots, with the user's
 * count for each, or hides every slot when given null.
 */
using UnityEngine;
using System.Collections.Generic;
/***
 *碎片展示界面
 * */
public class DuihuanPiecesView : MonoBehaviour
{
    private List<SuipianShowItem> listItem = new List<SuipianShowItem>();

    private void Awake()
    {
        // Slots are children named "1" to "8", so listItem[0] is child "1".
        for (int i = 1; i <= 8; i++ )
        {
            listItem.Add(transform.FindChild(i.ToString()).GetComponent<SuipianShowItem>());
        }
    }

    public void Show(Pieces pieces)
    {
        if (pieces != null)
        {
            Blueprint bludPrint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
            if (null != bludPrint)
            {
                Dictionary<int, List<BlueprintPieces>> allBp = BlueprintPiecesDB.GetBlueprintPieces(false);
                if (allBp.ContainsKey(bludPrint.id))
                {
                    List<BlueprintPieces> list = allBp[bludPrint.id];
                    // Pieces past the eighth are not shown, and slots beyond the list length are
                    // hidden. A piece the user does not own gets count 0 from TryGetValue, which
                    // hides its number.
                    for (int i = 0; i < 8; i++)
                    {
                        if (i >= list.Count)
                        {
                            listItem[i].Hide();
                        }
                        else
                        {
                            BlueprintPieces bp = list[i];
                            int num = 0;
                            Singleton<GameUser>.Instance.m_item.designs.TryGetValue(bp.PiecesId, out num);
                            listItem[i].Show(bp.PiecesId, num);
                        }
                    }
                }
                else
                {
                    // On this path, and when the blueprint is null, the slots keep their previous
                    // content.
                    Debug.LogError("设计图不存在:" + bludPrint.id);
                }
            }
        }
        else
        {
            listItem.ForEach(item =>
                {
                    item.Hide();
                });
        }
    }
}
