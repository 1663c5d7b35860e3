/*
 * Checks and sends a request for the map in the static CurrentMapId, which ToSaoDang sets, and
 * keeps a label showing the user's sweeptime. checkCanSaoDang shows an error for a failing check
 * and returns false. When sweeptime is 0 or below, it instead offers to buy more for sweepGem
 * gems. buySuccess adds one sweeptime, sends the request at once and deducts the gems.
 */
using UnityEngine;

public class RequestSaoDang : MonoBehaviour {
    public static int sweepGem = 10;
    private int useDura;//消耗耐久
    private int usePower;//消耗电池
    public UILabel sweepCountLabel = null;

	public static int CurrentMapId = 0;
	private static Callback nx;
    //向服务器发起扫荡申请
	//before request 
	public bool checkCanSaoDang(){

        bool returnVal = true;
        int star = 0;
        // TryGetValue leaves star at 0 for a map with no entry, so such maps fail the three-star
        // check with code 50052.
        Singleton<GameUser>.Instance.mapStar.TryGetValue(CurrentMapId, out star);
        if (star < 3)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(50052));
            returnVal = false;
        }
		// Tests returnVal so that a failed star check does not also show this purchase prompt.
		if(returnVal && Singleton<GameUser>.Instance.sweeptime<=0){
            string tips = ServerCodeDB.GetCodeInfo(1009, sweepGem);
            // The gem check runs when the prompt is confirmed, not now; the method returns false
            // either way, so a purchase never starts the request here.
            MainStart.ShowError(tips, () =>
            {
                if (Singleton<GameUser>.Instance.Gem < sweepGem) 
                {
                    MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM));
                }
                else
                {
                    gnet.RequestBuySweepTime msg = new gnet.RequestBuySweepTime();
                    MainStart.manager.SendProtocol(msg);
                }
            });
			returnVal = false;
		}
        if (returnVal && Singleton<GameUser>.Instance.m_br.sp < int.Parse(SystemPropertyDB.getValue(16)))
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(112));
            returnVal = false;
        }
		// At least three free accessory slots are required; otherwise code 13009 is shown.
		if(returnVal && Singleton<GameUser>.Instance.GetLeftAccSlot() <3){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009));
			returnVal = false;
		}
        if (returnVal && Singleton<GameUser>.Instance.m_currentDisplayVehicle.power < usePower || Singleton<GameUser>.Instance.m_currentDisplayVehicle.dura < useDura)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(109));
            returnVal = false;
        }
		return returnVal;
	}

    /// <summary>
    /// Increments sweeptime before refreshing the label so the label shows the new count; the gem
    /// deduction is applied locally after the request is sent.
    /// </summary>
    public void buySuccess()
    {
        Singleton<GameUser>.Instance.sweeptime++;
        gameObject.GetComponent<RequestSaoDang>().flushSaoDangView();
        MainStart.manager.SendProtocol(new gnet.RequestSweepMatch(RequestSaoDang.CurrentMapId, Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid));
        NGUITools.SetActive(GameStart.saodangPanel.transform.Find("lianxiloadingPanel").gameObject, true);
        MainStart.Loading(false, 0);
        Singleton<GameUser>.Instance.FlushGem(-sweepGem);
    }
	
	public void requestSD(){

		if(checkCanSaoDang())
		{
			MainStart.manager.SendProtocol(new gnet.RequestSweepMatch(RequestSaoDang.CurrentMapId, Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid));
			NGUITools.SetActive(gameObject.transform.Find("lianxiloadingPanel").gameObject,true);
			MainStart.Loading(false,0);
		}
	}

    /// <summary>
    /// Refreshes the count only when GameStart.saodangPanel has been set.
    /// </summary>
    void OnEnable()
    {
        if (GameStart.saodangPanel != null)
        {
            flushSaoDangView();
        }
    }

    /// <summary>
    /// Looks up the saodancishu label on first use and caches it in sweepCountLabel.
    /// </summary>
    public void flushSaoDangView()
    {
        if (sweepCountLabel == null)
        {
            sweepCountLabel = FuckUtils.FetchControl<UILabel>(gameObject, "saodancishu");
        }
        sweepCountLabel.text = Singleton<GameUser>.Instance.sweeptime + "";
    }

}
