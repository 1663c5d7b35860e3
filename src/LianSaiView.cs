/*
 * Builds the ranking panel from the static ReturnRankResult held in data. SetData stores a result
 * and lets Init set the guiZhe panel. When phase is not -1, SetData also fills the title, the
 * ranking list and the right-hand info. SetList rebuilds the grid from prefab rows, each filled by
 * LSItem.SetData and given an infoClick set to that player's id and name. SetTitle and
 * SetRightInfo look up RankPhaseDB entries relative to data.phase and show only the last
 * '|'-separated part of each reward string.
 */
using UnityEngine;

public class LianSaiView : MonoBehaviour
{
    public UIGrid grid;
    public Transform guiZhe;
    public GameObject prefab;



    /// <summary>
    /// Static so that LSItem rows can read rank from it while they are built. It holds the last
    /// result passed to SetData.
    /// </summary>
    public static gnet.ReturnRankResult data;

    void Start()
    {
    }




    void Init()
    {
        // Phase -1 shows guiZhe with its back child hidden. Any other phase hides guiZhe but turns
        // back on, so back is visible when guiZhe is opened later.
        if (data.phase != -1 )
        {
            guiZhe.gameObject.SetActive(false);
            guiZhe.Find("back").gameObject.SetActive(true);
        }
        else
        {
            guiZhe.gameObject.SetActive(true);
            guiZhe.Find("back").gameObject.SetActive(false);
        }
    }

    void SetData(gnet.ReturnRankResult _data)
    {
        data = _data;
        Init();
        // With phase -1 only the guiZhe state changes, and the title, list and right info keep
        // what they showed before.
        if (data.phase != -1)
        {
            SetTitle();
            SetList();
            SetRightInfo();
        }
    }

    void SetList()
    {

        // Removes the old rows by always destroying child 0. The loop relies on each destroyed
        // child leaving grid.transform at once, so that childCount falls.
        while (grid.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
        }
        foreach (var i in data.all)
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, prefab);
            LSItem lsItem = obj.GetComponent<LSItem>();
            // IndexOf + 1 is the row number passed to the item, so the first entry in data.all
            // shows as 1.
            lsItem.SetData(i, data.all.IndexOf(i) + 1);
            FuckUtils.FetchControl<UILabel>(obj.transform, "info/wanjiaming").text = i.name;
            infoClick ic = obj.transform.Find("info/xinxi").GetComponent<infoClick>();
            if (ic != null)
            {
                ic.mapid = 1;
                ic.uid = i.id;
                ic.nickname = i.name;
            }
           



        }
        // Start is called by hand so the rows just added are laid out now.
        grid.GetComponent<UIBetterGrid>().Start();
    }

    void SetTitle()
    {
        Transform title = transform.Find("paiminglist/title");
        UISprite jiangBei = title.Find("jiangbei").GetComponent<UISprite>();
        UILabel wanJianName = title.Find("wanjianichen").GetComponent<UILabel>();
        UILabel defenjieduan = title.Find("defenjieduan").GetComponent<UILabel>();
        UILabel jiaojiangjin = title.Find("jjd").GetComponent<UILabel>();
        UILabel gold = title.Find("gold").GetComponent<UILabel>();
        UILabel gem = title.Find("gem").GetComponent<UILabel>();



        // The lookup uses data.phase + 1 and the sprite uses data.phase. For example, data.phase 0
        // reads entry 1 and uses sprite suffix 0.
        int phase = data.phase + 1;
        RankPhase rankPhase = RankPhaseDB.GetRank(phase);

        jiangBei.spriteName = "zhousailv" + (phase - 1);
        wanJianName.text = rankPhase.name;
        defenjieduan.text = rankPhase.start + "-" + rankPhase.end;

		// Only the last '|'-separated value of each reward string is shown.
		jiaojiangjin.text = GetLastAward(rankPhase.ap);
		gold.text = GetLastAward(rankPhase.coin);
		gem.text = GetLastAward(rankPhase.gem);
        
        

    }

    void SetRightInfo()
    {
        Transform row_tr = transform.Find("benzhouzhanji");
        UILabel dangQianPaiMing = row_tr.Find("dangqianpaiming").GetComponent<UILabel>();
        UILabel dangQianDeFen = row_tr.Find("dangqiandefen").GetComponent<UILabel>();
        UILabel duiZhanCiShu = row_tr.Find("duizhancishu").GetComponent<UILabel>();
        UILabel shengLiCiShu = row_tr.Find("shenglicishu").GetComponent<UILabel>();

        // rank is stored 0-based, so it is shown plus one.
        dangQianPaiMing.text = (data.rank + 1).ToString();
        dangQianDeFen.text = data.scores.ToString();
        duiZhanCiShu.text = data.challenges.ToString();
        shengLiCiShu.text = data.wins.ToString();


        Transform next_tr = row_tr.Find("xiayiji");
        UILabel xiayiji = next_tr.Find("Label").GetComponent<UILabel>();
        UILabel xiayiji_num = next_tr.Find("xiayiji").GetComponent<UILabel>();
        UISprite xiayiji_jiangbei = next_tr.Find("xia_yi_ji_jiang_bei_icon").GetComponent<UISprite>();
        UILabel jiaojiangjin = next_tr.Find("jjd").GetComponent<UILabel>();
        UILabel gold = next_tr.Find("gold").GetComponent<UILabel>();
        UILabel gem = next_tr.Find("gem").GetComponent<UILabel>();

	        // The next tier is data.phase + 2. With data.phase 2 this reads entry 4 and uses
	        // sprite suffix 3.
	        int phase = data.phase+2;
	        RankPhase rankPhase = RankPhaseDB.GetRank(phase);

	        xiayiji_num.text = rankPhase.name;
	        xiayiji_jiangbei.spriteName = "zhousailv" + (phase - 1);
        
			jiaojiangjin.text = GetLastAward(rankPhase.ap);
			gold.text = GetLastAward(rankPhase.coin);
			gem.text = GetLastAward(rankPhase.gem);

        
        
        // When the next tier number is 8, both labels show server code 10180 in place of a name.
        // The cup sprite steps back one, so it uses suffix 6, the same suffix as the current tier
        // in the title.
        if (phase == 8)
        {
            xiayiji.text = ServerCodeDB.GetCodeInfo(10180);
			xiayiji_num.text = ServerCodeDB.GetCodeInfo(10180);
            xiayiji_jiangbei.spriteName = "zhousailv" + (phase - 2);
        }
        else
        {
            
            xiayiji.text = ServerCodeDB.GetCodeInfo(10245);
        }


    }

    /// <summary>
    /// Splits on '|' and returns the last piece. A string with no '|' comes back whole, and an
    /// empty string gives an empty result.
    /// </summary>
    string GetLastAward(string awards)
    {
        string[] reward= awards.Split('|');
        return reward[reward.Length-1];
    }
}
