/*
 * Shows four food offers that restore Sp and handles the server reply after one is eaten.
 * FlushView fills the four slots from EatDB's list and locks them all when EatDB.canEat() is
 * false. responseEat applies the chosen entry's gem cost and Sp gain to GameUser.
 */
using UnityEngine;

public class YongCan : MonoBehaviour
{
    /// <summary>
    /// Id of the offer being eaten, read by responseEat to find the Eat entry. Nothing in this
    /// class assigns it, so it must be set before the reply arrives.
    /// </summary>
    public static int currentOnClickId = 0;

    public GameObject[] foodGO;
    public UILabel npcsay;
    public GameObject tips;

    void OnEnable()
    {
        if (GameStart.huoDongPanel != null)
        {
            FlushView();
        }
    }

    public void responseEat(gnet.ReturnGetEnergy rge)
    {
        MainStart.Loading(false, 0);
        // Counts toward the daily task whatever the result is.
        DailyHYDView.UpdateDaily(ST_type.ST_DAILY_43, 1);
        if (rge.result == 50000)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(117), null);
            Eat eat = EatDB.GetDataById(currentOnClickId);
            // Gems are subtracted by passing the negative cost; for example, gem 10 gives
            // FlushGem(-10).
            Singleton<GameUser>.Instance.FlushGem(-eat.gem);
            Singleton<GameUser>.Instance.ForceFlushSp(eat.sp);
        }
        else
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(rge.result), null);
        }
    }

    public void FlushView()
    {
        bool canEat = EatDB.canEat();

        string flag = null;

        // Assumes foodGO and the eat list each hold at least four entries. Every slot is unlocked
        // first so that a lock from a previous call does not persist.
        for (int i = 0; i < 4; i++)
        {
            GameObject go = foodGO[i];
            Eat eat = EatDB.getEatList(false)[i];
            go.GetComponent<BoxCollider>().enabled = true;
            go.GetComponent<UIButton>().enabled = true;
            NGUITools.SetActive(go.transform.Find("mark").gameObject, false);

            if (eat.gem==0)
            {
                NGUITools.SetActive(go.transform.Find("gem/Sprite").gameObject, false);
            }
            else
            {
                NGUITools.SetActive(go.transform.Find("gem/Sprite").gameObject, true);
            }

            // A cost of 0 shows the text of note 7 instead of a number, and the gem icon is
            // hidden.
            FuckUtils.FetchControl<UILabel>(go, "gem").text = eat.gem == 0 ? NoteDB.GetNote(7).text : eat.gem + string.Empty;
            FuckUtils.FetchControl<UILabel>(go, "gem/Label").text = eat.gem == 0 ? NoteDB.GetNote(7).text : eat.gem + string.Empty;
            
            FuckUtils.FetchControl<UILabel>(go, "sp").text = "+" + eat.sp;
            go.GetComponent<RequestEat>().eatId = eat.id;
        }

        if (canEat)
        {
            // The NPC line is system property 4 when eating is allowed and property 5 otherwise.
            flag = SystemPropertyDB.getValue(4);
        }
        else
        {
            flag = SystemPropertyDB.getValue(5);
            foreach (GameObject go in foodGO)
            {
                go.GetComponent<BoxCollider>().enabled = false;
                go.GetComponent<UIButton>().enabled = false;
                NGUITools.SetActive(go.transform.Find("mark").gameObject, true);
            }
        }
        npcsay.text = flag;
    }
}
