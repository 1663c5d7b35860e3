/*
 * Carries one integer placeid as a protocol message: marshal writes it to an OctetsStream, and
 * unmarshal reads it back into this instance. Equals, GetHashCode, Clone and ToString use only
 * that field. The static constructor registers a default instance under PROTOCOL_TYPE when the
 * class is first used, and both instance constructors pass the same type, size and priority values
 * to the base class.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuyApStore : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131164;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;
		public int placeid;

		public RequestBuyApStore() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			placeid = 0;
		}

		public RequestBuyApStore(int _placeid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			placeid = _placeid_;
		}

		static RequestBuyApStore()
		{
			global::gnet.RequestBuyApStore _inst = new global::gnet.RequestBuyApStore();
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
			return new global::gnet.RequestBuyApStore(placeid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(placeid);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// Overwrites placeid on this instance and returns the same stream, so calls can be
			// chained.
			placeid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuyApStore)))
			{
				global::gnet.RequestBuyApStore _o_ = (global::gnet.RequestBuyApStore)_o1_;
				if (placeid != _o_.placeid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += placeid;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Each value is followed by a comma, so placeid 7 prints as "(7,)".
			_sb_.Append(placeid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
