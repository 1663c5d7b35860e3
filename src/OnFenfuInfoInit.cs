/*
 * Builds the server list. It empties the grid and adds one prefab row per ServerInfoDB entry, with
 * its name, status and ServerInfo attached for ServerInfoEvent. It then makes the most recent
 * server the current host and port and fills the recent-server row.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public class OnFenfuInfoInit : MonoBehaviour 
{
	
	public GameObject serverInfoPrefab;
	
	public void Initialize()
	{
		UIGrid grid = transform.Find("liebiao/sv/Grid").GetComponent<UIGrid>();
		
		if (serverInfoPrefab != null && grid != null)
		{
			while (grid.transform.childCount > 0)
			{
				 Transform child = grid.transform.GetChild(0);
				
				if (child != null)
				{	
					// Detaching makes childCount drop at once, since the destroy itself takes
					// effect later.
					child.parent = null;
					NGUITools.Destroy(child.gameObject);
				}
			}
		
			int index = 0;

			foreach (JObject jobject in ServerInfoDB.data.ToArray())
			{
				ServerInfo serverInfo = JsonConvert.DeserializeObject<ServerInfo>(jobject.ToString());
				
				if (serverInfo != null)
				{
					GameObject serverInfoObject = NGUITools.AddChild(grid.gameObject, serverInfoPrefab);
					serverInfoObject.name = index.ToString();
					// Rows are spaced 44 units downward: index 0 at y 0, 1 at -44, 2 at -88.
					// Entries that fail to deserialize take no slot.
					serverInfoObject.transform.localPosition = new Vector3(0, index ++ * -44, 0);
					
					FuckUtils.FetchControl<UILabel>(serverInfoObject, "fuwuqiming").text = serverInfo.name;
					FuckUtils.FetchControl<UILabel>(serverInfoObject, "zhuangtai").text = serverInfo.statusName;
					
					serverInfoObject.GetComponent<ServerInfoEvent>().si = serverInfo;
				}
			}
			
			grid.Reposition();
		}
		
		int recentServerId = Utils.GetRecentServer();
		// A saved id of 0, or one that is not found, leaves the host, the port and the recent row
		// unchanged.
		if (recentServerId != 0)
		{
			ServerInfo serverInfo = ServerInfoDB.GetServerInfo(recentServerId);
			if(serverInfo != null)
            {
				Utils.host = serverInfo.host;
				Utils.port = serverInfo.port;
				
				transform.Find("zuijin/fuwuqi/fuwuqiming").GetComponent<UILabel>().text = serverInfo.name;
				transform.Find("zuijin/fuwuqi/zhuangtai").GetComponent<UILabel>().text = serverInfo.statusName;
				transform.Find("zuijin/fuwuqi").GetComponent<ServerInfoEvent>().si = serverInfo;
			}
		}
	}
}
