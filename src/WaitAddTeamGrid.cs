/*
 * Each time the object is enabled, requests a team list, then draws one row per entry of the
 * static TeamInfoList when buildGrid is called.
 */
using UnityEngine;
using System.Collections.Generic;

	public class WaitAddTeamGrid : MonoBehaviour
	{
		/// <summary>
		/// Static, so every instance shares one list, which must be filled before buildGrid runs.
		/// </summary>
		public static List<gnet.TeamInfo> TeamInfoList = new List<gnet.TeamInfo>();
		public GameObject TeamInfoPrefab;
		public UIGrid grid;
		
		public void ClearChild()
		{
			while(grid.transform.childCount > 0)
			{
				Transform tmp = grid.transform.GetChild(0);
				tmp.parent = null;
				GameObject.Destroy(tmp.gameObject);
			}
		}
		
		public void OnEnable()
		{
			if(GameStart.cheduiPanel != null)
			{
				// The request is sent only when GameStart.cheduiPanel exists.
				gnet.RequestCarTeamList proto = new gnet.RequestCarTeamList(3,string.Empty);
				MainStart.manager.SendProtocol(proto);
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
			// Places the grid 110 above the clip offset; for example, clipOffset.y 0 gives y =
			// 110.
			vv.y = v.y + 110;
			grid.transform.localPosition = vv;
		}
	}
