/*
 * Carries a ranking reply of six fields (result, rank, time, scores, challenges and wins) between
 * the byte stream and the client UI. The static constructor registers a stub under PROTOCOL_TYPE
 * so incoming packets of that number can be matched to this class. marshal and unmarshal write and
 * read the fields in one fixed order, and that order must stay identical on both sides. Process
 * clears the loading indicator, then hands the whole message to the EventPanel only when result is
 * 50000.
 */
namespace gnet{
using System;



// protocol ReturnActionRank
public class ReturnActionRank : GNET.IO.Protocol
{
	public static readonly int PROTOCOL_TYPE = 131195; // 0x2007B
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	public int result;
	public int rank;
	/// <summary>
	/// time is the one float field, so marshal and unmarshal use the float overload for it;
	/// treating it as an int would shift every field read after it.
	/// </summary>
	public float time;
	public int scores;
	public int challenges;
	public int wins;

	public ReturnActionRank () : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = 0;
		rank = 0;
		time = 0;
		scores = 0;
		challenges = 0;
		wins = 0;
	}

	public ReturnActionRank 
	(
		 int _result_
		,int _rank_
		,float _time_
		,int _scores_
		,int _challenges_
		,int _wins_
	) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		result = _result_;
		rank = _rank_;
		time = _time_;
		scores = _scores_;
		challenges = _challenges_;
		wins = _wins_;
	}

	/// <summary>
	/// A static constructor runs once, before the type is first used, so this protocol number is
	/// registered only after something touches ReturnActionRank.
	/// </summary>
	static ReturnActionRank()
	{
		// register protocol type instance.
		ReturnActionRank stub = new ReturnActionRank();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, stub);
	}

	// process function
	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
	{
		MainStart.Loading(false);
		// Only 50000 reaches the panel; for any other value the else branch is empty, so the only
		// visible effect is the loading indicator being cleared.
		if(this.result == 50000){
			GameStart.eventPanel.GetComponent<EventPanel> ().ReturnActionRank(this);
		}
		else{
			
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
		// Every field is a value type, so the clone shares no state with this instance.
		return new ReturnActionRank(result, rank, time, scores, challenges, wins);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		_os_.marshal(result);
		_os_.marshal(rank);
		_os_.marshal(time);
		_os_.marshal(scores);
		_os_.marshal(challenges);
		_os_.marshal(wins);
		return _os_; // return same object, it's a trick.
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		// Reads must mirror marshal exactly: result, rank, time, scores, challenges, wins. A
		// mismatch misreads every field after it.
		result = _os_.unmarshal_int();
		rank = _os_.unmarshal_int();
		time = _os_.unmarshal_float();
		scores = _os_.unmarshal_int();
		challenges = _os_.unmarshal_int();
		wins = _os_.unmarshal_int();
		return _os_; // return same object, it's a trick.
	}

	public override bool Equals(object _o1_)
	{
		if (_o1_ == this)
		{
			return true;
		}
		else if (_o1_ != null && _o1_.GetType().Equals(typeof(ReturnActionRank)))
		{
			ReturnActionRank _o_ = (ReturnActionRank)_o1_;
			if (result != _o_.result) return false;
			if (rank != _o_.rank) return false;
			if (time != _o_.time) return false;
			if (scores != _o_.scores) return false;
			if (challenges != _o_.challenges) return false;
			if (wins != _o_.wins) return false;
			return true;
		} else 
		{
			return false; 
		} 
	}

	public override int GetHashCode()
	{
		// The hash is a plain sum, so swapped values collide. For example, rank 1 with wins 2 and
		// rank 2 with wins 1 give the same hash, and Equals still tells them apart.
		int _h_ = 0;
		_h_ += this.result;
		_h_ += this.rank;
		// Reinterprets the float's bits as an int so that time adds to the sum; 1.0f, for example,
		// contributes 0x3F800000 (1065353216). The sum may wrap, which is harmless in an unchecked
		// context.
		_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.time), 0);
		_h_ += this.scores;
		_h_ += this.challenges;
		_h_ += this.wins;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
		_s_.Append("("); 
		_s_.Append(this.result).Append(",");
		_s_.Append(this.rank).Append(",");
		_s_.Append(this.time).Append(",");
		_s_.Append(this.scores).Append(",");
		_s_.Append(this.challenges).Append(",");
		// A trailing comma comes before the closing bracket, for example
		// "(50000,3,12.5,100,4,2,)".
		_s_.Append(this.wins).Append(",");
		_s_.Append(")"); 
		return _s_.ToString(); 
	}
}
}
