/*
 * Wraps one string, data, as a registered protocol message that is written to and read from an
 * OctetsStream in UTF-8. The static constructor registers a default prototype. The constructors
 * keep data non-null, using string.Empty by default and a copy of the argument otherwise. Equality
 * and hashing compare the string's contents, while ToString reports only its length.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestCheckReceipt : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131124;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public String data;

		public RequestCheckReceipt() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			data = string.Empty;
		}

		public RequestCheckReceipt(String _data_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			// string.Copy throws ArgumentNullException on null, so callers must pass a string.
			data = string.Copy(_data_);
		}

		static RequestCheckReceipt() 
		{ 
			RequestCheckReceipt instance = new RequestCheckReceipt(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestCheckReceipt(data);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(data, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			data = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestCheckReceipt))
			{
				RequestCheckReceipt _o_ = (RequestCheckReceipt) _o1_;
				if (!data.Equals(_o_.data)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += data.GetHashCode();
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints T plus the length instead of the text, so a 40-character receipt appears as
			// "(T40,)".
			_sb_.Append("T").Append(data.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
