/*
 * Request that carries a single int, actionid, under type 131196. It is serialized as one int in
 * both directions, and Process is empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
// 领活动的奖励
public class RequestActivityAward : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131196;
	public static readonly int PROTOCOL_SIZE = 32;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE when the class is first used.
	/// </summary>
	static RequestActivityAward() {
		// Register Protocol
		RequestActivityAward proto = new RequestActivityAward( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int actionid;

	public RequestActivityAward() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		actionid = 0;
	}

	public RequestActivityAward( int _actionid_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		actionid = _actionid_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestActivityAward( actionid ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(actionid);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		actionid = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// Only the exact type RequestActivityAward with the same actionid counts as equal.
		if ( _o1_.GetType( ).Equals(typeof(RequestActivityAward)) ) {
			RequestActivityAward _o_ = (RequestActivityAward)_o1_;
			if ( actionid != _o_.actionid ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // The hash equals actionid, so actionid 5 hashes to 5.
        int hc = 0;
        hc += this.actionid;
        return hc;
    }

	/// <summary>
	/// For example, actionid 5 prints (5,).
	/// </summary>
	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(actionid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestActivityAward
}
