/*
 * Defines a network message that carries one int, id, under type 262155. marshal writes that
 * single int, and unmarshal reads it back from the same position on the receiving copy. Process is
 * empty, so receiving one runs no client code.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class Q_RequestDailyQuest : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 262155;
	public static readonly int PROTOCOL_SIZE = 64;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Runs once, on the first use of the class, and registers a default instance under
	/// PROTOCOL_TYPE. After that, the registry holds a prototype for this type id.
	/// </summary>
	static Q_RequestDailyQuest() {
		// Register Protocol
		Q_RequestDailyQuest proto = new Q_RequestDailyQuest( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}


	public int id;

	public Q_RequestDailyQuest() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		id = 0;
	}

	public Q_RequestDailyQuest( int _id_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		id = _id_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new Q_RequestDailyQuest( id ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(id);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		id = (int)_os_.unmarshal_int();
		return _os_; 
	}

	/// <summary>
	/// The type check is an exact match, so an instance of a subclass never equals this one, even
	/// when its id is the same.
	/// </summary>
	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(Q_RequestDailyQuest)) ) {
			Q_RequestDailyQuest _o_ = (Q_RequestDailyQuest)_o1_;
			if ( id != _o_.id ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // The hash is the id itself, so id 7 hashes to 7. This stays consistent with Equals, which
        // compares only id.
        int hc = 0;
        hc += this.id;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // Q_RequestDailyQuest
}
