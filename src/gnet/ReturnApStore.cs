/*
 * Delivers one int, ap, and writes it into the shared GameUser singleton when processed. There is
 * no result code: Process clears the loading indicator and stores whatever value arrived,
 * including zero or negative values. The static constructor registers a stub under PROTOCOL_TYPE,
 * and marshal and unmarshal move only that int.
 */
namespace gnet{
using System;


using UnityEngine;

// protocol ReturnApStore
public class ReturnApStore : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131161; // 0x20059
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int ap;

	public ReturnApStore () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		ap = 0;
	}

	public ReturnApStore 
	(
		 int _ap_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		ap = _ap_;
	}

	static ReturnApStore()
	{
		// register protocol type instance.
		ReturnApStore stub = new ReturnApStore();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// This is a plain assignment, so the received number replaces the stored ap rather than
		// adding to it.
		Singleton<GameUser>.Instance.ap = this.ap;
	}

	// return protocol type.
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	// duplicate and return inner fields
	public override object Clone()
	{
		// The clone carries the same ap and is independent of this instance.
		return new ReturnApStore(ap);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(ap);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// ap is the payload's only field, read in the same position marshal writes it.
		ap = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnApStore)))
		{
			ReturnApStore _o_ = (ReturnApStore)_o1_;
			if (ap != _o_.ap) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash is ap itself, so equal ap values hash alike.
		_h_ += this.ap;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.ap).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
