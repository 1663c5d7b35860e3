/*
 * Shows up to five teams taken from a shared static queue of TeamInfo, and asks the server for a
 * team list when the queue runs short. Each team shown is removed from the queue, so each
 * buildGrid call moves forward through it. Each row's SendTeamManager gets that team's id for the
 * join and cancel buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using gnet;

public class AddTeamGrid : MonoBehaviour {
	public static LinkedList<TeamInfo> TeamInfoList = new LinkedList<TeamInfo>();
	public GameObject TeamInfoPrefab;
	public UIGrid grid;
	/// <summary>
	/// Starting at -1 means an empty queue still differs from this value on the first build.
	/// </summary>
	public int lastTeamInfoCount = -1;
	public void ClearChild ()
	{
		while(grid.transform.childCount > 0)
		{
			Transform tempChild = grid.transform.GetChild(0);
			tempChild.parent = null;
			Destroy(tempChild.gameObject);
		}
	}
	public void OnEnable ()
	{
		if(GameStart.cheduiPanel != null) 
		{
			buildGrid();
		}
	}
	public void buildGrid()
	{
		ClearChild();
		int count = 5;
		// Example: with 3 teams queued and this field still at -1, the grid stays empty and a list
		// request goes out. Once the field equals the queue count of 3, those 3 teams are shown.
		if(TeamInfoList.Count <count && TeamInfoList.Count != lastTeamInfoCount)
		{
			MainStart.manager.SendProtocol(new RequestCarTeamList(1,string.Empty));
			return;
		}

		for(int i = 0;i< count&&TeamInfoList.Count>=1;i++)
		{
			TeamInfo teamInfo = TeamInfoList.First.Value;
			TeamInfoList.RemoveFirst();
			Transform teamItem= NGUITools.AddChild(grid.gameObject,TeamInfoPrefab).transform;
			FuckUtils.FetchControl<SendTeamManager>(teamItem,"Button").teamId = teamInfo.teamid;
			FuckUtils.FetchControl<UILabel>(teamItem,"cheduiname").text = teamInfo.teamname;
			FuckUtils.FetchControl<UILabel>(teamItem,"cys/Label").text = teamInfo.teammember +"/"+teamInfo.teammax;
			// teamimage holds two sprite names joined by CreateTeam.splitChar, so "a&b" gives
			// imageArr[0] = "a" and imageArr[1] = "b".
			string[] imageArr = teamInfo.teamimage.Split(CreateTeam.splitChar);
			FuckUtils.FetchControl<UISprite>(teamItem,"cheduiimg1").spriteName = imageArr[0];                     
			FuckUtils.FetchControl<UISprite>(teamItem,"cheduiimg2").spriteName = imageArr[1];                     
		}
		grid.repositionNow = true;
		UIPanel table = grid.transform.parent.GetComponent<UIPanel>();
		Vector2 clipV = table.clipOffset;
		Vector3 v = grid.transform.localPosition;
		// Sets the grid 110 units from the parent panel's current clip offset, so its position
		// follows the panel's present scroll and not its old one.
		v.y = clipV.y+110;
		grid.transform.localPosition = v;
	}           
}
