/*
 * Carries one int result that marshal and unmarshal move as the entire payload. The static
 * constructor registers a stub under PROTOCOL_TYPE so the GNET layer can build this type when that
 * number arrives. Process clears the loading indicator and then shows the ServerCodeDB text for
 * result in both branches, so 50000 and every other code produce a message alike.
 */
namespace gnet{
using System;



// protocol ReturnAddCarTeam
public class ReturnAddCarTeam : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131214; // 0x2008E
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;

	public ReturnAddCarTeam () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
	}

	public ReturnAddCarTeam 
	(
		 int _result_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
	}

	static ReturnAddCarTeam()
	{
		// register protocol type instance.
		ReturnAddCarTeam stub = new ReturnAddCarTeam();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// Both branches make the same ShowError call. To handle 50000 differently, only the first
		// branch needs editing.
		if(this.result==50000){
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(this.result));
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
		// The copy holds the same result and is a separate object.
		return new ReturnAddCarTeam(result);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// Reads back the single int that marshal writes; the two must stay in step.
		result = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnAddCarTeam)))
		{
			ReturnAddCarTeam _o_ = (ReturnAddCarTeam)_o1_;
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
		// The hash is result itself, so equal results give equal hashes, consistent with Equals.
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
