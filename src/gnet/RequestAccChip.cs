/*
 * Request that carries two ints, chip and acc, under type 131162. marshal writes chip before acc,
 * and unmarshal must read them back in the same order, or the values land in each other's fields.
 * Process is empty, so receiving one runs nothing on the client.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
// 消化芯片
public class RequestAccChip : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131162;
	public static readonly int PROTOCOL_SIZE = 32;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE on the first use of the class.
	/// </summary>
	static RequestAccChip() {
		// Register Protocol
		RequestAccChip proto = new RequestAccChip( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public int chip;
	public int acc;

	public RequestAccChip() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		chip = 0;
		acc = 0;
	}

	public RequestAccChip( int _chip_, int _acc_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		chip = _chip_;
		acc = _acc_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAccChip( chip, acc ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(chip);
		_os_.marshal(acc);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		chip = (int)_os_.unmarshal_int();
		acc = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		// The type check is an exact match, so a subclass instance with the same chip and acc
		// still compares unequal.
		if ( _o1_.GetType( ).Equals(typeof(RequestAccChip)) ) {
			RequestAccChip _o_ = (RequestAccChip)_o1_;
			if ( chip != _o_.chip ) return false;
			if ( acc != _o_.acc ) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // Because the hash is a sum, field order does not matter to it. chip 3, acc 4 and chip 4,
        // acc 3 both hash to 7, while Equals still tells them apart.
        int hc = 0;
        hc += this.chip;
        hc += this.acc;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		_sb_.Append(chip).Append(",");
		_sb_.Append(acc).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAccChip
}
