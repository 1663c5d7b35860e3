/*
 * Defines an empty request message that registers a prototype under its type code when the class
 * is first used. Nothing is written or read during marshaling, so the type code is the whole
 * message. Any two instances of this exact type are equal, every hash is 0 and ToString yields ().
 */
using UnityEngine;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestGetActivityInfo : GNET.IO.Protocol
{
	#region properties
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestGetActivityInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
	}

	/// <summary>
	/// The constants must already hold their values when the prototype is built, because its
	/// constructor forwards them to the base class.
	/// </summary>
	static RequestGetActivityInfo()
	{
		PROTOCOL_TYPE = 917521;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestGetActivityInfo _xa_ = new RequestGetActivityInfo();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestGetActivityInfo();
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
		// A null or differently typed object is never equal; the type check is exact, so
		// subclasses fail too.
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestGetActivityInfo))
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
