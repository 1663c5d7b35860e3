/*
 * Stores one opponent's id for a selection button. toStart passes that id to the StartRGMatch on
 * ziyuantab and starts the match.
 */
using UnityEngine;
using gnet;

public class SelectPeerId : MonoBehaviour {
	public int peerid;
	
	public void toStart ()
	{
		StartRGMatch startRG = FuckUtils.FetchControl<StartRGMatch>(GameStart.CDMPanel.transform,"ziyuantab");
		startRG.peerid = this.peerid;
		startRG.toGamestart();             
	}
}
