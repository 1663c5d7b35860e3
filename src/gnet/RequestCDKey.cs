/*
 * Carries one cdkey string as a protocol message: marshal writes it to an OctetsStream as UTF-8,
 * and unmarshal reads it back into this instance. Equality, hashing and cloning all rest on that
 * field. The static constructor registers a default instance under PROTOCOL_TYPE when the class is
 * first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestCDKey : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131192;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public string cdkey;

		public RequestCDKey() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			cdkey = string.Empty;
		}

		public RequestCDKey(string _cdkey_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			// string.Copy throws ArgumentNullException on null, so a key string must be supplied.
			cdkey = string.Copy(_cdkey_);
		}

		static RequestCDKey()
		{
			global::gnet.RequestCDKey _inst = new global::gnet.RequestCDKey();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _inst);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) 
		{
		}

		public override int getType() 
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone() 
		{
			return new global::gnet.RequestCDKey(cdkey);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(cdkey, "UTF-8");
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			cdkey = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestCDKey)))
			{
				global::gnet.RequestCDKey _o_ = (global::gnet.RequestCDKey)_o1_;
				// The comparison is ordinal and case-sensitive, so "abc" and "ABC" are different
				// keys.
				if (!cdkey.Equals(_o_.cdkey)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += cdkey.GetHashCode();
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Only the length is printed, so the key text never appears: a 10-character key gives
			// "(T10,)".
			_sb_.Append("T").Append(cdkey.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
