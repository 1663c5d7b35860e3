/*
 * On click, builds a temporary AccEntity from the id with an empty property dictionary and fills
 * in its level sprite and properties. It then opens the hcitemdetail dialog and shows the entity
 * in its "left" child.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemDetail : MonoBehaviour {

	public int id;
	
	public void OnClick()
	{
		CarPart carpart= CarPartDB.GetPart(this.id);
		gnet.Acc acc = new gnet.Acc(id, new Dictionary<int, float>());
		
		CarPart cp = CarPartDB.GetModelAssetInfo(acc.id);
		AccEntity tempAe = new AccEntity(acc.id, cp, acc, false);
		AccEntity.RetriveProperty(acc, out tempAe.levelSprite, tempAe.property);
		GameStart.TransmitDlg(GameStart.hcitemdetail);
		Transform left = GameStart.hcitemdetail.transform.Find("left");
        FuckUtils.ShowDetailPanel(tempAe, left, true);
	}
}
