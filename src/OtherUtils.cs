/*
 * Several small NGUI click and panel handlers for a game client, most of which read or change
 * state on Singleton<GameUser>.Instance and send gnet protocols through MainStart.manager. The
 * largest, DailyHYDView, rebuilds a daily task list from a gnet.Daily model and sums the active
 * points of tasks that are done. It maps that sum onto the shared static thresholds 0, 10, 30, 50,
 * 80 and 100 to fill a progress bar and to unlock reward buttons. HYD_Btn forwards a button's
 * 1-based index to GetReward, and ReturnAwards later applies the result. The static UpdateDaily
 * and ResetDaily work directly on the user's daily data, where a value of -1 marks a task already
 * reported as finished.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Charges the battery of the displayed vehicle. The cost is the missing power. The click is
/// refused when power is full or money is short. Otherwise it looks up the battery part's key and
/// sends RequestChargeBattery from the confirmation callback.
/// </summary>
public class chargepower : MonoBehaviour
{
    private int aid;

    public void OnClick()
	{
        // In this view the pending vehicle modification is sent before the charge is worked out.
        if (GameStart.curr == ViewIndex.ZUCHEVIEW)
        {
            Singleton<GameUser>.Instance.DisplayVehicle.SendModification();
        }
        VehicleModel displayVehicle = Singleton<GameUser>.Instance.DisplayVehicle;
        if (displayVehicle != null)
        {
            // One money unit is charged per missing power point, so MaxPower 100 and Power 70 give
            // a cost of 30.
            float money = Singleton<GameUser>.Instance.MaxPower - Singleton<GameUser>.Instance.Power;
            if (money == 0f)
            {
                return;
            }
            if (money > Singleton<GameUser>.Instance.Money)
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
            }
            else
            {
                // If several parts have partType 9, the last one enumerated wins. If none has it,
                // aid keeps its earlier value, which is 0 after a completed send.
                foreach (KeyValuePair<int, CarPart> item in displayVehicle.m_parts)
                {
                    if (item.Value.partType == 9)
                    {
                        aid = item.Key;
                    }
                }
                // The request is built only inside the delegate passed with the confirmation, and
                // only when a battery key above 0 was found.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(1000, money), delegate
                {
                    if (this.aid > 0)
                    {
                        Debug.Log("fasong");
                        gnet.RequestChargeBattery requestChargeBattery = new gnet.RequestChargeBattery();
                        requestChargeBattery.aid = this.aid;
                        MainStart.manager.SendProtocol(requestChargeBattery);
                        // Clearing aid stops a later click on a vehicle without a battery part
                        // from reusing this key.
                        this.aid = 0;
                        money = 0f;
                    }
                });
            }
        }
    }
} 

/// <summary>
/// Shows or hides the "firstBlood" label on every child of each grid, depending on
/// GameUser.isFirstBlood.
/// </summary>
public class chongzhipanelEvent : MonoBehaviour {

    public UIGrid[] grids;

    void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {	

    }

    void OnEnable()
    {
    }

    public void panelInit()
    {
        if (Singleton<GameUser>.Instance.isFirstBlood)
        {
            showLabel();
        }
        else
        {
            closeLabel();
        }
    }

    public void showLabel()
    {
        // FetchControl looks up the label by name under each grid child, so every child row needs
        // a "firstBlood" label.
        foreach (UIGrid grid in grids)
        {
            foreach (Transform grid2 in grid.transform)
            {
                UILabel control = FuckUtils.FetchControl<UILabel>(grid2, "firstBlood");
                control.gameObject.SetActive(true);
            }
        }
    }
    public void closeLabel()
    {
        // Clearing the flag here makes later panelInit calls take the closeLabel path, so the
        // labels stay hidden once closed.
        Singleton<GameUser>.Instance.isFirstBlood = false;
        foreach (UIGrid grid in grids)
        {
            foreach (Transform grid2 in grid.transform)
            {
                UILabel control = FuckUtils.FetchControl<UILabel>(grid2, "firstBlood");
                control.gameObject.SetActive(false);
            }
        }
    }
}

/// <summary>
/// Closes the dialog this object sits in by playing the enclosing panel's UIPlayTween in reverse.
/// It does nothing when there is no such panel or tween.
/// </summary>
public class closedlg : MonoBehaviour {
    void OnClick()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(this.transform);
        if (panel != null)
        {
            UIPlayTween tween = panel.GetComponent<UIPlayTween>();
            if (tween != null)
            {
                tween.Play(false);
            }
        }
    }
} 

public class DailyHYDView : MonoBehaviour
{
    public GameObject prefab;

    public List<HYD_Btn> btns;

    public List<Transform> rewards;

    public UISlider progress;

    public UILabel hydLab;

    /// <summary>
    /// Kept so that DailyFinishHandle, SetHYDBtn and ReturnAwards can read and change the same data
    /// that SetData drew.
    /// </summary>
    private gnet.Daily model;

    /// <summary>
    /// Set by GetReward and read by ReturnAwards to mark that award claimed, so it covers one
    /// outstanding request at a time.
    /// </summary>
    private int curGetRewardIndex;

    /// <summary>
    /// Static and filled lazily by SetData or GetState, whichever runs first; the Count check keeps
    /// it from being filled twice.
    /// </summary>
    private static List<int> dailyHYDLv = new List<int>();

    public void SetData(gnet.Daily value)
    {
        this.model = value;
        if (dailyHYDLv.Count == 0)
        {
            dailyHYDLv.Add(0);
            dailyHYDLv.Add(10);
            dailyHYDLv.Add(30);
            dailyHYDLv.Add(50);
            dailyHYDLv.Add(80);
            dailyHYDLv.Add(100);
        }
        UIGrid uIGrid = FuckUtils.FetchControl<UIGrid>(GameStart.dailyHYDPanel.transform, "renwulist/sv/Grid");
        if (uIGrid == null)
        {
            return;
        }
        UIScrollView component = uIGrid.transform.parent.GetComponent<UIScrollView>();
        // The loop relies on NGUITools.Destroy taking the child out of the grid at once; otherwise
        // childCount would not drop.
        while (uIGrid.transform.childCount > 0)
        {
            Transform child = uIGrid.transform.GetChild(0);
            NGUITools.Destroy(child.gameObject);
        }
        int activity = 0;
        // Copying into a SortedDictionary lays the rows out in ascending task-key order.
        SortedDictionary<int, gnet.DailyInfo> sortedDictionary = new SortedDictionary<int, gnet.DailyInfo>(model.status);
        foreach (KeyValuePair<int, gnet.DailyInfo> item in sortedDictionary)
        {
            GameObject gameObject = NGUITools.AddChild(uIGrid.gameObject, prefab);
            if (gameObject == null)
            {
                Debug.LogError("NGUITools Create GameObject Error.");
                continue;
            }
            UILabel uILabel = FuckUtils.FetchControl<UILabel>(gameObject, "mubiao");
            UILabel uILabel2 = FuckUtils.FetchControl<UILabel>(gameObject, "jiahuoyuedu");
            UILabel uILabel3 = FuckUtils.FetchControl<UILabel>(gameObject, "jindu");
            UISprite uISprite = FuckUtils.FetchControl<UISprite>(gameObject, "bg_color");
            uISprite.color = Color.white;
            uILabel.text = item.Value.desc;
            uILabel2.text = "+" + item.Value.active + NoteDB.GetNote(10387).text;
            ST_type sT_type = (ST_type)item.Key;
            // These four task types show note 10389 instead of a value/limit count.
            if (sT_type == ST_type.ST_DAILY_5 || sT_type == ST_type.ST_DAILY_8 || sT_type == ST_type.ST_DAILY_11 || sT_type == ST_type.ST_DAILY_12)
            {
                uILabel3.gameObject.SetActive(true);
                uILabel3.text = NoteDB.GetNote(10389).text;
            }
            else
            {
                uILabel3.gameObject.SetActive(true);
                uILabel3.text = (int)item.Value.value + "/" + (int)item.Value.limit;
            }
            // A task counts as done when its value is -1 (already reported) or has reached its
            // limit. Only done tasks add their active points, and they replace the progress text
            // with note 10388 and get a tinted background.
            if (item.Value.value == -1f || item.Value.value >= item.Value.limit)
            {
                activity += item.Value.active;
                uILabel3.gameObject.SetActive(true);
                uILabel3.text = NoteDB.GetNote(10388).text;
                uISprite.color = new Color32(133, 240, 255, byte.MaxValue);
            }
        }
        // The level from the progress calculation decides how many reward buttons SetHYDBtn
        // unlocks.
        int lv = SetProgressAndReward(activity);
        SetHYDBtn(lv);
        hydLab.text = activity.ToString();
        uIGrid.GetComponent<UIBetterGrid>().Start();
    }

    /// <summary>
    /// Splits the bar into five equal segments of 0.2, one for each gap between neighbouring
    /// thresholds, and returns how many thresholds the value has reached, counting the 0 threshold.
    /// </summary>
    private int SetProgressAndReward(int value)
    {
        // Values above 100 are capped, so the bar cannot pass 1.0.
        value = ((value <= 100) ? value : 100);
        int level = 0;
        int gapProgress = 0;
        foreach (int item in dailyHYDLv)
        {
            if (value >= item)
            {
                level++;
            }
            else
            {
                break;
            }
        }
        // level reaches 6 only at value 100; capping it at 5 keeps dailyHYDLv[clampedLevel] within
        // the six entries.
        int clampedLevel = (level <= dailyHYDLv.Count - 1) ? level : (dailyHYDLv.Count - 1);
        // clampedLevel is at least 1 here because dailyHYDLv starts at 0 and value is never below 0
        // after clamping, so clampedLevel - 1 is a valid index. Example: value 40 passes 0, 10 and
        // 30, so level = 3, clampedLevel = 3, gapProgress = 40 - 30 = 10.
        gapProgress = value - dailyHYDLv[clampedLevel - 1];
        float fill = (float)(clampedLevel - 1) * 0.2f;
        // This adds the fraction of the current gap: 10 / (50 - 30) * 0.2 = 0.1, giving 0.5. At
        // value 100, level is 6 and clampedLevel is 5, so the bar becomes 0.8 + 20 / 20 * 0.2 =
        // 1.0.
        fill += (float)gapProgress / (float)(dailyHYDLv[clampedLevel] - dailyHYDLv[clampedLevel - 1]) * 0.2f;
        progress.value = fill;
        foreach (Transform reward in rewards)
        {
            reward.GetComponent<UISprite>().color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, 150);
        }
        // The first threshold is 0, so level counts it too. level - 1 rewards are reached, and
        // rewards[0] through rewards[level - 2] are lit. Every reward is dimmed first, so unreached
        // ones stay at alpha 150.
        if (level - 2 >= 0)
        {
            for (int i = 0; i <= level - 2; i++)
            {
                Transform transform = rewards[i];
                transform.GetComponent<UISprite>().color = Color.white;
            }
        }
        return level;
    }

    /// <summary>
    /// Resets every button to the locked "huoyuedu" state. It then enables the first lv - 1 buttons
    /// as claimable and finally switches any award whose value is 1 to "yilingqu".
    /// </summary>
    private void SetHYDBtn(int lv)
    {
        foreach (HYD_Btn btn in btns)
        {
            Transform transform = btn.transform;
            transform.GetComponent<UIButton>().isEnabled = false;
            transform.Find("huoyuedu").gameObject.SetActive(true);
            transform.Find("lingqu").gameObject.SetActive(false);
            transform.Find("yilingqu").gameObject.SetActive(false);
        }
        if (lv - 2 >= 0)
        {
            for (int i = 0; i <= lv - 2; i++)
            {
                Transform transform = btns[i].transform;
                transform.GetComponent<UIButton>().isEnabled = true;
                transform.Find("huoyuedu").gameObject.SetActive(false);
                transform.Find("lingqu").gameObject.SetActive(true);
                transform.Find("yilingqu").gameObject.SetActive(false);
            }
            foreach (KeyValuePair<int, int> award in model.awards)
            {
                if (award.Value == 1)
                {
                    // Award keys are 1-based, hence Key - 1. For example, lv 4 (activity 50)
                    // unlocks buttons 0 to 2, and an award entry {1: 1} then marks button 0 as
                    // claimed.
                    Transform transform = btns[award.Key - 1].transform;
                    transform.GetComponent<UIButton>().isEnabled = false;
                    transform.Find("huoyuedu").gameObject.SetActive(false);
                    transform.Find("lingqu").gameObject.SetActive(false);
                    transform.Find("yilingqu").gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Reports whether some reached reward is still unclaimed. It recomputes activity from the
    /// user's daily data, so it does not need SetData or a view instance to have run.
    /// </summary>
    public static bool GetState()
    {
        bool result = false;
        if (dailyHYDLv.Count == 0)
        {
            dailyHYDLv.Add(0);
            dailyHYDLv.Add(10);
            dailyHYDLv.Add(30);
            dailyHYDLv.Add(50);
            dailyHYDLv.Add(80);
            dailyHYDLv.Add(100);
        }
        Dictionary<int, gnet.DailyInfo> status = Singleton<GameUser>.Instance.GetDaily().status;
        int activity = 0;
        foreach (KeyValuePair<int, gnet.DailyInfo> item in status)
        {
            if (item.Value.value == -1f || item.Value.value >= item.Value.limit)
            {
                activity += item.Value.active;
            }
        }
        activity = ((activity <= 100) ? activity : 100);
        int level = 0;
        foreach (int item2 in dailyHYDLv)
        {
            if (activity >= item2)
            {
                level++;
                continue;
            }
            break;
        }
        int unclaimed = 0;
        if (level - 2 >= 0)
        {
            // This loop leaves unclaimed equal to level - 1, the number of rewards reached.
            for (int i = 0; i <= level - 2; i++)
            {
                unclaimed++;
            }
            foreach (KeyValuePair<int, int> award in Singleton<GameUser>.Instance.GetDaily().awards)
            {
                if (award.Value == 1)
                {
                    unclaimed--;
                }
            }
            // For example, activity 35 gives level 3 and two rewards reached. With one award
            // marked 1 the count is 1, so the result is true.
            if (unclaimed > 0)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// tid must be a key of model.status, or the indexer throws KeyNotFoundException. Setting -1
    /// makes SetData count the task as done when it redraws.
    /// </summary>
    public void DailyFinishHandle(int tid)
    {
        model.status[tid].value = -1f;
        SetData(model);
        DailyHyd.gi.CheckDailyTask();
    }

    /// <summary>
    /// Adds value to one task's progress unless the task is already reported. When progress reaches
    /// the limit, it sends Q_FinishQuest once and sets -1, so later calls skip the task.
    /// </summary>
    public static void UpdateDaily(ST_type type, int value)
    {
        if (!Singleton<GameUser>.Instance.GetDaily().status.ContainsKey((int)type))
        {
            Debug.LogWarning("没有这个任务的数据,任务类型为:" + (int)type);
            return;
        }
        gnet.DailyInfo dailyInfo = Singleton<GameUser>.Instance.GetDaily().status[(int)type];
        if (!(dailyInfo.value == -1f))
        {
            dailyInfo.value += (float)value;
            // With limit 5 and value 4, adding 1 gives 5, which is not below 5, so the quest is
            // reported.
            if (!(dailyInfo.value < dailyInfo.limit))
            {
                gnet.Q_FinishQuest q_FinishQuest = new gnet.Q_FinishQuest();
                // Because ContainsKey already passed, this loop adds exactly the task id equal to
                // type.
                foreach (KeyValuePair<int, gnet.DailyInfo> item in Singleton<GameUser>.Instance.GetDaily().status)
                {
                    if (item.Key == (int)type)
                    {
                        q_FinishQuest.tids.Add(item.Key);
                        break;
                    }
                }
                MainStart.manager.SendProtocol(q_FinishQuest);
                Singleton<GameUser>.Instance.GetDaily().status[(int)type].value = -1f;
            }
        }
    }

    /// <summary>
    /// Sets progress back to 0 for the four task types that SetData shows with note 10389, but only
    /// while they are neither at their limit nor marked -1.
    /// </summary>
    public static void ResetDaily()
    {
        Dictionary<int, gnet.DailyInfo> status = Singleton<GameUser>.Instance.GetDaily().status;
        foreach (KeyValuePair<int, gnet.DailyInfo> item in status)
        {
            ST_type sT_type = (ST_type)item.Key;
            gnet.DailyInfo value = item.Value;
            if (!(value.value >= value.limit) && !(value.value == -1f) && (sT_type == ST_type.ST_DAILY_5 || sT_type == ST_type.ST_DAILY_8 || sT_type == ST_type.ST_DAILY_11 || sT_type == ST_type.ST_DAILY_12))
            {
                value.value = 0f;
            }
        }
    }

    /// <summary>
    /// lv is the 1-based award index. The button is switched to claimed as soon as the request is
    /// sent, before any reply arrives.
    /// </summary>
    public void GetReward(int lv)
    {
        gnet.RequestAwards requestAwards = new gnet.RequestAwards();
        requestAwards.index = lv;
        curGetRewardIndex = lv;
        MainStart.manager.SendProtocol(requestAwards);
        Transform transform = btns[lv - 1].transform;
        transform.GetComponent<UIButton>().isEnabled = false;
        transform.Find("huoyuedu").gameObject.SetActive(false);
        transform.Find("lingqu").gameObject.SetActive(false);
        transform.Find("yilingqu").gameObject.SetActive(true);
    }

    /// <summary>
    /// Records the award stored by GetReward as claimed. Part rewards in accs are installed; money
    /// (award key 1) and gems (award key 7) are applied only when accs is empty.
    /// </summary>
    private void ReturnAwards(gnet.ReturnAwards data)
    {
        model.awards[curGetRewardIndex] = 1;
        if (data.accs.Count != 0)
        {
            foreach (gnet.Acc acc in data.accs)
            {
                Singleton<GameUser>.Instance.InstallPart(acc);
            }
        }
        else
        {
            if (data.awards.ContainsKey(1))
            {
                Singleton<GameUser>.Instance.FlushMoney(data.awards[1]);
            }
            if (data.awards.ContainsKey(7))
            {
                Singleton<GameUser>.Instance.FlushGem(data.awards[7]);
            }
        }
        DailyHyd.gi.CheckDailyTask();
    }
}

/// <summary>
/// Static counters shared by every instance; reset clears five of them. powerCount, duraCount,
/// theSameCount, distanceCount, spendGoldCount, standardCount and allPerfectCurve keep their values
/// across reset.
/// </summary>
public class DailyTaskCheck : MonoBehaviour
{
    public static float powerCount;

    public static float duraCount;

    public static bool topSpeedOverBool;

    public static int topSpeedCount;

    public static int theSameCount;

    public static float distanceCount;

    public static int perfectCurver;

    public static int spendGoldCount;

    public static int standardCount;

    public static int resetCount;

    public static bool speedTopBool;

    public static int allPerfectCurve;

    public static void reset()
    {
        topSpeedCount = 0;
        perfectCurver = 0;
        resetCount = 0;
        topSpeedOverBool = false;
        speedTopBool = false;
    }

    private void Start()
    {
    }

    private void CheckEle()
    {
        if (powerCount >= 200f)
        {
        }
    }

    private void CheckDura()
    {
        if (duraCount >= 200f)
        {
        }
    }

    private void CheckTopSpeedEnd()
    {
        if (topSpeedOverBool)
        {
        }
    }

    private void Check5TopSpeed()
    {
        if (topSpeedCount >= 5)
        {
        }
    }

    private void CheckTheSameRace()
    {
        if (theSameCount >= 5)
        {
        }
    }

    private void CheckDistance6000()
    {
        if (distanceCount >= 600f)
        {
        }
    }

    private void CheckPerfect15Curve()
    {
        if (perfectCurver >= 15)
        {
        }
    }

    private void CheckSpend1000Gold()
    {
        if (spendGoldCount >= 1000)
        {
        }
    }

    private void CheckStandard5Match()
    {
        if (standardCount >= 5)
        {
        }
    }

    private void CheckNotReset()
    {
        if (resetCount == 0)
        {
        }
    }

    private void CheckTopSpeed()
    {
        if (speedTopBool)
        {
        }
    }

    private void CheckCountPerfectCurve()
    {
        if (allPerfectCurve >= 100)
        {
        }
    }
}

public class DailyTaskView : MonoBehaviour {
	
}

public class DailyTask_Ok : MonoBehaviour
{
    public DailyTaskView dailyTask;

    private void OnClick()
    {
        // The request is sent with no task ids added.
        gnet.Q_FinishQuest q_FinishQuest = new gnet.Q_FinishQuest();
        MainStart.manager.SendProtocol(q_FinishQuest);
    }
}

/// <summary>
/// lv is the 1-based reward index passed to GetReward, which reads btns[lv - 1], so it must lie
/// between 1 and the number of buttons.
/// </summary>
public class HYD_Btn : MonoBehaviour
{
    public DailyHYDView view;

	public int lv;

    private void OnClick()
    {
        view.GetReward(lv);
    }
} 

public class BuyGold : MonoBehaviour
{
    /// <summary>
    /// When the gold panel exists, the current price is passed back through SetGemBuyGoldPrice each
    /// time this object is enabled.
    /// </summary>
    void OnEnable()
    {
        if(GameStart.goldPanel != null )
        {
            Singleton<GameUser>.Instance.SetGemBuyGoldPrice(Singleton<GameUser>.Instance.GemBuyGoldPrice);
        }
    }

    public void OnClick()
	{
		// The gem balance is checked against the price before sending, so a request the player
		// cannot afford shows NO_GEM instead.
		if (Singleton<GameUser>.Instance.Gem < Singleton<GameUser>.Instance.GemBuyGoldPrice)
        {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM), null);
			return;
		}
		// The request carries no amount or price fields.
		MainStart.manager.SendProtocol(new gnet.RequestGemBuyGold ());
	}
} 
