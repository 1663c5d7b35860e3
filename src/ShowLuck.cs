/*
 * Each time the object is enabled, this reapplies the user's stored luck through SetLuckly.
 */
using UnityEngine;

public class ShowLuck : MonoBehaviour {
    void OnEnable()
    {
        Singleton<GameUser>.Instance.SetLuckly(Singleton<GameUser>.Instance.luckly);
    }
}
