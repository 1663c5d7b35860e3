/*
 * Drives a step-by-step guide whose steps depend on GameUser.Instance.taskid, showing and hiding
 * child panels and filling their text labels from NewBeeDB. At taskid 1, checkState shows EP5&13,
 * and FanpaiGuide swaps it for EP6&14 with dialog 3. OnClickEP6 then opens EP11 with dialog 7 when
 * taskid is 2. OnClickEP11 (taskid 2) and OnClickEP12 (taskid 0) hide their panels, unpause
 * gameMatch and set game time to run five times faster. gameMatch must be assigned before those
 * two handlers reach their taskid branches.
 */
using UnityEngine;

public class NewBeeEvants : MonoBehaviour
{
    /// <summary>
    /// Holds the last dialog row fetched, whose value becomes a panel's label text.
    /// </summary>
    private NewBee nb;
    private string[] dialog;
    private int dialIndex;
    public GameMatch gameMatch;
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	}

    void OnEnable()
    {
    }

    public void checkState()
    { 
   // Only taskid 1 changes anything here; 0, 2 and any other value leave every panel as it is.
   if (GameUser.Instance.taskid == 0)
        {
        }
        else if (GameUser.Instance.taskid == 1)
        {
            FuckUtils.FetchControl<UIPanel>(this.transform, "EP5&13").gameObject.SetActive(true);
        }
        else if (GameUser.Instance.taskid == 2)
        {
        }
    }
    public void OnClickEP6()
    {
        FuckUtils.FetchControl<UIPanel>(this.transform, "EP6&14").gameObject.SetActive(false);
        if (GameUser.Instance.taskid == 2)
        {
            FuckUtils.FetchControl<UIPanel>(this.transform, "EP11").gameObject.SetActive(true);
            nb = NewBeeDB.GetDialog(7);
            FuckUtils.FetchControl<UILabel>(this.transform, "EP11/txt").text = nb.value;
        }
    }
    public void OnClickEP11()
    {
        FuckUtils.FetchControl<UIPanel>(this.transform, "EP11").gameObject.SetActive(false);
        if (GameUser.Instance.taskid == 2)
        {
            gameMatch.PauseState(false);
            UnityEngine.Time.timeScale = 5f;
        }
    }
    public void FanpaiGuide()
    {
        FuckUtils.FetchControl<UIPanel>(this.transform, "EP5&13").gameObject.SetActive(false);
        FuckUtils.FetchControl<UIPanel>(this.transform, "EP6&14").gameObject.SetActive(true);
        nb = NewBeeDB.GetDialog(3);
        FuckUtils.FetchControl<UILabel>(this.transform, "EP6&14/txt").text = nb.value;
    }
    public void OnClickEP12()
    {
        FuckUtils.FetchControl<UIPanel>(this.transform, "EP12-1").gameObject.SetActive(false);
        if (GameUser.Instance.taskid == 0)
        {
            gameMatch.PauseState(false);
            UnityEngine.Time.timeScale = 5f;
        }
    }
}
