/*
 * Receives the egg catalogue: a result code, a list of EggsInfos entries and three probability
 * values. Process clears loading and, without checking result, sorts each entry into a named slot
 * of eggsInfo by casting its id to EggType. It then copies the probabilities across and asks the
 * niudanpanel's niudanpanelInit component to run setPrice. unmarshal adds to the existing list by
 * a count prefix, so it expects a fresh instance.
 */
namespace gnet {
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/*
message.ReturnEggsInfos
 */
public class ReturnEggsInfos : GNET.IO.Protocol
{
	
	public static readonly int PROTOCOL_TYPE = 131199;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;
	public int result;
	public List<EggsInfos> eggs; // 彩蛋信息
	public int nor_prob; // 普通概率
	public int adv_prob; // 高级概率
	public int veh_prob; // 载具概率
	
	public ReturnEggsInfos() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = 0;
		eggs = new List<EggsInfos>();
		nor_prob = 0;
		adv_prob = 0;
		veh_prob = 0;
	}
	
	public ReturnEggsInfos(int _result_, List<EggsInfos> _eggs_, int _nor_prob_, int _adv_prob_, int _veh_prob_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
		result = _result_;
		eggs = new List<EggsInfos>(_eggs_);
		nor_prob = _nor_prob_;
		adv_prob = _adv_prob_;
		veh_prob = _veh_prob_;
	}
	
	static ReturnEggsInfos() {
		ReturnEggsInfos _static_instance_ = new ReturnEggsInfos();
		Register(PROTOCOL_TYPE, _static_instance_);
	}

	
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) {
		//接收返回信息并处理
		MainStart.Loading(false, 0);
		//将彩蛋信息装入对应的变量中
		foreach (EggsInfos eggsinfo in eggs) {
			// An id that matches none of the listed EggType values falls through the switch and is
			// dropped. When two entries share an id, the later one overwrites the earlier slot.
			// Example: two entries with the EGG_TEN id leave the second one in eggTen.
			switch ((EggType)eggsinfo.id) {
			case EggType.EGG_ALL_NORMAL:
				eggsInfo.eggAllNor = eggsinfo;
				break;
			case EggType.EGG_ALL_ADVANCE:
				eggsInfo.eggAllAdv = eggsinfo;
				break;
			case EggType.EGG_TEN:
				eggsInfo.eggTen = eggsinfo;
				break;
			case EggType.EGG_ACC_POWER:
				eggsInfo.eggAccPower = eggsinfo;
				break;
			case EggType.EGG_ACC_WHEEL:
				eggsInfo.eggAccWheel = eggsinfo;
				break;
			case EggType.EGG_ACC_BALANCE:
				eggsInfo.eggAccBalance = eggsinfo;
				break;
			case EggType.EGG_VEHICLE_BURST:
				eggsInfo.eggVehBurst = eggsinfo;
				break;
			case EggType.EGG_VEHICLE_GHOST:
				eggsInfo.eggVehGhost = eggsinfo;
				break;
			case EggType.EGG_VEHICLE_BLADE:
				eggsInfo.eggVehBlade = eggsinfo;
				break;
			case EggType.EGG_VEHICLE_FLAME:
				eggsInfo.eggVehFlame = eggsinfo;
				break;
			case EggType.EGG_NEW:
				eggsInfo.eggNew = eggsinfo;
				break;
			case EggType.EGG_TEN_NEW:
				eggsInfo.eggTenNew = eggsinfo;
				break;
			}
		}
			
		//存储彩蛋相关概率
		eggsInfo.adv_prob = adv_prob;
		// The probabilities are stored after every slot is filled, so both are updated before
		// setPrice is called below.
		eggsInfo.nor_prob = nor_prob;
		eggsInfo.veh_prob = veh_prob;
		// newegg_prob is given the adv_prob value, since this message carries no separate field
		// for it.
		eggsInfo.newegg_prob = adv_prob;
		Debug.LogError("?????????????adv_prob"+adv_prob);
		// The null check skips setPrice when the niudanpanel child has no niudanpanelInit
		// component.
		niudanpanelInit mytest = GameStart.shangchengPanel.transform.Find("niudanpanel").GetComponent<niudanpanelInit>();
		if(mytest != null){
			mytest.setPrice();	
		}
	}

	public override int getType(){
		return PROTOCOL_TYPE;
	}

	/// <summary>
	/// The list is copied, but the EggsInfos entries are shared between the clone and this message.
	/// </summary>
	public override object Clone() {
		return new ReturnEggsInfos(result, eggs, nor_prob, adv_prob, veh_prob);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
		_os_.marshal(result);
		_os_.marshal(eggs.Count);
		foreach (EggsInfos _v1_ in eggs) {
			_os_.marshal(_v1_);
		}
		_os_.marshal(nor_prob);
		_os_.marshal(adv_prob);
		_os_.marshal(veh_prob);
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
		result = _os_.unmarshal_int();
		// A zero or negative count reads no entries. Each entry is read by its own unmarshal, in
		// the order marshal wrote them.
		for (int _v1_ = _os_.unmarshal_int(); _v1_ > 0; --_v1_) {
			EggsInfos _v;
			_v = new EggsInfos();
			_v.unmarshal(_os_);
			eggs.Add(_v);
		}
		nor_prob = _os_.unmarshal_int();
		adv_prob = _os_.unmarshal_int();
		veh_prob = _os_.unmarshal_int();
		return _os_;
	}
	
	public override bool Equals(object _o1_) {
		if (_o1_ == this) return true;
		else if (_o1_ != null && _o1_.GetType() == typeof(ReturnEggsInfos)) {
			ReturnEggsInfos _o_ = (ReturnEggsInfos)_o1_;
			if (result != _o_.result) return false;
			if (!GNET.Common.Beans.Same(eggs, _o_.eggs)) return false;
			if (nor_prob != _o_.nor_prob) return false;
			if (adv_prob != _o_.adv_prob) return false;
			if (veh_prob != _o_.veh_prob) return false;
			return true;
		}
		else return false;
	}
	
	public override int GetHashCode() {
		int _h_ = 0;
		_h_ += result;
		_h_ += GNET.Common.Beans.Hash(eggs);
		_h_ += nor_prob;
		_h_ += adv_prob;
		_h_ += veh_prob;
		return _h_;
	}
	
	public override string ToString() {
		StringBuilder _s_ = new StringBuilder();
		_s_.Append("(");
		_s_.Append(result).Append(",");
		_s_.Append(eggs).Append(",");
		_s_.Append(nor_prob).Append(",");
		_s_.Append(adv_prob).Append(",");
		_s_.Append(veh_prob).Append(",");
		_s_.Append(")");
		return _s_.ToString();
	}
}
}
