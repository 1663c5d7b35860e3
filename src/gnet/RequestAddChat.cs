/*
 * Request with two UTF-8 strings, chat_union and chat_text, followed by two ints, index and
 * chat_id, under type 131205. Both marshal and unmarshal use the order chat_union, chat_text,
 * index, chat_id. Adding or moving a field in one method without the other misaligns every field
 * after it. Process is empty.
 */
namespace gnet {
using System;
using GNET.IO;
using GNET.Common;
public class RequestAddChat : GNET.IO.Protocol {
	public static readonly int PROTOCOL_TYPE = 131205;
	public static readonly int PROTOCOL_SIZE = 65535;
	public static readonly int PROTOCOL_PRIO = 1;

	/// <summary>
	/// Registers a default instance under PROTOCOL_TYPE on the first use of the class.
	/// </summary>
	static RequestAddChat() {
		// Register Protocol
		RequestAddChat proto = new RequestAddChat( );
		GNET.IO.Protocol.Register( PROTOCOL_TYPE, proto );
	}

	public string chat_union;
	public string chat_text;
    public int index;
        public int chat_id;

	public RequestAddChat() : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		chat_union = string.Empty;
		chat_text = string.Empty;
        index = 0;
        chat_id = 0;
	}

	/// <summary>
	/// string.Copy throws ArgumentNullException on null, so both strings must be non-null; empty
	/// strings are fine.
	/// </summary>
	public RequestAddChat( string _chat_union_, string _chat_text_, int _index_, int _chat_id_ ) : base( PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) { 
		chat_union = string.Copy(_chat_union_);
		chat_text = string.Copy(_chat_text_);
        index = _index_;
        chat_id = _chat_id_;
	}

	public override void Process( GNET.IO.Manager manager, GNET.IO.Session session ) {
	}

	public override int getType() { 
		return PROTOCOL_TYPE; 
	}

	public override Object Clone() { 
		return new RequestAddChat( chat_union, chat_text, index, chat_id ); 
	}

	public override GNET.Common.OctetsStream marshal( GNET.Common.OctetsStream _os_ ) { 
		_os_.marshal(chat_union, "UTF-8");
		_os_.marshal(chat_text, "UTF-8");
        _os_.marshal(index);
        _os_.marshal(chat_id);
		return _os_; 
	}

	public override GNET.Common.OctetsStream unmarshal( GNET.Common.OctetsStream _os_ ) { 
		chat_union = _os_.unmarshal_String("UTF-8");
		chat_text = _os_.unmarshal_String("UTF-8");
        index = (int)_os_.unmarshal_int();
        chat_id = (int)_os_.unmarshal_int();
		return _os_; 
	}

	public override bool Equals( Object _o1_ ) { 
		if (_o1_ == this)
			return true;
		if (_o1_ == null)
			return false;
		
		if ( _o1_.GetType( ).Equals(typeof(RequestAddChat)) ) {
			RequestAddChat _o_ = (RequestAddChat)_o1_;
			// The strings are compared ordinally, then the two ints. Both strings must be non-null
			// on this instance, or Equals throws.
			if ( !chat_union.Equals(_o_.chat_union) ) return false;
			if ( !chat_text.Equals(_o_.chat_text) ) return false;
            if (index != _o_.index) return false;
            if (chat_id != _o_.chat_id) return false;
			return true;
		}
		return false;
	}
    public override int GetHashCode()
    {
        // The hash is the sum of both string hashes and the two ints. It wraps on overflow in the
        // default unchecked context.
        int hc = 0;
        hc += this.chat_union.GetHashCode();
        hc += this.chat_text.GetHashCode();
        hc += this.index;
        hc += this.chat_id;
        return hc;
    }

	public override String ToString() {
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder( );
		_sb_.Append("(");
		// Both strings are printed only as their lengths, so chat text never appears in the
		// output. For example, chat_union "", chat_text "hi", index 0 and chat_id 5 print
		// (T0,T2,0,5,).
		_sb_.Append("T").Append(chat_union.Length).Append(",");
		_sb_.Append("T").Append(chat_text.Length).Append(",");
        _sb_.Append(index).Append(",");
        _sb_.Append(chat_id).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}

} // RequestAddChat
}
