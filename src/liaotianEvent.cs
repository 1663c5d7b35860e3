/*
 * Drives the chat panel. Opening it starts a repeating timeTick that, while openflag is set, asks
 * for chat either on chat_id 0 with index or on the team id with cheduiindex, as chosen by
 * panelflag. OnClicksend checks and posts a message, restarts polling at once and runs a 10-step
 * countdown label. The two chat list handlers write back index and cheduiindex, so each poll
 * continues from the position in the last reply. OnClickworld and OnClickcarteam switch panelflag
 * and ask the matching list to reload.
 */
using UnityEngine;  
using System.Collections;
using System.Collections.Generic;
using gnet;
public class liaotianEvent : MonoBehaviour {
    /// <summary>
    /// Set by OnClickopen and cleared by OnClickclose. OnClickclose does not cancel timeTick, so
    /// the ticks keep running but send nothing while this is false.
    /// </summary>
    static bool openflag;
    /// <summary>
    /// Starts at -1, the same value sent as index on the first open. It is replaced by each reply's
    /// index.
    /// </summary>
    public static int index=-1;
	public static int cheduiindex=-1;
    static bool firstflag=true;
	/// <summary>
	/// 1 selects chat_id 0 and 2 selects the team id, for both polling and sending.
	/// </summary>
	public static int panelflag=1;
    void Start()
    {
        // Start resets firstflag, so the first open after this sends its own request.
        firstflag = true;
        FuckUtils.FetchControl<UIButton>(GameStart.liaotianPanel.transform, "kuangti/send").enabled = false;
    }   
    
	void Update () {
	
	}


    void timeTick()
    {

        if (openflag)
        {
            RequestGetChat rgc = new RequestGetChat();
			// Any panelflag other than 1 or 2 sends the request without setting chat_id or index.
			if(panelflag==1){
				rgc.chat_id=0;
				rgc.index=index;
			}
			else if(panelflag==2){
				rgc.chat_id=Singleton<GameUser>.Instance.myTeamInfo.teamid;
                rgc.index = cheduiindex;
            }
            MainStart.manager.SendProtocol(rgc);
            MainStart.Loading(false,0);
        }
    }

    public void OnClicksend()
    {
        string info = FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform, "kuangti/input/info/Label").text.Trim();
        if (info == string.Empty)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(98), null);
            return;
        }

        // Messages over 34 characters after trimming are rejected, and both the input and its
        // label are cleared.
        if (info.Length>34)
        {
            MainStart.ShowError("输入内容超过指定长度,请重新输入!", null);
            FuckUtils.FetchControl<UIInput>(GameStart.liaotianPanel.transform, "kuangti/input/info").value = string.Empty;
            FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform, "kuangti/input/info/Label").text = string.Empty;
            return;
        }
		if(info.Length<=0){
			return;
		}
        // Polling is stopped before the post and restarted below with no delay, so a fetch follows
        // right after the message is sent.
        CancelInvoke("timeTick");
        RequestAddChat rac = new RequestAddChat();
        rac.chat_text = info;
		if(panelflag==1){
			rac.chat_id=0;
		}
		else if(panelflag==2){
			rac.chat_id=Singleton<GameUser>.Instance.myTeamInfo.teamid;
		}
		
        MainStart.manager.SendProtocol(rac);
        FuckUtils.FetchControl<UIInput>(GameStart.liaotianPanel.transform, "kuangti/input/info").value = string.Empty;
        FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform, "kuangti/input/info/Label").text = string.Empty;
        GameStart.liaotianPanel.Update();
        MainStart.Loading(false,0);
        // The repeat rate passed is 5 × Time.timeScale, so it is 10 at timeScale 2.
        InvokeRepeating("timeTick",0f, 5f * Time.timeScale);
		
		StartCoroutine(waitPlay());
    }
	private IEnumerator waitPlay()
    {
		FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/jsq").gameObject.SetActive(true);
		
		// Counts down from 10 to 1, one step per 1 × Time.timeScale seconds of wait, then hides
		// the label.
		int i=10;
		while(i>0)
		{
			FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/jsq").text=i.ToString();
			yield return new WaitForSeconds(1.0f * Time.timeScale);
			i--;
		}
		FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/jsq").gameObject.SetActive(false);
	}

    public void OnClickopen()
    {
    	
        // The first open waits 5 before the first tick and sends its own request with index -1.
        // Later opens restart polling with no delay.
        if (firstflag)
        {
            InvokeRepeating("timeTick", 5f, 5f * Time.timeScale);
            RequestGetChat rgc = new RequestGetChat();
            rgc.index = -1;
            MainStart.manager.SendProtocol(rgc);
            MainStart.Loading(false,0);
        }
        else
        {
            CancelInvoke("timeTick");
            InvokeRepeating("timeTick", 0f, 5f * Time.timeScale);
        }

		// With neither team member nor team info, the team tab is hidden and the view is switched
		// to world. Otherwise the team tab is shown and the notice text comes from myTeamInfo.
		if(Singleton<GameUser>.Instance.myTeamMem==null && Singleton<GameUser>.Instance.myTeamInfo==null)
		{
			FuckUtils.FetchControl<UIToggle>(GameStart.liaotianPanel.transform,"kuangti/chedui").gameObject.SetActive(false);
			GameStart.liaotianPanel.transform.Find("kuangti/world").GetComponent<UIToggle>().value=true;
			GameStart.liaotianPanel.transform.Find("kuangti/chemailsv/mailgrid").GetComponent<liaotianctgetchar>().OnClickworld();
			panelflag=1;
		}
		else
		{
			FuckUtils.FetchControl<UIToggle>(GameStart.liaotianPanel.transform,"kuangti/chedui").gameObject.SetActive(true);
			FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/gonggao").text=Singleton<GameUser>.Instance.myTeamInfo.team_notice;
		}

        FuckUtils.FetchControl<UIButton>(GameStart.liaotianPanel.transform, "kuangti/send").enabled = true;

        openflag = true;
    }

    public void OnClickclose()
    {
        openflag = false;
        // Clearing firstflag makes the next open restart polling instead of sending the first
        // request.
        firstflag = false;
        FuckUtils.FetchControl<UIButton>(GameStart.liaotianPanel.transform, "kuangti/send").enabled = false;
    }

    public void OnClickworld()
	{
		// Clicking the channel already chosen does nothing. Otherwise the list under chemailsv is
		// reloaded before panelflag changes.
		if(panelflag==1){
			return;
		}
		GameStart.liaotianPanel.transform.Find("kuangti/chemailsv/mailgrid").GetComponent<liaotianctgetchar>().OnClickworld();
		panelflag=1;
	}
	public void OnClickcarteam()
	{
		if(panelflag==2){
			return;
		}
		GameStart.liaotianPanel.transform.Find("kuangti/mailsv/mailgrid").GetComponent<liaotiangetchatevent>().OnClickcarteam();
		panelflag=2;
	}
}
