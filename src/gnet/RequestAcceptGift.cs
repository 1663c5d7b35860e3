/*
 * Request that carries one int, frienduid, under type 786443. marshal and unmarshal move that
 * single int, and Process is empty, so the client takes no action if it receives one.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class RequestAcceptGift : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 786443;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE when the class is first used.
	/// </summary>
	static RequestAcceptGift() {
		// Register Protocol
		RequestAcceptGift proto = new RequestAcceptGift( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int frienduid;

	public RequestAcceptGift() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		frienduid = 0;
	}

	public RequestAcceptGift( int _frienduid_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		frienduid = _frienduid_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAcceptGift( frienduid ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(frienduid);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		frienduid = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// The type check is an exact match, so subclasses never compare equal.
		if ( _o1_.GetType( ).Equals(typeof(RequestAcceptGift)) ) {
			RequestAcceptGift _o_ = (RequestAcceptGift)_o1_;
			if ( frienduid != _o_.frienduid ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        // The hash is frienduid itself, so 1024 hashes to 1024.
        hc += this.frienduid;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(frienduid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAcceptGift
}
