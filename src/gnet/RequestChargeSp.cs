/*
 * Encodes a single integer, sp, as a registered protocol message. The static constructor registers
 * a default prototype under PROTOCOL_TYPE, marshal writes sp, and unmarshal reads it back from the
 * same position. Clone builds a fresh instance from sp, and Equals, GetHashCode and ToString
 * depend only on that one field.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestChargeSp : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131126;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int sp;

		public RequestChargeSp() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			sp = 0;
		}

		public RequestChargeSp(int _sp_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			sp = _sp_;
		}

		static RequestChargeSp() 
		{ 
			RequestChargeSp instance = new RequestChargeSp(); 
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
			return new RequestChargeSp(sp);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(sp);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			// Replaces any previous sp; no check is made on the value, so zero or negative amounts
			// decode as sent.
			sp = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestChargeSp))
			{
				RequestChargeSp _o_ = (RequestChargeSp) _o1_;
				if (sp != _o_.sp) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += sp;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// With sp 5 this yields "(5,)"; the trailing comma comes from appending one after
			// every field.
			_sb_.Append(sp).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
