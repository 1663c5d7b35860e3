/*
 * Request that carries one int, teamid, under type 131213. marshal and unmarshal move that single
 * int, and Process is empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
// 请求加入车队
public class RequestAddCarTeam : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131213;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE on the first use of the class.
	/// </summary>
	static RequestAddCarTeam() {
		// Register Protocol
		RequestAddCarTeam proto = new RequestAddCarTeam( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int teamid;

	public RequestAddCarTeam() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		teamid = 0;
	}

	public RequestAddCarTeam( int _teamid_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		teamid = _teamid_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAddCarTeam( teamid ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(teamid);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		teamid = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// The type check is an exact match, so subclasses never compare equal.
		if ( _o1_.GetType( ).Equals(typeof(RequestAddCarTeam)) ) {
			RequestAddCarTeam _o_ = (RequestAddCarTeam)_o1_;
			if ( teamid != _o_.teamid ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        int hc = 0;
        // The hash equals teamid, so teamid 8 hashes to 8.
        hc += this.teamid;
        return hc;
    }

	/// <summary>
	/// For example, teamid 8 prints (8,).
	/// </summary>
	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(teamid).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAddCarTeam
}
