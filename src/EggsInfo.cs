/*
 * Keeps egg offer records in static fields and decides whether an offer's sale window covers the
 * current time and which price to show. Each record has start and end time strings and two price
 * pairs, gem1/money1 and gem2/money2. The price helpers report whichever value of a pair is
 * non-zero as text plus a currency flag. GetRealPrice calls isOnSale and uses the second pair
 * inside the window and the first pair outside it.
 */
using UnityEngine;
using gnet;
using System;

public class eggPrice
{
	public string price = "";
	public int type = 0; // 1为钻石 0为金币
}
public class eggsInfo
{
	public static EggsInfos eggAllNor;
	public static EggsInfos eggAllAdv;
	public static EggsInfos eggTen;
	public static EggsInfos eggAccPower;
	public static EggsInfos eggAccWheel;
	public static EggsInfos eggAccBalance;
	public static EggsInfos eggVehBurst;
	public static EggsInfos eggVehGhost;
	public static EggsInfos eggVehBlade;
	public static EggsInfos eggVehFlame;
	public static EggsInfos eggNew; 
	public static EggsInfos eggTenNew; 
	
	public static int nor_prob=0; //0表示普通 1表示up
	public static int adv_prob=0; //0表示普通 1表示up
	public static int veh_prob=0; //0表示普通 1表示up
	public static int newegg_prob = 0; //0表示普通 1表示up

	/// <summary>
	/// Both bounds are inclusive. If either time string fails to parse, error 20000 is shown and
	/// the offer counts as not on sale.
	/// </summary>
	public static bool isOnSale(EggsInfos egg)
	{
			
		System.DateTime st=new System.DateTime();
		if(!System.DateTime.TryParse(egg.time_start,out st)) 
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000));
			return false;
		}
		System.DateTime et=new System.DateTime();
		if(!System.DateTime.TryParse(egg.time_end,out et)) 
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000));
			return false;
		}
		
		
		if ((TimeCount.dt.CompareTo(st)>=0)&&(TimeCount.dt.CompareTo(et)<=0))
		{
			return true;
		}
		return false;
	}

	
	public static eggPrice GetPrice1(EggsInfos egg)
	{
		eggPrice result = new eggPrice ();
		// Exactly one value must be non-zero: gem1=50, money1=0 gives "50" with type 1, while 0/0
		// or 50/100 shows the error and returns an empty coin price.
		if (egg.gem1 * egg.money1 == 0 && egg.gem1 + egg.money1 != 0)
		{
			if (egg.gem1 != 0)
			{
				result.price = egg.gem1.ToString();
				result.type = 1;
				return result;
			}
			else
			{
				result.price = egg.money1.ToString();
				result.type = 0;
				return result;
			}
		}
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000));
		
		result.price = string.Empty;
		result.type = 0;
		return result;
	}
	
	public static eggPrice GetPrice2(EggsInfos egg)
	{
		eggPrice result = new eggPrice ();
		// Unlike GetPrice1, both values being zero passes and gives "0" as a coin price; only two
		// non-zero values reach the error.
		if (egg.gem2 * egg.money2 == 0)
		{
			if (egg.gem2 != 0)
			{
				result.price = egg.gem2.ToString();
				result.type = 1;
				return result;
			}
			else
			{
				result.price = egg.money2.ToString();
				result.type = 0;
				return result;
			}
		}
		MainStart.ShowError(ServerCodeDB.GetCodeInfo(20000));

		result.price = string.Empty;
		result.type = 0;
		return result;
	}
	
	public static eggPrice GetRealPrice(EggsInfos egg)
	{
		eggPrice result = new eggPrice();
		if (isOnSale(egg))
		{
			// A non-zero gem value wins over coins here, and no error is raised when both are set.
			if (egg.gem2 != 0)
			{
				result.price = egg.gem2.ToString();
				result.type = 1;
			}
			else
			{
				result.price = egg.money2.ToString();
				result.type = 0;
			}
		}
		else
		{
			if (egg.gem1 != 0)
			{
				result.price = egg.gem1.ToString();
				result.type = 1;
			}
			else
			{
				result.price = egg.money1.ToString();
				result.type = 0;
			}
		}

		return result;
	}
	
	
}
