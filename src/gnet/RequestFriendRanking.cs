/*
 * Defines a two-int message registered with GNET.IO.Protocol under a fixed type code when the
 * class is first used. marshal writes mapid then maptype, and unmarshal reads them in that order,
 * so the two stay in step. Clone, Equals, GetHashCode and ToString use both fields.
 */
using UnityEngine;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestFriendRanking : GNET.IO.Protocol
{
	#region properties
	public int mapid;
	public int maptype;
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestFriendRanking() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		mapid = (int)0;
		maptype = (int)0;
	}
	public RequestFriendRanking(
		int _mapid_,
		int _maptype_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
		mapid = (int)_mapid_;
		maptype = (int)_maptype_;
	}

	/// <summary>
	/// The prototype is built after the constants are set because its constructor passes them to
	/// the base class.
	/// </summary>
	static RequestFriendRanking()
	{
		PROTOCOL_TYPE = 786445;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestFriendRanking _xa_ = new RequestFriendRanking();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestFriendRanking(
				mapid,
				maptype);
	}

	public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
	{
		// Field order on the wire is mapid first; swapping these lines without swapping unmarshal
		// would put each value in the other field.
		_os_.marshal(mapid);
		_os_.marshal(maptype);
		return _os_;
	}

	public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
	{
		mapid = _os_.unmarshal_int();
		maptype = _os_.unmarshal_int();
		return _os_;
	}

	public override bool Equals(object _o_)
	{
		if (_o_ == this) return true;
		// An exact type match is required, so a subclass instance is never equal.
		if (_o_ != null &&
			_o_.GetType() == typeof(RequestFriendRanking))
		{
			RequestFriendRanking _oth_ = (RequestFriendRanking)_o_;
			if (mapid != _oth_.mapid) return false;
			if (maptype != _oth_.maptype) return false;
			return true;
		}
		return false;
	}

	public override int GetHashCode()
	{
		int _h_ = 0;
		_h_ += this.mapid;
		_h_ += this.maptype;
		// A plain sum: mapid 3 with maptype 4 gives 7, the same as 4 with 3, and overflow wraps in
		// the default unchecked context.
		return _h_;
	}

	public override string ToString()
	{
		System.Text.StringBuilder _s_ = new System.Text.StringBuilder("(");
		_s_.Append(mapid).Append(",");
		_s_.Append(maptype).Append(",");
		// Each value is followed by a comma, giving output like (3,4,).
		return _s_.Append(")").ToString();
	}
}
}
