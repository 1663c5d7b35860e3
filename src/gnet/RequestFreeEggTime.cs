/*
 * Defines a message with no payload that registers a prototype of itself under its type code when
 * the class is first used. marshal and unmarshal leave the stream untouched, so only the type code
 * carries meaning. Every instance equals every other instance of this exact type, hashes to 0 and
 * prints as ().
 */
using UnityEngine;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestFreeEggTime : GNET.IO.Protocol
{
	#region properties
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestFreeEggTime() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
	}

	/// <summary>
	/// The constants must be set before the prototype is constructed because the instance
	/// constructor hands them to the base class.
	/// </summary>
	static RequestFreeEggTime()
	{
		PROTOCOL_TYPE = 131180;
		// Passes 32 to the base constructor, where most types here pass 65535.
		PROTOCOL_SIZE = 32;
		PROTOCOL_PRIO = 1;
		RequestFreeEggTime _xa_ = new RequestFreeEggTime();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestFreeEggTime();
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestFreeEggTime))
		{
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
	return _s_.Append(")").ToString();
	}
}
}
