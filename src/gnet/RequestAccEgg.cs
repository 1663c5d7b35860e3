/*
 * Request that carries a single int, egg_type, under type 131200. It is serialized as one int
 * field in both directions, and Process does nothing on receipt.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
// 消化蛋
public class RequestAccEgg : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131200;
	public static readonly int PROTOCOL_SIZE = 32;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// The static constructor runs only on the first access to the class. A protocol type that is
	/// never touched is therefore never registered.
	/// </summary>
	static RequestAccEgg() {
		// Register Protocol
		RequestAccEgg proto = new RequestAccEgg( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int egg_type;

	public RequestAccEgg() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		egg_type = 0;
	}

	public RequestAccEgg( int _egg_type_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		egg_type = _egg_type_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAccEgg( egg_type ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(egg_type);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		egg_type = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// Only the exact type RequestAccEgg with the same egg_type counts as equal.
		if ( _o1_.GetType( ).Equals(typeof(RequestAccEgg)) ) {
			RequestAccEgg _o_ = (RequestAccEgg)_o1_;
			if ( egg_type != _o_.egg_type ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        hc += this.egg_type;
        return hc;
    }

	/// <summary>
	/// For example, egg_type 2 prints (2,). The trailing comma after the last field is the layout
	/// every protocol here uses.
	/// </summary>
	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(egg_type).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAccEgg
}
