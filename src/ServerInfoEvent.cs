/*
 * A click with si set makes that server current by setting host and port, showing its name on the
 * entry panel, swapping panels back and saving its id as recent. It then deletes login_type when
 * the stored recent id equals si.id.
 */
using UnityEngine;

public class ServerInfoEvent : MonoBehaviour 
{
	public ServerInfo si;
	
	void OnClick()
	{
		if (si == null)
		{
			return;
		}
		
		Utils.host = si.host;
		Utils.port = si.port;
		MainStart.fenfuPanel.transform.Find("fuwuqiming").GetComponent<UILabel>().text = si.name;
		MainStart.fenfuPanel.gameObject.SetActive(true);
		MainStart.fenfuInfoPanel.gameObject.SetActive(false);
		Utils.SaveRecentServer(si.id);
		
		if(PlayerPrefs.GetInt(Utils.PF_RECENTSERVER) == si.id)
		{
			PlayerPrefs.DeleteKey("login_type");
		}
	}
}
