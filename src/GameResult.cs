/*
 * Fills the race result screen. SetResult copies a ResultModel into labels and toggles panels, and
 * also reads global state from the GameUser singleton, the Utils flags, bossEvent goodwill and the
 * last rank result. The model stays in data, which GameResult_Ok reads for the boss win check
 * after SetResult has run. playSound plays the attached UIPlaySound clip through the main camera's
 * listener. FirstThreeStar uses the static award in ThreeStarAward and zeroes it, so each award is
 * granted once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Per-race result for SetResult. rank (1 to 4) drives the four-car text and record markers, while
/// win drives the two-car ones and the boss goodwill gain.
/// </summary>
public class ResultModel
{
    public bool isFourCar;

    public int rank = 0;

    public int mapId;

    public int startRoad = 0;

    public float spendPower = 0.0f;

    public float spendDura = 0.0f;

    public System.TimeSpan myTS = new System.TimeSpan(0, 0, 0, 0, 0);

    public System.TimeSpan otherTS = new System.TimeSpan(0, 0, 0, 0, 0);

    /// <summary>
    /// Finish-time text for each placing, shown beside the matching name; the two-car labels always
    /// get first and second.
    /// </summary>
    public string first = string.Empty;

    public string second = string.Empty;

    public string third = string.Empty;

    public string forth = string.Empty;

    public string firstName;

    public string secondName;

    public string thirdName;

    public string forthName;

    public float spendTime = 0;

    public int wmgw;

    public int js;

    public int money;

    /// <summary>
    /// Only the value 1 turns on a new-record marker.
    /// </summary>
    public int newrecord;

    public float distance;

    public bool win = false;

    public bool newTop = false;

    public float score = 0f;

    public List<UserTimeSpan> userTimeSpans = new List<UserTimeSpan>();

    public string recordData = string.Empty;
}


public class UserTimeSpan
{
    public System.TimeSpan timeSpan;
    public string userName;
    public bool isMyCar;
}

public class GameResult : MonoBehaviour
{
    public UILabel mapNameLab;

    public UILabel firstName;

    public UILabel secondName;

    //四车道排名
    public UILabel firstNameIn4;

    public UILabel secondNameIn4;

    public UILabel thirdNameIn4;

    public UILabel forthNameIn4;

    public UILabel firstTime;

    public UILabel secondTime;

    //四车道时间
    public UILabel firstTimeIn4;

    public UILabel secondTimeIn4;

    public UILabel thirdTimeIn4;

    public UILabel forthTimeIn4;

    public UILabel scoreLab;

    public UILabel wmgw;

    public UILabel js;

    public UILabel goldLab;

    public UISprite star1;

    public UISprite star2;

    public UISprite star3;

    public UISlider hgdPB;

    public UISlider cheexp;

    public Transform tip;

    /// <summary>
    /// Last model passed to SetResult; GameResult_Ok reads data.win from it, so SetResult must run
    /// before the OK click.
    /// </summary>
    public ResultModel data;

    public UILabel record1;

    public UILabel record2;

    public UILabel record_one;

    public UILabel record_two;

    public UILabel record_three;

    public UILabel record_four;

    public UILabel TeamResouces;

    public UILabel TeamTP;

    /// <summary>
    /// 赛车结算
    /// </summary>
    /// <param name="model"></param>
    public void SetResult(ResultModel model)
    {
        data = model;
        active = true;

        //去掉
        record1.gameObject.SetActive(false);
        record2.gameObject.SetActive(false);
        record_one.gameObject.SetActive(false);
        record_two.gameObject.SetActive(false);
        record_three.gameObject.SetActive(false);
        record_four.gameObject.SetActive(false);

        // The top two names and times are always written to the two-car labels, even in four-car
        // races.
        firstName.text = model.firstName;
        firstTime.text = model.first;
        secondName.text = model.secondName;
        secondTime.text = model.second;

        //4车道显示
        if (model.isFourCar)
        {
            // The four-car panel is turned on here and turned off for two-car races.
            FuckUtils.FetchControl<UIPanel>(this.transform,"4che").gameObject.SetActive(true);
            firstNameIn4.text = model.firstName;
            firstTimeIn4.text = model.first;
            secondNameIn4.text = model.secondName;
            secondTimeIn4.text = model.second;
            thirdNameIn4.text = model.thirdName;
            thirdTimeIn4.text = model.third;
            forthNameIn4.text = model.forthName;
            forthTimeIn4.text = model.forth;
        }
        else
        {
            FuckUtils.FetchControl<UIPanel>(this.transform,"4che").gameObject.SetActive(false);
        }
        

        // The score is rounded to an integer, so 1234.6 shows as 1235.
        scoreLab.text = Mathf.RoundToInt(model.score).ToString();
        wmgw.text = model.wmgw.ToString();
        js.text = model.js.ToString();
        mapNameLab.text = MapDB.GetMap(model.mapId).name;
        // The rating sprite and stars two and three are reset to visible first, then hidden by
        // starNum. A value of 0 hides the rating and the jinbi label, 1 hides stars two and three,
        // and 2 hides star three. A value of 3 or any other keeps all shown; star1 is not toggled
        // here.
        FuckUtils.FetchControl<UISprite>(this.transform, "center/pingjia").gameObject.SetActive(true);
        star2.gameObject.SetActive(true);
        star3.gameObject.SetActive(true);
        switch (Singleton<GameUser>.Instance.starNum)
        {
            case 0:
                FuckUtils.FetchControl<UISprite>(this.transform, "center/pingjia").gameObject.SetActive(false);
                FuckUtils.FetchControl<UILabel>(this.transform, "jinbi").gameObject.SetActive(false);
                break;
            case 1:
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
                break;
            case 2:
                star3.gameObject.SetActive(false);
                break;
            case 3:
                break;
            default:
                break;
        }

        // The car XP bar is exp over the level's cap, so 150 of 600 gives 0.25. A cap of 0 shows a
        // full bar instead of dividing by zero.
        int exp = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.exp;
        int lv = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_vehicle.level;
        int maxExp = CarLevelExpDB.GetExp(lv);
        // The label shows the XP just gained with a plus sign, for example +40.
        FuckUtils.FetchControl<UILabel>(this.transform, "cheexp/exp").text = "+" + Singleton<GameUser>.Instance.lastUpExp;
        FuckUtils.FetchControl<UISlider>(this.transform, "cheexp").value = (maxExp == 0) ? 1: (exp * 1.0f / maxExp);
        FuckUtils.FetchControl<UILabel>(this.transform, "cheexp/lv").text = "LV." + lv;
      
        
        goldLab.gameObject.SetActive(true);

        //好感度

        if (Utils.bossFlag)
        {
            // The boss goodwill string is split on '|'. Index 4 is read as the cap and index
            // goodWillLv + 1 as the next total, so the table needs at least five entries.
            string[] goodWillTable = bossEvent.bd.goodwill.Split(new char[] { '|' });
            hgdPB.gameObject.SetActive(true);

            
            // A win adds 30 to the current goodwill for display.
            int lvUp = 30;

            int playerGoodWillLv = bossEvent.goodWillLv;

            if (model.win)
            {
                int temp = bossEvent.goodWill + lvUp;
                int goodWillTotal = bossEvent.goodWillTotal;
                // Example: with goodWill 80, total 100 and cap 500, temp is 110 and passes the
                // total, so the bar uses the next table entry as its total and the level rises by
                // one. Reaching the cap clamps temp to it and sets level 5. Below the total, the
                // bar is temp over the current total.
                if (temp >= int.Parse(goodWillTable[4]))
                {
                    temp = int.Parse(goodWillTable[4]);
                    playerGoodWillLv = 5;
                }
                else if (temp >= bossEvent.goodWillTotal)
                {
                    goodWillTotal = int.Parse(goodWillTable[bossEvent.goodWillLv + 1]);
                    playerGoodWillLv++;    
                }

                hgdPB.value = temp * 1.0f / goodWillTotal;
                FuckUtils.FetchControl<UILabel>(hgdPB.transform, "haogan").text = temp + "/" + goodWillTotal;

            }
            else
            {
                // On a loss the stored goodwill and total are shown unchanged.
                hgdPB.value = bossEvent.goodWill * 1.0f / bossEvent.goodWillTotal;
                FuckUtils.FetchControl<UILabel>(hgdPB.transform, "haogan").text = bossEvent.goodWill + "/" + bossEvent.goodWillTotal;
            }
            // All five hgd icons are hidden and their tweens rewound. Then the first
            // playerGoodWillLv icons are shown and played forward, so a level of 3 animates h1 to
            // h3.
            for (int i = 1; i <= 5; i++)
            {
                FuckUtils.FetchControl<UISprite>(hgdPB.transform, "hgd/h" + i).gameObject.SetActive(false);
                FuckUtils.FetchControl<UITweener>(hgdPB.transform, "hgd/h" + i).ResetToBeginning();
            }
            for (int i = 1; i <= playerGoodWillLv; i++)
            {
                FuckUtils.FetchControl<UISprite>(hgdPB.transform, "hgd/h" + i).gameObject.SetActive(true);
                FuckUtils.FetchControl<UITweener>(hgdPB.transform, "hgd/h" + i).Play(true);
            }
 
        }
        else
        {
            hgdPB.gameObject.SetActive(false);
        }

        goldLab.text = model.money.ToString();

        // The tip holding the jinjifen label is hidden for game mode 1, map ids above 1000, boss
        // fights, a GameMatch.aid other than -1, and team matches.
        if (Utils.gameMode == 1 ||
            Singleton<GameUser>.Instance.lastMapid > 1000 ||
            Utils.bossFlag ||
            GameMatch.aid != -1||
            Singleton<GameUser>.Instance.teamResourcesMatchType != 0)
        {
            tip.gameObject.SetActive(false);
        }
        else
        {
            tip.gameObject.SetActive(true);
            if (model.isFourCar)
            {
                // In four-car races, rank 1 shows +3, rank 2 +1 and rank 3 0. Rank 4 shows 0 when
                // the last rank result's phase is 0, else -1. Any other rank leaves the label text
                // as it was.
                if(model.rank == 1){
                    tip.Find("jinjifen").GetComponent<UILabel>().text = "+3";
                    

                }
                else if(model.rank == 2){
                    tip.Find("jinjifen").GetComponent<UILabel>().text = "+1";

                }
                else if(model.rank == 3){
                    tip.Find("jinjifen").GetComponent<UILabel>().text = "0";

                }
                else if (model.rank == 4)
                {
                    if (gnet.ReturnRankResult.rr.phase == 0)
                    {
                        tip.Find("jinjifen").GetComponent<UILabel>().text = "0";
                    }
                    else
                    {
                        tip.Find("jinjifen").GetComponent<UILabel>().text = "-1";
                    }
                }

            }
            else if (model.win)
            {
                // In two-car races a win shows +2, and a loss shows 0 in phase 0, else -1.
                tip.Find("jinjifen").GetComponent<UILabel>().text = "+2";
            }
            else
            {
                if (gnet.ReturnRankResult.rr.phase == 0)
                {
                    tip.Find("jinjifen").GetComponent<UILabel>().text = "0";
                }
                else
                {
                    tip.Find("jinjifen").GetComponent<UILabel>().text = "-1";
                }
            }

        }
        // A taskid of 3 or below shows the sibling NewBee object and has it check its state; a
        // higher taskid hides it.
        if (Singleton<GameUser>.Instance.taskid <= 3)
        {
            transform.parent.Find("NewBee").gameObject.SetActive(true);
            transform.parent.Find("NewBee").GetComponent<NewBeeEvants>().checkState();
        }
        else
        {
            transform.parent.Find("NewBee").gameObject.SetActive(false);

        }

        // The win-streak panel is shown again only by a team match's streak below.
        transform.Find("lianshengsan").gameObject.SetActive(false);
        // A team match shows lastGetResouces and lastTP and hides the gold label; otherwise it is
        // the reverse.
        if (Singleton<GameUser>.Instance.teamResourcesMatchType != 0)
        {
            TeamResouces.text = Singleton<GameUser>.Instance.lastGetResouces + string.Empty;
            NGUITools.SetActive(TeamResouces.parent.gameObject, true);
            TeamTP.text = Singleton<GameUser>.Instance.lastTP + string.Empty;
            NGUITools.SetActive(TeamTP.gameObject, true);

            NGUITools.SetActive(goldLab.gameObject, false);
            // last3win equal to 1 shows the streak panel and adds gems parsed from system property
            // 70; Int32.Parse throws if that value is not numeric.
            if (Singleton<GameUser>.Instance.last3win == 1){


                //如果胜利，appear的特效一定出来
                UIPanel tempPanel = transform.Find("lianshengsan").GetComponent<UIPanel>();
                tempPanel.gameObject.SetActive(true);

                Singleton<GameUser>.Instance.FlushGem(System.Int32.Parse(SystemPropertyDB.getValue(70)));

            }


        }
        else
        {
            NGUITools.SetActive(TeamResouces.parent.gameObject, false);
            NGUITools.SetActive(TeamTP.gameObject, false);

            NGUITools.SetActive(goldLab.gameObject, true);

        }



        // All six markers were hidden at the top, so this turns on at most one. Four-car races
        // pick by rank 1 to 4 and two-car races by win or loss; any other rank shows none.
        if (model.newrecord == 1)
        {
            if (model.isFourCar)
            {
                if (model.rank == 1)
                {
                    record_one.gameObject.SetActive(true);
                }
                else if (model.rank == 2)
                {
                    record_two.gameObject.SetActive(true);
                }
                else if (model.rank == 3)
                {
                    record_three.gameObject.SetActive(true);
                }
                else if (model.rank == 4)
                {
                    record_four.gameObject.SetActive(true);

                }

            }
            else
            {
                if (model.win)
                {
                    record1.gameObject.SetActive(true);
            
                }
                else
                {
                    record2.gameObject.SetActive(true);
            
                }
            }
        }
    }


    /// <summary>
    /// Plays only when Utils.GetFx() is true and a UIPlaySound is attached. The main camera's
    /// AudioListener is enabled and its AudioSource is used, or one is added on first use, then the
    /// clip plays once with that component's pitch and volume.
    /// </summary>
    public void playSound()
    {
        if (Utils.GetFx())
        {
            UIPlaySound ps = gameObject.GetComponent<UIPlaySound>();
            if (ps != null)
            {
                AudioListener audioListener = transform.parent.Find("Main_Camera").GetComponent<AudioListener>();
                audioListener.enabled = true;
                AudioSource source = audioListener.audio;
                if (source == null)
                {
                    source = audioListener.gameObject.AddComponent<AudioSource>();
                }

                source.pitch = ps.pitch;
                source.PlayOneShot(ps.audioClip, ps.volume);
            }
        }
    }
    //首胜三星
    public void FirstThreeStar()
    {
        // The first-three-star panel shows gemNum and grants those gems when
        // ThreeStarAward.threeStar is 1; otherwise it is hidden.
        UIPanel firstThreeStar = transform.Find("firstthreestar").GetComponent<UIPanel>();
        if (ThreeStarAward.threeStar == 1)
        {
            Debug.Log("sanxing");
            Debug.Log("gem:" + ThreeStarAward.gemNum);
            firstThreeStar.gameObject.SetActive(true);
            FuckUtils.FetchControl<UILabel>(firstThreeStar.transform, "jiangli/num").text = ThreeStarAward.gemNum.ToString();
            Singleton<GameUser>.Instance.FlushGem(ThreeStarAward.gemNum);
        }
        else
        {
            firstThreeStar.gameObject.SetActive(false);
        }
        // Both statics are zeroed whatever the branch, so calling again without a new award hides
        // the panel and grants nothing.
        ThreeStarAward.threeStar = 0;
        ThreeStarAward.gemNum = 0;
    }
}
