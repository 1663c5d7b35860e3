/*
 * Fills a chat grid from ReturnGetChat replies. setchatinfo adds one row per message and stores
 * the reply index in liaotianEvent.index, which is the position used by chat_id 0 polls.
 * OnClickcarteam clears the grid, shows the team notice and asks for team chat from index -1.
 * waitAndPlay builds the same rows one at a time with a wait between them, instead of all at once.
 */
using UnityEngine;
using System.Collections;
using gnet;
using System.Collections.Generic;

public class liaotiangetchatevent : MonoBehaviour {
	public GameObject liaotianPrefeb;
	
	public UIGrid grid;

    private int destroynum = 0;

    /// <summary>
    /// Running number used for row names. It starts at 15 and is never reset.
    /// </summary>
    private int id = 15;

    /// <summary>
    /// Every row created here, in order. destroynum points at the oldest entry not yet destroyed
    /// through this list.
    /// </summary>
    private List<GameObject> objToDel = new List<GameObject>();

  
    
    
    
    void Start()
    {
        
    }

	void Update ()
    {
	
	}

	public void setchatinfo(ReturnGetChat rgc)
	{
        MainStart.Loading(false, 0);
		List<ChatInfos> l=rgc.chats;
        liaotianEvent.index = rgc.index;
        // An empty reply still updates the index before returning.
        if (l.Count == 0)
        {
            return;
        }
        foreach (ChatInfos cf in l)
        {
            // Rows stop at the first empty text, and later messages in the same reply are not
            // shown.
            if (cf.text == string.Empty)
            {
                break;
            }
            GameObject liaotian = NGUITools.AddChild(this.gameObject, liaotianPrefeb);
            liaotian.name = id.ToString();
            id++;
          
            objToDel.Add(liaotian);
            // The 21st row destroys objToDel[0], the 22nd destroys objToDel[1], and so on.
            if (objToDel.Count > 20)
            {
                NGUITools.Destroy(objToDel[destroynum]);
                destroynum++;
            }
            if (liaotian != null)
            {
                FuckUtils.FetchControl<UILabel>(liaotian, "wanjiaming").text = cf.nick;
                liaotian.GetComponent<UILabel>().text = cf.text;
                liaotianinfoclick ic = FuckUtils.FetchControl<liaotianinfoclick>(liaotian, "info/xinxi");
                ic.nickname = cf.nick;
            }
        }
        grid.repositionNow = true;
	}
    /// <summary>
    /// Unlike setchatinfo, rows here keep the prefab's name, and each one waits 1 × Time.timeScale
    /// seconds before the next. The grid is repositioned only after the last row.
    /// </summary>
    IEnumerator waitAndPlay(List<ChatInfos> ChatInfos)
    {
        foreach (ChatInfos chatinfo in ChatInfos)
        {
            if (chatinfo.text == string.Empty)
            {
                break;
            }
            GameObject liaotian = NGUITools.AddChild(this.gameObject, liaotianPrefeb);
            objToDel.Add(liaotian);
            if (objToDel.Count > 20)
            {
                NGUITools.Destroy(objToDel[destroynum]);
                destroynum++;
            }
            if (liaotian != null)
            {
                FuckUtils.FetchControl<UILabel>(liaotian, "wanjiaming").text = chatinfo.nick;
                liaotian.GetComponent<UILabel>().text = chatinfo.text;
                liaotianinfoclick ic = FuckUtils.FetchControl<liaotianinfoclick>(liaotian, "info/xinxi");
                ic.nickname = chatinfo.nick;
            }
            yield return new WaitForSeconds(1.0f * Time.timeScale);
        }
        grid.repositionNow = true;
    }
    public void OnClickcarteam()
    {
        // Detaching each child before Destroy makes childCount fall, so the loop ends. objToDel
        // keeps the old rows.
        while (grid.transform.childCount > 0)
        {
            Transform qd = grid.transform.GetChild(0);
            qd.parent = null;
            Destroy(qd.gameObject);
        }
        FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform, "kuangti/gonggao").gameObject.SetActive(true);
        RequestGetChat rgc = new RequestGetChat();
        rgc.index = -1;
        // Uses myTeamInfo.teamid, so the user's team info must be set.
        rgc.chat_id = Singleton<GameUser>.Instance.myTeamInfo.teamid;
        MainStart.manager.SendProtocol(rgc);
    }

}
