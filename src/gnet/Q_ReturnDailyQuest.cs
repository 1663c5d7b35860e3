/*
 * Defines a message that pairs an int id with a Daily object, under type 262156. marshal writes id
 * first and then the Daily, and unmarshal reads them back in that same order. unmarshal fills the
 * existing Daily in place rather than creating a new one. Process is empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class Q_ReturnDailyQuest : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 262156;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	static Q_ReturnDailyQuest() {
		// Register Protocol
		Q_ReturnDailyQuest proto = new Q_ReturnDailyQuest( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int id;
	public Daily daily;

	/// <summary>
	/// The default constructor must allocate daily. unmarshal calls daily.unmarshal on that object,
	/// so it cannot be null when decoding starts.
	/// </summary>
	public Q_ReturnDailyQuest() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		id = 0;
		daily = new Daily();
	}

	public Q_ReturnDailyQuest( int _id_, Daily _daily_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		id = _id_;
		// Cloning the argument means this message never shares the caller's Daily object. A null
		// argument fails here.
		daily = (Daily)_daily_.Clone();
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new Q_ReturnDailyQuest( id, daily ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(id);
		_os_.marshal(daily);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		id = (int)_os_.unmarshal_int();
		daily.unmarshal(_os_);
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(Q_ReturnDailyQuest)) ) {
			Q_ReturnDailyQuest _o_ = (Q_ReturnDailyQuest)_o1_;
			if ( id != _o_.id ) return false;
			if ( !daily.Equals(_o_.daily) ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // The hash is the sum of id and the Daily hash. The sum wraps on overflow in C#'s default
        // unchecked context instead of throwing.
        int hc = 0;
        hc += this.id;
        hc += this.daily.GetHashCode();
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(id).Append(",");
		_sb_.Append(daily).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // Q_ReturnDailyQuest
}
