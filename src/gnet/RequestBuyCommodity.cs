/*
 * Carries one integer commodityid as a protocol message: marshal writes it to an OctetsStream, and
 * unmarshal reads it back into this instance. Clone, Equals and GetHashCode copy, compare and hash
 * just that field. The static constructor registers a default instance under PROTOCOL_TYPE when
 * the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuyCommodity : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131255;
		public static readonly int PROTOCOL_SIZE = 64;
		public static readonly int PROTOCOL_PRIO = 1;
		public int commodityid;

		public RequestBuyCommodity() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			commodityid = 0;
		}

		public RequestBuyCommodity(int _commodityid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			commodityid = _commodityid_;
		}

		static RequestBuyCommodity()
		{
			// Uses the parameterless constructor, so the registered instance has commodityid 0.
			global::gnet.RequestBuyCommodity _inst = new global::gnet.RequestBuyCommodity();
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
			return new global::gnet.RequestBuyCommodity(commodityid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(commodityid);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			commodityid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// An exact runtime type match is required, so a subclass with the same commodityid
			// does not compare equal.
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuyCommodity)))
			{
				global::gnet.RequestBuyCommodity _o_ = (global::gnet.RequestBuyCommodity)_o1_;
				if (commodityid != _o_.commodityid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// Equal ids give equal hashes because the hash is the id itself; for example, 42
			// hashes to 42.
			_h_ += commodityid;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(commodityid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
