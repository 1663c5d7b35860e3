/*
 * Request with two ints, mapid and then actionid, under type 131194. Both serialization methods
 * use that order, and Process is empty, so nothing runs if one is received.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
// 请求该副本排行榜
public class RequestActionRank : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131194;
	public static readonly int PROTOCOL_SIZE = 32;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE on the first use of the class.
	/// </summary>
	static RequestActionRank() {
		// Register Protocol
		RequestActionRank proto = new RequestActionRank( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int mapid;
	public int actionid;

	public RequestActionRank() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		mapid = 0;
		actionid = 0;
	}

	public RequestActionRank( int _mapid_, int _actionid_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		mapid = _mapid_;
		actionid = _actionid_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestActionRank( mapid, actionid ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(mapid);
		_os_.marshal(actionid);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		mapid = (int)_os_.unmarshal_int();
		actionid = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// The type check is an exact match, so a subclass with equal fields still compares
		// unequal.
		if ( _o1_.GetType( ).Equals(typeof(RequestActionRank)) ) {
			RequestActionRank _o_ = (RequestActionRank)_o1_;
			if ( mapid != _o_.mapid ) return false;
			if ( actionid != _o_.actionid ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // Summing the two fields means mapid 10, actionid 2 and mapid 2, actionid 10 both hash to
        // 12.
        int hc = 0;
        hc += this.mapid;
        hc += this.actionid;
        return hc;
    }

	/// <summary>
	/// For example, mapid 10 and actionid 2 print (10,2,).
	/// </summary>
	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(mapid).Append(",");
		_sb_.Append(actionid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestActionRank
}
