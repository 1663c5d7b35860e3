/*
 * Refreshes the bag panel: it reads the purchased slot count from the user's vehicle data, shows
 * capacity as that count plus 60 out of bagMaxCount, and puts the price and currency icon for the
 * next slot on the label, sprite and beibaobuy component.
 */
using UnityEngine;

/// <summary>
/// 背包界面
/// </summary>
public class BeibaoPanel : MonoBehaviour
{	
	/// <summary>
	/// 背包总数量
	/// </summary>
	public static int bagMaxCount = 300;

	void OnEnable ()
	{
		
		// Flush runs on enable only once GameStart.beibaoPanel has been set.
		if(GameStart.beibaoPanel != null)
		{
			Flush();
		}
	}

	///<summary>
	/// 刷新背包界面
	/// </summary>
	public void Flush()
	{
		short accBagSize = 0;
		// If key 1 is missing, TryGetValue leaves accBagSize at 0, so the panel shows 60 over
		// bagMaxCount.
		Singleton<GameUser>.Instance.GetVehicles.accslot.TryGetValue(1,out accBagSize); 

		UISlider slider = GetComponentInChildren<UISlider>();
		if(slider != null)
		{
			slider.value = (float)(accBagSize + 60 ) / bagMaxCount;
		}
		FuckUtils.FetchControl<UILabel>(transform,"beibaochengzhang/beibaolabel").text =  string.Format("{0}/{1}",accBagSize + 60 ,bagMaxCount);

		int cost = 0;
		// From 20 purchases on, the next slot costs gems, accBagSize − 10 (20 gives 10). Below 20
		// it costs money, (accBagSize + 1) × 100 (5 gives 600).
		if(accBagSize >= 20)
		{
			//需要花钻石
			cost = accBagSize + 1 -11;
			FuckUtils.FetchControl<UISprite>(transform,"sx/coin").spriteName = ServerCodeDB.GetCodeInfo(1);
			GetComponentInChildren<beibaobuy>().gem = cost;
		}else
		{
			cost = (accBagSize + 1)*100;
			FuckUtils.FetchControl<UISprite>(transform,"sx/coin").spriteName = ServerCodeDB.GetCodeInfo(0);
			GetComponentInChildren<beibaobuy>().money = cost;
			//需要花钱币
		}
		
		FuckUtils.FetchControl<UILabel>(transform,"sx/jiage").text = cost.ToString();
	}
}
