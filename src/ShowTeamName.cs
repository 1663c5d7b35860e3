/*
 * Writes a team name into each TextMesh found by searching this object's children for the tag
 * TeamName. Two static maps, keyed by the same string, link a list of instances to a name, and
 * flushName pushes each stored name to its instances. ShowMyTeam also subscribes the instance to
 * the team change event, and OnDestroy removes that subscription. The text is rebuilt only while
 * the object is active; OnEnable then applies whatever name was stored in the meantime. The font
 * and material are loaded once and shared by all instances.
 */
using UnityEngine;
using System.Collections.Generic;
public class ShowTeamName : MonoBehaviour {
	public const string SHOWTEAMNAME_TEAM_CHANGE = "SHOWTEAMNAME_TEAM_CHANGE";
	/// <summary>
	/// Lists of instances for each key, matched by key to the names in cacheNameMap.
	/// </summary>
	public static Dictionary<string,List<ShowTeamName>> cacheSTNMap = new Dictionary<string, List<ShowTeamName>>();
	public static Dictionary<string,string> cacheNameMap = new Dictionary<string, string>();
	
	public string nickname;
	public string teamName;
	
    private List<TextMesh> listTextMesh = new List<TextMesh>();
    private readonly string FONT_NAME = "Fonts/SIMHEI";
    private readonly string MATERIAL_NAME = "Fonts/M_SIMHEI";
    private static Font font = null;
    
    private static Material material = null;
    public static void flushName ()
    {
		foreach(string key in cacheSTNMap.Keys)
		{
			List<ShowTeamName> listStn = null;
			string teamName = null;
			cacheNameMap.TryGetValue(key,out teamName);
			cacheSTNMap.TryGetValue(key,out listStn);
			// Skips any key that has no stored name or an empty list.
			if(listStn != null && teamName != null && listStn.Count>0)
			{
				foreach(ShowTeamName stn in listStn)
				{
					// This check also skips destroyed components, because Unity's == treats a
					// destroyed object as null.
					if(stn != null) 
					{
						stn.ShowMyTeam(teamName);
					}
				}
			}
		}
    }
    void OnDestroy ()
    {
		Messenger.RemoveEventListener<string>(SHOWTEAMNAME_TEAM_CHANGE,this.UpdateText);
		listTextMesh = null;
    }
    public void ShowMyTeam (string teamName)
    {
		// Subscribing here means later team change broadcasts keep updating this label until
		// OnDestroy removes the listener.
		Messenger.AddEventListener<string>(SHOWTEAMNAME_TEAM_CHANGE,this.UpdateText);
		UpdateText(teamName);

    }

    public void ShowOtherTeam (string teamName)
    {
        Debug.LogError("!!!teamName = "+teamName);
        UpdateText(teamName);
    }

    public void OnEnable ()
    {
        RealyUpdateText();
    }

    private void UpdateText (string teamName)
    {
		this.teamName = teamName;
        // An inactive object only stores the name; OnEnable applies it when the object becomes
        // active.
        if (gameObject.activeSelf)
        {
         	RealyUpdateText();
        }
    }
    private void RealyUpdateText ()
    {
        // The tagged children are searched again on every update, so labels added since the last
        // update are included.
        listTextMesh = FindTextMesh();
        for (int i = 0; i < listTextMesh.Count; i++)
        {
            TextMesh textMesh = listTextMesh[i];
            // A null or empty name clears every label, so no old name is left showing.
            if (!string.IsNullOrEmpty(teamName))
            {
                // Loaded on first use and kept in static fields, so every instance shares them.
                if (font == null)
                {
                    font = Resources.Load<Font>(FONT_NAME);
                }
                if (material == null)
                {
                    material = Resources.Load<Material>(MATERIAL_NAME);
                }
                textMesh.font = font;
                textMesh.renderer.material = material;
                textMesh.text = teamName;
                Debug.LogError("设置车队名称完成:"+teamName);
            }
            else
            {
                textMesh.text = string.Empty;
                Debug.LogError("设置车队名失败:");
            }
        }
    }
    private List<TextMesh> FindTextMesh ()
    {
        List<TextMesh> list = new List<TextMesh>();
        List<Transform> listTransform = new List<Transform>();
        GetTextMeshGO(ref listTransform, this.transform);
        if (listTransform.Count > 0)
        {
            for (int i = 0; i < listTransform.Count; i++)
            {
                list.Add(listTransform[i].GetComponent<TextMesh>());
            }
        }
        return list;
    }
    private void GetTextMeshGO (ref List<Transform> listTransform, Transform parent)
    {
        // The search does not go below a tagged child, so a tagged object inside another tagged
        // object is not collected.
        foreach (Transform go in parent)
        {
            if (go.CompareTag("TeamName"))
            {
                listTransform.Add(go);
            }
            else
            {
                GetTextMeshGO(ref listTransform, go);
            }
        }
    }
}
