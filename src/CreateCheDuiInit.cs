/*
 * Each time it is enabled while the team panel exists, marks the listed grids for repositioning
 * and clears the text of the listed labels.
 */
using UnityEngine;
using gnet;

public class CreateCheDuiInit : MonoBehaviour {
	public UIGrid[] grids;
	public UILabel[] labs;
	public void OnEnable ()
	{
		if(GameStart.cheduiPanel != null) 
		{
			foreach(UIGrid grid in grids)
			{
				grid.repositionNow = true;
			}
			foreach(UILabel lab in labs) { lab.text = string.Empty; }
		}
	}
}
