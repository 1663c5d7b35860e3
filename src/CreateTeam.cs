/*
 * Shows the money and gem costs of creating a team, checks the name and the player's funds on the
 * client, and sends the create request only after the player confirms the costs. The emblem is
 * sent as the foreground and background sprite names joined by splitChar, the format that the team
 * views split apart again.
 */
using UnityEngine;
using gnet;

public class CreateTeam : MonoBehaviour {
	public UILabel teamNameLab;
	public UISprite emblemBGS;
	public UISprite emblemS;
	/// <summary>
	/// The separator that AddTeamGrid and MyTeam also use to split a team image string into its two
	/// sprite names.
	/// </summary>
	public static char splitChar = '&';
	public void OnEnable ()
	{
		if(GameStart.cheduiPanel != null) 
		{
			FuckUtils.FetchControl<UILabel>(gameObject,"money").text = SystemPropertyDB.getValue(55);
			FuckUtils.FetchControl<UILabel>(gameObject,"gem").text = SystemPropertyDB.getValue(56);
		}
	}
	public void SendCreateTeam ()
	{
		string teamName = teamNameLab.text;
		// Rejects a blank name or one longer than 20 characters before any cost check.
		if(teamName.Trim() == string.Empty || teamName.Length> 20)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(98),null);
			return;
		}
		string teamEmblem = emblemS.spriteName+splitChar+emblemBGS.spriteName;
		// int.Parse throws if the stored property is not an integer.
		int Money = int.Parse(SystemPropertyDB.getValue(55));
		int Gem = int.Parse(SystemPropertyDB.getValue(56));
		if(Singleton<GameUser>.Instance.Money < Money)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(102),null);
			return;
		}
		if(Singleton<GameUser>.Instance.Gem<Gem)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM),null);
			return;
		}
		RequestCreateCarTeam xx = new RequestCreateCarTeam(teamEmblem,teamName);
		// The request is built here, but it is sent only from the confirmation callback.
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(70015,new object[]{Money,Gem}),()=>{
		MainStart.manager.SendProtocol(xx);
		});
	}         
	
}
