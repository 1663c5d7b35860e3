/*
 * Request that carries a nickname plus an int flag, under type 786451. The nickname goes on the
 * wire as a UTF-8 string before the flag, and unmarshal reads them in the same order. Process is
 * empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class RequestAcceptFriend : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 786451;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	static RequestAcceptFriend() {
		// Register Protocol
		RequestAcceptFriend proto = new RequestAcceptFriend( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public string nickname;
	public int flag;

	public RequestAcceptFriend() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		nickname = string.Empty;
		flag = 0;
	}

	public RequestAcceptFriend( string _nickname_, int _flag_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		// string.Copy throws ArgumentNullException on null, so the nickname must be non-null; an
		// empty string is allowed.
		nickname = string.Copy(_nickname_);
		flag = _flag_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAcceptFriend( nickname, flag ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(nickname, "UTF-8");
		_os_.marshal(flag);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		nickname = _os_.unmarshal_String("UTF-8");
		flag = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(RequestAcceptFriend)) ) {
			RequestAcceptFriend _o_ = (RequestAcceptFriend)_o1_;
			// This is an ordinal string comparison. nickname must be non-null on this instance, or
			// the call throws.
			if ( !nickname.Equals(_o_.nickname) ) return false;
			if ( flag != _o_.flag ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        // The hash adds the string hash to flag, wrapping on overflow in the default unchecked
        // context.
        hc += this.nickname.GetHashCode();
        hc += this.flag;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		// Only the nickname length is printed, so the name itself never appears in the text. For
		// example, "Ann" with flag 1 gives (T3,1,).
		_sb_.Append("T").Append(nickname.Length).Append(",");
		_sb_.Append(flag).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAcceptFriend
}
