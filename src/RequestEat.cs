/*
 * On click, refuses with code 1010 when sp is at or above SPLIMIT, or with NO_GEM when gems are
 * below the entry's cost. Otherwise it records eatId in YongCan and sends RequestGetEnergy.
 */
using UnityEngine;

public class RequestEat : MonoBehaviour 
{
	public int eatId;
	
	public void OnClick()
	{		
		if(Singleton<GameUser>.Instance.GetBasicRole.sp >= GameUser.SPLIMIT)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(1010),null);
			return;
		}
		Eat eatData = EatDB.GetDataById(eatId);
		
		if(Singleton<GameUser>.Instance.GetBasicRole.gem < eatData.gem)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM),null);
			return;	
		}
		
		YongCan.currentOnClickId = eatId;

		MainStart.manager.SendProtocol(new gnet.RequestGetEnergy(eatId));
	}
}
