/*
 * Drives the server entry panel. Initialize shows the recent server's name and makes it the host
 * and port. OnSelectClick swaps to the server list, and OnEnterClick enters only once a host is
 * set.
 */
using UnityEngine;

public class OnFenfuInit : MonoBehaviour 
{
	public void Initialize()
    {
		int recentServerId = Utils.GetRecentServer();
		if (recentServerId != 0)
		{
			ServerInfo serverInfo = ServerInfoDB.GetServerInfo(recentServerId);
			if(serverInfo != null)
			{
				Utils.host = serverInfo.host;
				Utils.port = serverInfo.port;
				
				transform.Find("fuwuqiming").GetComponent<UILabel>().text = serverInfo.name;
				return;
			}
		}
		// With no usable saved server the label is cleared, and the host is left as it was.
		transform.Find("fuwuqiming").GetComponent<UILabel>().text = string.Empty;
	}
	
	//分服选择
	public void OnSelectClick()
	{
		MainStart.Instance.LoadServerInfos();
		MainStart.fenfuInfoPanel.gameObject.SetActive(true);
		MainStart.fenfuPanel.gameObject.SetActive(false);
	}
	
	//分服进入
	public void OnEnterClick()
	{
		if (Utils.host == string.Empty)
		{
			MainStart.ShowError("SERVER NOT CHOOSE", null);
		}
		else
		{
			MainStart.Instance.Enter();
		}
    }
}
