/*
 * Reports a purchase result together with an accslot value and the money and gem amounts, and
 * applies it to the shared GameUser. For any result other than 50000, Process shows the
 * ServerCodeDB text and stops. For 50000 it subtracts money and gem and raises the counters under
 * keys 0 and 1 of the vehicles' accslot map. It then refreshes the BeibaoPanel and the zuchePanel.
 */
namespace gnet{
using System;


using UnityEngine;

// protocol ReturnBuyAccSlot
public class ReturnBuyAccSlot : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131141; // 0x20045
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;
	public int accslot;
	public int money;
	public int gem;

	public ReturnBuyAccSlot () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
		accslot = 0;
		money = 0;
		gem = 0;
	}

	public ReturnBuyAccSlot 
	(
		 int _result_
		,int _accslot_
		,int _money_
		,int _gem_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
		accslot = _accslot_;
		money = _money_;
		gem = _gem_;
	}

	static ReturnBuyAccSlot()
	{
		// register protocol type instance.
		ReturnBuyAccSlot stub = new ReturnBuyAccSlot();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// The early return keeps a non-50000 reply from touching balances or slot counters.
		if (this.result != 50000)
		{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
			return;
		}

		// Passes the negated amounts, so money 200 becomes FlushMoney(-200) and gem 5 becomes
		// FlushGem(-5).
		Singleton<GameUser>.Instance.FlushMoney(-money);
		Singleton<GameUser>.Instance.FlushGem(-gem);
		// Unlike key 1, key 0 is incremented with no existence check beforehand.
		Singleton<GameUser>.Instance.GetVehicles.accslot[0]++;
		// If key 1 is missing it is created at 0, so the next line leaves it at 1 after the first
		// purchase.
		if (!Singleton<GameUser>.Instance.GetVehicles.accslot.ContainsKey(1))
			Singleton<GameUser>.Instance.GetVehicles.accslot[1] = 0;
		Singleton<GameUser>.Instance.GetVehicles.accslot[1]++;

		// The panels refresh only after both balances and counters are updated, so they display
		// the new values.
		GameStart.beibaoPanel.GetComponent<BeibaoPanel>().Flush();
		// SendMessage finds FlushLanWei by name at run time; renaming that method breaks this call
		// silently.
		GameStart.zuchePanel.SendMessage("FlushLanWei");
	}

	// return protocol type.
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	// duplicate and return inner fields
	public override object Clone()
	{
		return new ReturnBuyAccSlot(result, accslot, money, gem);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		_os_.marshal(accslot);
		_os_.marshal(money);
		_os_.marshal(gem);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		accslot = _os_.unmarshal_int();
		// Fields are read as result, accslot, money, gem, matching marshal's write order.
		money = _os_.unmarshal_int();
		gem = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnBuyAccSlot)))
		{
			ReturnBuyAccSlot _o_ = (ReturnBuyAccSlot)_o1_;
			if (result != _o_.result) return false;
			if (accslot != _o_.accslot) return false;
			if (money != _o_.money) return false;
			if (gem != _o_.gem) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash sums the four ints; for example, values 1, 2, 3 and 4 hash to 10, as do any
		// other four that add up to 10.
		_h_ += this.result;
		_h_ += this.accslot;
		_h_ += this.money;
		_h_ += this.gem;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.result).Append(",");
		_s_.Append(this.accslot).Append(",");
		_s_.Append(this.money).Append(",");
		_s_.Append(this.gem).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
