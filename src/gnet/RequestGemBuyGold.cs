/*
 * Defines a message with no payload, registered under its type code when the class is first used.
 * marshal and unmarshal return the stream unchanged, so the message consists of its type code
 * alone. All instances of this exact type compare equal, hash to 0 and print as ().
 */
using UnityEngine;
using GNET.IO;
using GNET.Common;

namespace gnet
{
public class RequestGemBuyGold : GNET.IO.Protocol
{
	#region properties
	#endregion

	public static readonly int	PROTOCOL_TYPE;
	public static readonly int	PROTOCOL_SIZE;
	public static readonly int	PROTOCOL_PRIO;

	public RequestGemBuyGold() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
	{
	}

	/// <summary>
	/// The type, size and priority are set before the prototype is constructed, because the
	/// instance constructor passes them to the base class.
	/// </summary>
	static RequestGemBuyGold()
	{
		PROTOCOL_TYPE = 917519;
		PROTOCOL_SIZE = 65535;
		PROTOCOL_PRIO = 1;
		RequestGemBuyGold _xa_ = new RequestGemBuyGold();
		GNET.IO.Protocol.Register(PROTOCOL_TYPE, _xa_);
	}

	public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
	{
	}

	public override int getType() { return PROTOCOL_TYPE; }
	
	public override object Clone()
	{
		return new RequestGemBuyGold();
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
			_o_.GetType() == typeof(RequestGemBuyGold))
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
