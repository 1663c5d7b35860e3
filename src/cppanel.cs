/*
 * Refreshes the CP panel each time it is enabled. It sets the progress slider, the spent/max label
 * and the price of the next point, and passes that price to the cpbuy button.
 */
using UnityEngine;

public class cppanel : MonoBehaviour
{

    void OnEnable()
    {
        if (GameStart.cpPanel != null)
        {
            Flush();
        }
    }

    public void Flush()
    {
        float basicMaxCP = 0;
        if (Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_accChasis == null
            || !Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_accChasis.property
            .TryGetValue(3, out basicMaxCP))
            basicMaxCP = 0;
        UISlider us = transform.GetComponentInChildren<UISlider>();
        if (us != null)
        {
            // Example: MaxCp 100 and basicMaxCP 50 give 100 / (100 + 150 - 50) = 0.5.
            us.value = ((float)Singleton<GameUser>.Instance.MaxCp) / ((float)Singleton<GameUser>.Instance.MaxCp + ((float)150 - basicMaxCP));
        }
        FuckUtils.FetchControl<UILabel>(transform, "cpchengzhang/cplabel").text = Singleton<GameUser>.Instance.SpendCp + "/" + Singleton<GameUser>.Instance.MaxCp;

        // The price is (basicMaxCP + 1) * 20. A chassis value of 50 costs 1020, and no chassis
        // costs 20.
        basicMaxCP++;
        int cost = ((int)basicMaxCP) * 20;
        FuckUtils.FetchControl<UILabel>(transform, "sx/jiage").text = cost + "";

        cpbuy buy = GetComponentInChildren<cpbuy>();
        buy.money = cost;
    }

}
