/*
 * Hides the children named 1, 2, 3, 10, 50, 100 and 1000, then shows the one named after swa.rank,
 * so the rank must equal one of those names.
 */
using UnityEngine;

public class weekAwardPanel : MonoBehaviour {
    private void Flush(gnet.SendWeekAward swa)
    {
        Debug.Log("rank:" + swa.rank);
        transform.Find("1").gameObject.SetActive(false);
        transform.Find("2").gameObject.SetActive(false);
        transform.Find("3").gameObject.SetActive(false);
        transform.Find("10").gameObject.SetActive(false);
        transform.Find("50").gameObject.SetActive(false);
        transform.Find("100").gameObject.SetActive(false);
        transform.Find("1000").gameObject.SetActive(false);
        transform.Find(swa.rank.ToString()).gameObject.SetActive(true);
    }
}
