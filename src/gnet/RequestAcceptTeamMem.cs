/*
 * Request with three ints, teamid, uid and accepttype, under type 131223. marshal writes them in
 * that order and unmarshal reads them in the same order. Reordering one method without the other
 * would put the values into the wrong fields on the receiving side. Process is empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class RequestAcceptTeamMem : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131223;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE on the first use of the class.
	/// </summary>
	static RequestAcceptTeamMem() {
		// Register Protocol
		RequestAcceptTeamMem proto = new RequestAcceptTeamMem( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int teamid;
	public int uid;
	public int accepttype;

	public RequestAcceptTeamMem() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		teamid = 0;
		uid = 0;
		accepttype = 0;
	}

	public RequestAcceptTeamMem( int _teamid_, int _uid_, int _accepttype_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		teamid = _teamid_;
		uid = _uid_;
		accepttype = _accepttype_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAcceptTeamMem( teamid, uid, accepttype ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(teamid);
		_os_.marshal(uid);
		_os_.marshal(accepttype);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		teamid = (int)_os_.unmarshal_int();
		uid = (int)_os_.unmarshal_int();
		accepttype = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// The type check is an exact match, and each of the three fields is compared separately.
		if ( _o1_.GetType( ).Equals(typeof(RequestAcceptTeamMem)) ) {
			RequestAcceptTeamMem _o_ = (RequestAcceptTeamMem)_o1_;
			if ( teamid != _o_.teamid ) return false;
			if ( uid != _o_.uid ) return false;
			if ( accepttype != _o_.accepttype ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // The hash is the sum of the three fields, so teamid 1, uid 2, accepttype 3 and any
        // reordering of those values all hash to 6. Equals still tells them apart.
        int hc = 0;
        hc += this.teamid;
        hc += this.uid;
        hc += this.accepttype;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(teamid).Append(",");
		_sb_.Append(uid).Append(",");
		_sb_.Append(accepttype).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAcceptTeamMem
}
