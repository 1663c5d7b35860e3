/*
 * Shows a blueprint preview: a vehicle as a sprite, a part as a 3D model placed under the "part"
 * child. A null blueprint clears the preview. The model is held in a static field, so every
 * instance shares one model and each new part destroys the previous one. The float fields are the
 * uniform scales used for the part types.
 */
using UnityEngine;

public class BlueprintShowView : MonoBehaviour
{
    public static GameObject part;
    float daolun = 750f;
    float longtou = 780f;
    float luntai = 1300f;
    float chilun = 780f;
    float fengwei = 780f;
    float mada = 1300f;
    float hujia = 390;
    float zhoucheng = 1000f;
    float dianchi = 1300f;
    /// <summary>
    /// Hides the model container and the sprite and clears the price, but does not destroy the
    /// model.
    /// </summary>
    public void setNone()
    {
        FuckUtils.FetchControl<UILabel>(gameObject, "Label_money").text = string.Empty;
        NGUITools.SetActive(this.transform.Find("part").gameObject, false);
        NGUITools.SetActive(FuckUtils.FetchControl<UISprite>(gameObject, "pic").gameObject, false);
    }

    public void setShow(Blueprint bp)
    {
        if (bp != null)
        {
            FuckUtils.FetchControl<UILabel>(gameObject, "Label_money").text = bp.money + string.Empty;
            if (bp.bpType == (int)ItemType.VEHICLE)
            {
                StoreVehicle carpart = StoreVehicleDB.GetVehicle(bp.itemId);
                // A missing vehicle returns after the price is set, so the picture and model keep
                // their previous state.
                if (carpart == null)
                    return;
                UISprite pic = FuckUtils.FetchControl<UISprite>(gameObject, "pic");
                NGUITools.SetActive(pic.gameObject, true);
                NGUITools.SetActive(this.transform.Find("part").gameObject, false);
                pic.spriteName = carpart.imgasset;
            }
            else if (bp.bpType == (int)ItemType.PART)
            {
                UISprite pic = FuckUtils.FetchControl<UISprite>(gameObject, "pic");
                NGUITools.SetActive(pic.gameObject, false);
                CarPart _part = CarPartDB.GetPart(bp.itemId);
                GameObject objPart = CarPartDB.InstantiatePart(_part.id, 1);
                // Unity's overloaded == treats an already destroyed object as null, so a part
                // already destroyed by the null branch is not destroyed again.
                if (part != null)
                {
                    Destroy(part);
                }
                part = objPart;
                part.name = "aaasssddd";
                NGUITools.SetActive(this.transform.Find("part").gameObject, true);
                part.transform.parent = this.transform.Find("part");
                part.transform.localPosition = Vector3.zero;
                part.transform.localRotation = Quaternion.Euler(new Vector3(43, 0, 0));
                Vector3 scale;
                // For example, partType 3 gets 1300 on every axis, types 8 and 9 both use the
                // dianchi scale, and any unlisted type falls back to 780.
                switch (_part.partType)
                {
                    case 9:
                        scale = new Vector3(dianchi, dianchi, dianchi);
                        break;
                    case 8:
                        scale = new Vector3(dianchi, dianchi, dianchi);
                        break;
                    case 6:
                        scale = new Vector3(hujia, hujia, hujia);
                        break;
                    case 7:
                        scale = new Vector3(chilun, chilun, chilun);
                        break;
                    case 4:
                        scale = new Vector3(longtou, longtou, longtou);
                        break;
                    case 1:
                        scale = new Vector3(mada, mada, mada);
                        break;
                    case 2:
                        scale = new Vector3(daolun, daolun, daolun);
                        break;
                    case 5:
                        scale = new Vector3(fengwei, fengwei, fengwei);
                        break;
                    case 3:
                        scale = new Vector3(luntai, luntai, luntai);
                        break;
                    default:
                        scale = new Vector3(780, 780, 780);
                        break;
                }
                part.transform.localScale = scale;
            }
        }
        else
        {
            UISprite pic = FuckUtils.FetchControl<UISprite>(gameObject, "pic");
            pic.spriteName = string.Empty;
            FuckUtils.FetchControl<UILabel>(gameObject, "Label_money").text = string.Empty;
            // The static reference still points at the destroyed object until the next part
            // replaces it.
            if (part != null)
            {
                Destroy(part);
            }
        }
    }
}
