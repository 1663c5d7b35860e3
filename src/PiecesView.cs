/*
 * Shows the pieces needed for one blueprint in a fixed set of slots under the blueprint panel.
 * OnEnable collects the slots named 1 to mPiecesCount once, hides them and calls
 * BluePrintControl.ClickOne. setPiecesView then loads the pieces for a blueprint. buildView fills
 * one slot per piece with the owned/needed count, level sprite, name and picture, and hides the
 * slots left over.
 */
using UnityEngine;
using System.Collections.Generic;

public class PiecesView : MonoBehaviour {

    private List<BlueprintPieces> mBPPDataList;
    private List<GameObject> mPiecesGOList;

    /// <summary>
    /// This is both the number of slots looked up and the most pieces that can be shown. With the
    /// default of 8, children Pieces/1 to Pieces/8 must exist.
    /// </summary>
    public int mPiecesCount = 8;

    void OnEnable()
    {
        if (GameStart.BlueprintPanel != null)
        {
            // The slot list is built only on the first enable that finds the blueprint panel.
            // Later enables reuse it.
            if (mPiecesGOList == null)
            {
                mPiecesGOList = new List<GameObject>();
                for (int i = 1; i <= mPiecesCount; i++)
                {
                    GameObject go = GameStart.BlueprintPanel.transform.Find("Pieces/" + i).gameObject;
                    mPiecesGOList.Add(go);
                }
            }
            clear();
            GameStart.BlueprintPanel.GetComponent<BluePrintControl>().ClickOne();

        }
    }

    public void setPiecesView(Blueprint bp)
    {
        if (bp != null)
        {
            // TryGetValue writes null into mBPPDataList when the blueprint has no pieces, so a
            // miss gets an empty list after it.
            BlueprintPiecesDB.GetBlueprintPieces(false).TryGetValue(bp.id,out mBPPDataList);
            if (mBPPDataList == null)
                mBPPDataList = new List<BlueprintPieces>();
                buildView();
        }   
    }

    private void buildView()
    {
        // If OnEnable never found the panel there are no slots, so nothing is drawn.
        if (mPiecesGOList == null)
            return;
        int i = 0;
        // Stops at whichever runs out first, pieces or slots. With 3 pieces, slots 1–3 are filled
        // here and slots 4–8 are hidden by the loop below.
        for (; i < mBPPDataList.Count && i < mPiecesCount; ++i)
        {
            GameObject go = mPiecesGOList[i] ;
            BlueprintPieces bpp = mBPPDataList[i];
            Pieces p = PiecesDB.GetPieces(bpp.PiecesId);
            Blueprint bp = BlueprintDB.GetBlueprint(bpp.BlueprintId);
            int haveCount = 0;
            // haveCount stays 0 when the user holds none of this piece, so the label reads, for
            // example, 0/5.
            Singleton<GameUser>.Instance.m_item.designs.TryGetValue(bpp.PiecesId,  out haveCount);
            FuckUtils.FetchControl<UILabel>(go,"count").text = ((haveCount) + "/" + bpp.count);
            FuckUtils.FetchControl<UISprite>(go,"level").spriteName = ChipDB.GetSprintName(p.level);
            FuckUtils.FetchControl<UILabel>(go,"suipian").text = p.name;
            UISprite sprite = FuckUtils.FetchControl<UISprite>(go, "pic");
            // The picture source depends on the blueprint type. Type 4 takes the atlas of the
            // panel's showItem picture and the vehicle image. Type 2 takes a car-part atlas and
            // URL. Other types leave the sprite unchanged.
            if (bp.bpType == 4) //CarStoreID
            {
                StoreVehicle vehicle = StoreVehicleDB.GetVehicle(bp.itemId);
                sprite.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
                sprite.spriteName = vehicle.imgasset;
            }
            else if (bp.bpType == 2)//CarPart
            {
                CarPart part = CarPartDB.GetPart(bp.itemId);
                sprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                sprite.spriteName = AssetDB.GetCarpartUrl( part.imgAsset,part.assetType);
            }
            
            NGUITools.SetActive(go,true);
        }

        // i carries on from the fill loop, so every slot after the last filled one is hidden.
        for (; i < mPiecesCount; ++i)
        {
            GameObject go = mPiecesGOList[ i] ;
            NGUITools.SetActive(go,false);
        }
    }

    /// <summary>
    /// Hides every slot. It expects mPiecesGOList to have been built by OnEnable.
    /// </summary>
    public void clear()
    {
        foreach (GameObject go in mPiecesGOList)
        {
            NGUITools.SetActive(go, false);
        }
    }



}
