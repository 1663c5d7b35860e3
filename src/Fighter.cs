/*
 * Holds a player's combat attributes as public float fields behind read-only properties, and
 * builds a VehicleModel from a vehicle id and a list of part ids. Nothing in this class computes
 * the attribute values; other code sets the fields directly.
 */
using System.Collections.Generic;
using gnet;

/**
 * 玩家战斗属性
 */
public class Fighter
{
	public float m_acc;
	public float m_burst;
	public float m_wsta;
	public float m_zsta;
	public float m_psta;
	public float m_mass;
	public float m_greenpower;
	public float m_greendura;
	public float m_maxcp;
	public float m_spendcp;
	
	public float m_power;
	public float m_maxpower;
	public float m_dura;
	public float m_maxdura;
	public Fighter()
	{

	}
	
	public void LoadFromMemory(string _data)
	{
		
	}
	
	//不完全的装备车辆， 目前仅设置 id 及 配件
	public VehicleModel InstallVehicle(int id, string[] parts, string nickname = "")
	{
		// Starts from an empty vehicle; the loop fills accs keyed by each part's position in the
		// array.
		gnet.Vehicle carDetail = new gnet.Vehicle(id, 0, 1, 0, new List<int>(), new Dictionary<int, Acc>());

		for(int i = 0;i < parts.Length; i++)
		{
			Acc inAcc = new Acc();
			// int.Parse throws on any part entry that is not a whole number.
			inAcc.id = int.Parse(parts[i]);
			CarPart carPart = CarPartDB.GetPart(inAcc.id);
			// Battery parts record maxPower in property slot 1 and chassis parts record maxEndure
			// in slot 2; other part types add an Acc with only its id set.
			switch((CarPartType)carPart.partType)
			{
			case CarPartType.BATTERY:		inAcc.property[1] = carPart.maxPower; break;
			case CarPartType.CHASSIS:		inAcc.property[2] = carPart.maxEndure; break;
			}
			
			carDetail.accs.Add(i, inAcc);
		}
		VehicleModel carModel = new VehicleModel ();
		carModel.InstallCar(1,carDetail, 100, true, nickname);
		return carModel;
	}
	
	
	#region property
	public float Acc {get{return m_acc;}}
	public float Burst {get{return m_burst;}}
	public float Wsta {get{return m_wsta;}}
	public float Zsta {get{return m_zsta;}}
	public float Psta {get{return m_psta;}}
	public float Mass {get{return m_mass;}}
	public float GreenPower {get{return m_greenpower;}}
	public float GreenDura {get{return m_greendura;}}
	public float MaxCp {get{return m_maxcp;}}
	public float SpendCp {get{return m_spendcp;}}
	public float Power {get{return m_power;}}
	public float MaxPower {get{return m_maxpower;}}
	public float Dura {get{return m_dura;}}
	public float MaxDura {get{return m_maxdura;}}
	#endregion
}
