/*
 * Carries a purchase reply made of result, item_type, item_id, id and an Acc record. The static
 * constructor registers a stub under PROTOCOL_TYPE. marshal writes the four ints and then the Acc,
 * and unmarshal reads them back in that order, filling the instance's own Acc in place. Process
 * clears the loading indicator, then passes the whole message to ApStoreBuySuccess.saveApStore
 * when result is 50000, and shows the ServerCodeDB text for any other value.
 */
namespace gnet{
using System;


using UnityEngine;

// protocol ReturnBuyApStore
public class ReturnBuyApStore : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131165; // 0x2005D
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;
	public int item_type;
	public int item_id;
	public int id;
	public Acc acc;

	public ReturnBuyApStore () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
		item_type = 0;
		item_id = 0;
		id = 0;
		// An Acc is created here because unmarshal fills this object in place rather than
		// assigning a new one.
		acc = new Acc();
	}

	public ReturnBuyApStore 
	(
		 int _result_
		,int _item_type_
		,int _item_id_
		,int _id_
		,Acc _acc_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
		item_type = _item_type_;
		item_id = _item_id_;
		id = _id_;
		// Cloning the Acc keeps the message and the caller from sharing one record.
		acc = (Acc)_acc_.Clone();
	}

	static ReturnBuyApStore()
	{
		// register protocol type instance.
		ReturnBuyApStore stub = new ReturnBuyApStore();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		if(this.result == 50000){
			// The whole message is passed, so saveApStore has item_type, item_id, id and acc all
			// together.
			ApStoreBuySuccess.saveApStore(this);
		}
		else{
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result));
		}
	}

	// return protocol type.
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	// duplicate and return inner fields
	public override object Clone()
	{
		// Clone goes through the constructor, so the copy gets its own cloned Acc.
		return new ReturnBuyApStore(result, item_type, item_id, id, acc);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		_os_.marshal(item_type);
		_os_.marshal(item_id);
		_os_.marshal(id);
		// The Acc is written last through the stream's object overload; its position must match
		// the acc.unmarshal call.
		_os_.marshal(acc);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		item_type = _os_.unmarshal_int();
		item_id = _os_.unmarshal_int();
		id = _os_.unmarshal_int();
		// The existing acc reads its own fields from the stream right after the four ints.
		acc.unmarshal(_os_);
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnBuyApStore)))
		{
			ReturnBuyApStore _o_ = (ReturnBuyApStore)_o1_;
			if (result != _o_.result) return false;
			if (item_type != _o_.item_type) return false;
			if (item_id != _o_.item_id) return false;
			if (id != _o_.id) return false;
			// Acc comparison is left to Acc's own Equals.
			if (!acc.Equals(_o_.acc)) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.result;
		_h_ += this.item_type;
		_h_ += this.item_id;
		_h_ += this.id;
		// The Acc's hash is added into the running sum, which may wrap without error.
		_h_ += this.acc.GetHashCode();
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.result).Append(",");
		_s_.Append(this.item_type).Append(",");
		_s_.Append(this.item_id).Append(",");
		_s_.Append(this.id).Append(",");
		// The Acc appears through its own ToString.
		_s_.Append(this.acc).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
