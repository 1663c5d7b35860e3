/*
 * Receives a one-field reply holding an int result, registered under PROTOCOL_TYPE by the static
 * constructor. Process clears the loading indicator first in every case. It then does nothing more
 * for 50000, and shows the ServerCodeDB text for any other value.
 */
namespace gnet{
using System;



// protocol ReturnAddChat
public class ReturnAddChat : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131206; // 0x20086
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;

	public ReturnAddChat () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
	}

	public ReturnAddChat 
	(
		 int _result_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
	}

	static ReturnAddChat()
	{
		// register protocol type instance.
		ReturnAddChat stub = new ReturnAddChat();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// The empty branch means that for 50000 the only effect is the cleared loading indicator;
		// no message is shown.
		if(this.result == 50000){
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
		// result is a value type, so the clone is fully independent.
		return new ReturnAddChat(result);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// Reads back the one int that marshal writes; changing either side alone breaks the other.
		result = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnAddChat)))
		{
			ReturnAddChat _o_ = (ReturnAddChat)_o1_;
			if (result != _o_.result) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		// The hash equals result, matching what Equals compares.
		_h_ += this.result;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		// A result of 50000, for example, prints "(50000,)".
		_s_.Append(this.result).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
