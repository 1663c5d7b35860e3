/*
 * Click handler for a map card. It first checks stamina (sp) against system property 17. During
 * the guide, it records the map and opens a guide image instead of starting a match. Otherwise it
 * sends a two-car or four-car start request for an unlocked card.
 */
using UnityEngine;

public class mapstart : MonoBehaviour {
	public int mapid;
	public bool lockmap;
	public int type = 1;
	void OnClick()
	{
		// sp below the threshold shows the text of server code 112, and nothing else happens.
		if(Singleton<GameUser>.Instance.GetBasicRole.sp < int.Parse(SystemPropertyDB.getValue(17)))
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(112),null);
			return;
		}
        // This path always returns, so the match is not started here. HideYinDao sends the start
        // request later, using hideMapId. With edition 0, the guide path is skipped.
        if (Singleton<GameUser>.Instance.taskid < 5&&Utils.Edition!=0)//避免引导过程中选取往右地图的情况
        {
			//记录当前点击的关卡mapid
			OnMapInit.hideMapId = mapid;

            //打开引导图
            Transform yindao = GameStart.xinshouyindao.transform.Find("yindaotu");
            if (yindao != null)
			{
				GameStart.xinshouyindao.gameObject.SetActive(true);
				yindao.gameObject.SetActive(true);
				//隐藏与显示对应提示图
				if(type == 1)
				{
					NGUITools.SetActive(yindao.Find("caokongyindao").gameObject,false);
					NGUITools.SetActive(yindao.Find("jindianyindao").gameObject,true);
				}
				else
				{
					NGUITools.SetActive(yindao.Find("caokongyindao").gameObject,true);
					NGUITools.SetActive(yindao.Find("jindianyindao").gameObject,false);
				}
				//close the map panel while beginning 二级界面置空即可
				transform.parent.parent.parent.gameObject.SetActive(false);				
			}
            return;
		}

        // Locked cards and a mapid of 0 do nothing.
        if (mapid != 0 && lockmap==false)
		{
			if(Utils.isFourCars)
			{
				Debug.LogError("4 car");
				gnet.RequestStart4Match start2Request = new gnet.RequestStart4Match();
				start2Request.mid = Singleton<GameUser>.Instance.MatchID(0);
				start2Request.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
				start2Request.flag=short.Parse(Utils.gameMode.ToString());
                Debug.Log("!@!@!@!@!@!@!@!@!@ + " + start2Request.flag);
				start2Request.mapid = (short)mapid;
				start2Request.rank = 0;
				Singleton<GameUser>.Instance.lastMapid = start2Request.mapid;
				MainStart.manager.SendProtocol(start2Request);
			}
			else
			{
				Debug.LogError("2 car");
		        gnet.RequestStartMatch startRequest = new gnet.RequestStartMatch();
		        startRequest.mid = Singleton<GameUser>.Instance.MatchID(0);
		        startRequest.vid = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
                startRequest.flag = short.Parse(Utils.gameMode.ToString());
                Debug.Log("!@!@!@!@!@!@!@!@!@ + " + startRequest.flag);
		        startRequest.mapid = (short)mapid;
		        startRequest.rank = 0;
		        Singleton<GameUser>.Instance.lastMapid = startRequest.mapid;
		        MainStart.manager.SendProtocol(startRequest);
			}
		}
	}
}
