/*
 * Rebuilds a grid of team rows from the shared static TeamInfoList, clearing the old rows first.
 */
using UnityEngine;
using System.Collections.Generic;

	public class VagueTeamGrid : MonoBehaviour
	{
		public GameObject TeamInfoPrefab;
		public UIGrid grid;
		
		/// <summary>
		/// Static, so the list is shared by every instance and set from elsewhere before buildGrid
		/// runs.
		/// </summary>
		public static List<gnet.TeamInfo> TeamInfoList = new List<gnet.TeamInfo>();
		
		public void ClearChild()
		{
			while(grid.transform.childCount > 0)
			{
				Transform tmp = grid.transform.GetChild(0);
				// Detaching before Destroy makes childCount drop at once; Destroy alone waits
				// until frame end, so the loop would not end.
				tmp.parent = null;
				GameObject.Destroy(tmp.gameObject);
			}
		}
		
		public void buildGrid()
		{
			ClearChild();
			foreach(gnet.TeamInfo ti in TeamInfoList)
			{
				Transform trans = NGUITools.AddChild(grid.gameObject,TeamInfoPrefab).transform;
				FuckUtils.FetchControl<SendTeamManager>(trans,"Button").teamId = ti.teamid;
				FuckUtils.FetchControl<UILabel>(trans,"cheduiname").text = ti.teamname;
				FuckUtils.FetchControl<UILabel>(trans,"cys/Label").text = ti.teammember + "/" + ti.teammax;
			
				// teamimage needs at least two parts split by CreateTeam.splitChar; fewer parts
				// throw IndexOutOfRangeException.
				string[] tu = ti.teamimage.Split(CreateTeam.splitChar);
				FuckUtils.FetchControl<UISprite>(trans,"cheduiimg1").spriteName = tu[0];
				FuckUtils.FetchControl<UISprite>(trans,"cheduiimg2").spriteName = tu[1];
			}
			grid.repositionNow = true;
			UIPanel panel = grid.transform.parent.GetComponent<UIPanel>();
			Vector2 v = panel.clipOffset;
			Vector3 vv = grid.transform.localPosition;
			// Places the grid 110 above the clip offset; for example, clipOffset.y -20 gives y =
			// 90.
			vv.y = v.y + 110;
			grid.transform.localPosition = vv;
		}
	}
