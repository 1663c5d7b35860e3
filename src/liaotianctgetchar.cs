/*
 * Fills a chat grid from a ReturnGetChat reply and clears it on OnClickworld. Each reply stores
 * its index in liaotianEvent.cheduiindex for the next poll. It then adds one prefab row per
 * message until the first empty text, naming the rows with a running number that starts at 15.
 */
using UnityEngine;
using gnet;
using System.Collections.Generic;

public class liaotianctgetchar : MonoBehaviour {
	public GameObject liaotianPrefeb;
	
	public UIGrid cheduigrid;

    private int cheduidestroynum=0;

    private int cheduiid = 15;

    private List<GameObject> objToDel = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void setcheduichatinfo(ReturnGetChat rgc)
	{
        MainStart.Loading(false, 0);
		List<ChatInfos> l=rgc.chats;
        liaotianEvent.cheduiindex = rgc.index;
		// An empty reply still updates cheduiindex before returning.
		if(l.Count==0)
		{
		   return ;
		}
		
		foreach(ChatInfos cf in l){
			if(cf.text==string.Empty){
				break;
			}
			GameObject liaotian = NGUITools.AddChild(this.gameObject, liaotianPrefeb);
            liaotian.name = cheduiid.ToString();
            cheduiid++;
            objToDel.Add(liaotian);
            // Each row after the 20th destroys the oldest row still tracked: the 21st removes
            // objToDel[0] and the 22nd removes objToDel[1].
            if (objToDel.Count > 20)
            {
                NGUITools.Destroy(objToDel[cheduidestroynum]);
                cheduidestroynum++;
            }
            if (liaotian != null)
			{
				FuckUtils.FetchControl<UILabel>(liaotian,"wanjiaming").text=cf.nick;
				liaotian.GetComponent<UILabel>().text=cf.text;
				liaotianinfoclick ic=FuckUtils.FetchControl<liaotianinfoclick>(liaotian,"info/xinxi");
				ic.nickname=cf.nick;
			}
		}
		cheduigrid.repositionNow=true;
	}
	
	public void OnClickworld()
	{
		FuckUtils.FetchControl<UILabel>(GameStart.liaotianPanel.transform,"kuangti/gonggao").gameObject.SetActive(false);
		// Each child is detached before Destroy, so childCount falls and the loop ends. objToDel
		// keeps its old entries.
		while(cheduigrid.transform.childCount>0)
		{
			Transform qd=cheduigrid.transform.GetChild(0);
			qd.parent=null;
			Destroy(qd.gameObject);
		}
		
		// Asks from index -1 without setting chat_id.
		RequestGetChat rgc=new RequestGetChat();
		rgc.index=-1;
		MainStart.manager.SendProtocol(rgc);
	}
}
