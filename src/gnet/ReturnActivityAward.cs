/*
 * Carries a result code and a map from int keys to ActivityAwardInfos records. The static
 * constructor registers it with the GNET protocol table under PROTOCOL_TYPE. marshal writes
 * result, then the entry count, then each key followed by its record, and unmarshal reads them
 * back in that order into the existing dictionary. Process clears the loading indicator and logs
 * the result. It then passes the map to the EventPanel when result is 50000, and otherwise shows
 * the ServerCodeDB text for the code.
 */
namespace gnet{
using System;


using System.Collections.Generic;
using UnityEngine;

// protocol ReturnActivityAward
public class ReturnActivityAward : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131197; // 0x2007D
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;
	public Dictionary<int, ActivityAwardInfos> activityaward;

	public ReturnActivityAward () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
		activityaward = new Dictionary<int, ActivityAwardInfos>();
	}

	public ReturnActivityAward 
	(
		 int _result_
		,Dictionary<int, ActivityAwardInfos> _activityaward_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
		// Builds a new dictionary from the given entries, so adding or removing keys in the
		// caller's map later does not change this message; the values themselves are not cloned.
		activityaward = new Dictionary<int, ActivityAwardInfos>(_activityaward_);
	}

	static ReturnActivityAward()
	{
		// register protocol type instance.
		ReturnActivityAward stub = new ReturnActivityAward();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// The log runs before the branch, so every received result is recorded, including 50000.
		Debug.Log("Return ActivityAward : " + this.result);
		if(this.result == 50000){
			GameStart.eventPanel.GetComponent<EventPanel>().ReturnActvityAwardInfo(this.activityaward);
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
		// Clone goes through the copying constructor, so the copy has its own dictionary.
		return new ReturnActivityAward(result, activityaward);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		// The count prefix tells unmarshal how many key/record pairs follow.
		_os_.marshal(this.activityaward.Count);
		foreach (KeyValuePair<int, ActivityAwardInfos> _re in this.activityaward)
		{
			_os_.marshal(_re.Key);
			_os_.marshal(_re.Value);
		}
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		result = _os_.unmarshal_int();
		// A count of zero or below reads no entries. Entries are added to whatever the dictionary
		// already holds, so this expects a fresh instance.
		for (int _size_ = _os_.unmarshal_int(); _size_ > 0; _size_--)
		{
			int _k_=_os_.unmarshal_int();
			ActivityAwardInfos _v_= new ActivityAwardInfos();
			_v_.unmarshal(_os_);
			// Dictionary.Add throws ArgumentException when the key is already present, so a stream
			// that repeats a key stops the read.
			this.activityaward.Add(_k_, _v_);
		}
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnActivityAward)))
		{
			ReturnActivityAward _o_ = (ReturnActivityAward)_o1_;
			if (result != _o_.result) return false;
			// Map comparison is left to GNET.Common.Beans.Same.
			if (!GNET.Common.Beans.Same(activityaward, _o_.activityaward)) return false;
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
		_h_ += GNET.Common.Beans.Hash(this.activityaward);
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.result).Append(",");
		// Appending a Dictionary uses its default ToString, which prints the type name rather than
		// the entries.
		_s_.Append(this.activityaward).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
