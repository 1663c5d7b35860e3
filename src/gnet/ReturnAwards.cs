/*
 * Carries two collections: an int-to-int map named awards and a list of Acc records. On the wire,
 * the map count and its key/value pairs come first, then the list count and each Acc. unmarshal
 * reads in that same order and appends to the collections the instance already holds. Process
 * clears the loading indicator and forwards the whole message to dailyHYDPanel through Unity's
 * SendMessage. The static constructor registers a stub under PROTOCOL_TYPE.
 */
namespace gnet{
using System;


using System.Collections.Generic;
using UnityEngine;

// protocol ReturnAwards
public class ReturnAwards : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131149; // 0x2004D
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public Dictionary<int, int> awards;
	public List<Acc> accs;

	public ReturnAwards () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		awards = new Dictionary<int, int>();
		accs = new List<Acc>();
	}

	public ReturnAwards 
	(
		 Dictionary<int, int> _awards_
		,List<Acc> _accs_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		// New collections are built from the given ones, so later changes to the caller's map or
		// list do not reach this message; Acc elements are not cloned.
		awards = new Dictionary<int, int>(_awards_);
		accs = new List<Acc>(_accs_);
	}

	static ReturnAwards()
	{
		// register protocol type instance.
		ReturnAwards stub = new ReturnAwards();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// Unity's SendMessage looks up a method by the string name, so renaming the receiving
		// ReturnAwards method breaks this call without any compile error.
		GameStart.dailyHYDPanel.SendMessage("ReturnAwards", this);
	}

	// return protocol type.
	public override int getType()
	{
		return PROTOCOL_TYPE;
	}

	// duplicate and return inner fields
	public override object Clone()
	{
		return new ReturnAwards(awards, accs);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		// The awards count and pairs must come before the accs section, because unmarshal reads
		// the sections in this order.
		_os_.marshal(this.awards.Count);
		foreach (KeyValuePair<int, int> _re in this.awards)
		{
			_os_.marshal(_re.Key);
			_os_.marshal(_re.Value);
		}
		_os_.marshal(this.accs.Count);
		foreach (Acc _v_ in this.accs)
		{
			_os_.marshal(_v_);
		}
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// A count of zero or below reads nothing. A key repeated in the stream makes
		// Dictionary.Add throw.
		for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
		{
			int _k_=_os_.unmarshal_int();
			int _v_=_os_.unmarshal_int();
			this.awards.Add(_k_, _v_);
		}
		for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
		{
			// Each element is a fresh Acc that fills itself from the stream, so the list ends with
			// exactly the count that was read.
			Acc _v_= new Acc();
			_v_.unmarshal(_os_);
			this.accs.Add(_v_);
		}
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnAwards)))
		{
			ReturnAwards _o_ = (ReturnAwards)_o1_;
			// Both collections are compared through GNET.Common.Beans.Same, first the map and then
			// the list.
			if (!GNET.Common.Beans.Same(awards, _o_.awards)) return false;
			if (!GNET.Common.Beans.Same(accs, _o_.accs)) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += GNET.Common.Beans.Hash(this.awards);
		_h_ += GNET.Common.Beans.Hash(this.accs);
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		// Appending the collections uses their default ToString, which prints type names, not
		// contents.
		_s_.Append(this.awards).Append(",");
		_s_.Append(this.accs).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
