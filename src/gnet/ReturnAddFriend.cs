/*
 * Holds one int result, and marshal and unmarshal move it as the whole payload. The static
 * constructor registers a stub so the GNET layer can create this type when its protocol number
 * arrives. Process clears the loading indicator and then shows the ServerCodeDB text for result in
 * both branches, so the player sees a message whatever the code is.
 */
namespace gnet{
using System;



// protocol ReturnAddFriend
public class ReturnAddFriend : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 786450; // 0xC0012
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;

	public ReturnAddFriend () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
	}

	public ReturnAddFriend 
	(
		 int _result_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
	}

	static ReturnAddFriend()
	{
		// register protocol type instance.
		ReturnAddFriend stub = new ReturnAddFriend();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// Both branches make the same call, so 50000 is reported exactly like any other code.
		if(this.result == 50000){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result));
		}else{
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
		// The clone copies the single value field and shares nothing with the original.
		return new ReturnAddFriend(result);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// The single int read here must match the single int that marshal writes.
		result = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnAddFriend)))
		{
			ReturnAddFriend _o_ = (ReturnAddFriend)_o1_;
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
		// The hash is result itself, consistent with Equals comparing only result.
		_h_ += this.result;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.result).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
