// Stand-in for the GoPlay sign-in SDK's GoPlayManager. There is no GoPlay service on this
// machine: a login signs nobody in, so no GoPlay session or id ever reaches the game
// (LoginHelper.EngGoPlaySession and EngGoPlayId stay unset).
using UnityEngine;

public class GoPlayManager
{
	public static readonly GoPlayManager instance = new GoPlayManager();

	public void GoPlayLogin(string user, string pwd)
	{
		Debug.Log("GoPlay: not signed in (no GoPlay service on this machine)");
	}
}
