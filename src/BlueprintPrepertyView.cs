/*
 * Fills the property labels for a blueprint. Vehicle stats come from the store vehicle record, and
 * part stats come from the car part record scaled by the Utils ratios. Each value is rounded into
 * a Chip before it is written to its label.
 */
using UnityEngine;

public class BlueprintPrepertyView : MonoBehaviour
{
    public void setPreperty(Blueprint bp)
    {
        // A null blueprint, or a bpType other than vehicle or part, writes whatever a new Chip
        // holds.
        Chip chip = new Chip();
        if (bp != null)
        {
            if (bp.bpType == (int)ItemType.VEHICLE)
            {
                StoreVehicle car = StoreVehicleDB.GetVehicle(bp.itemId);
                // A failed lookup returns before any label is written, so the labels keep the
                // previous blueprint's values.
                if (car == null)
                    return;
                chip.cp = Mathf.RoundToInt(car.jiedian);
                // Vehicles always show 100 here, while parts show their maxPower.
                chip.dianliang = 100;
                chip.jiasu = Mathf.RoundToInt(car.jiasu);
                chip.jisu = Mathf.RoundToInt(car.jisu);
                chip.guowan = Mathf.RoundToInt(car.guowan);
                chip.naijiu = Mathf.RoundToInt(car.naimo);
                chip.papo = Mathf.RoundToInt(car.papo);
                chip.zhixian = Mathf.RoundToInt(car.zhixian);
                chip.zhongliang = Mathf.RoundToInt(car.mass);
            }
            else if (bp.bpType == (int)ItemType.PART)
            {
                CarPart attachPart = CarPartDB.GetPart(bp.itemId);
                if (attachPart == null)
                    return;
                chip.cp = Mathf.RoundToInt(attachPart.spendCP);
                chip.dianliang = Mathf.RoundToInt(attachPart.maxPower);
                // Mathf.RoundToInt rounds halves to the even integer: a scaled 2.5 shows 2 and 3.5
                // shows 4.
                chip.jiasu = Mathf.RoundToInt(attachPart.acceleration * Utils.ACC_RATIO);
                chip.jisu = Mathf.RoundToInt(attachPart.topSpeed * Utils.BURST_RATIO);
                chip.guowan = Mathf.RoundToInt(attachPart.curveStability * Utils.STA_RATIO);
                chip.naijiu = Mathf.RoundToInt(attachPart.maxEndure);
                chip.papo = Mathf.RoundToInt(attachPart.slopeStability * Utils.STA_RATIO);
                chip.zhixian = Mathf.RoundToInt(attachPart.linearStability * Utils.STA_RATIO);
                chip.zhongliang = Mathf.RoundToInt(attachPart.mass * Utils.MASS_RATIO);
            }
        }
        FuckUtils.FetchControl<UILabel>(gameObject, "jiasu").text = chip.jiasu.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "jisu").text = chip.jisu.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "guowan").text = chip.guowan.ToString();
        // The "jiedian" label shows dianliang, not cp. The cp value goes to the last label with a
        // "CP:" prefix.
        FuckUtils.FetchControl<UILabel>(gameObject, "jiedian").text = chip.dianliang.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "naimo").text = chip.naijiu.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "papo").text = chip.papo.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "zhixian").text = chip.zhixian.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "zhongliang").text = chip.zhongliang.ToString();
        FuckUtils.FetchControl<UILabel>(gameObject, "cp").text = "CP:" + chip.cp.ToString();
    }

}
