/*
 * Carries one integer count as a protocol message: marshal writes it to an OctetsStream, and
 * unmarshal reads it back into this instance. Equality, hashing and cloning all rest on that field
 * alone. The static constructor registers a default instance under PROTOCOL_TYPE when the class is
 * first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuyAccSlot : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131140;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int count;

		public RequestBuyAccSlot() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			count = 0;
		}

		public RequestBuyAccSlot(int _count_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			count = _count_;
		}

		static RequestBuyAccSlot()
		{
			// Built with the parameterless constructor, so the registered instance has count 0.
			global::gnet.RequestBuyAccSlot _inst = new global::gnet.RequestBuyAccSlot();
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
			return new global::gnet.RequestBuyAccSlot(count);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(count);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			count = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuyAccSlot)))
			{
				global::gnet.RequestBuyAccSlot _o_ = (global::gnet.RequestBuyAccSlot)_o1_;
				if (count != _o_.count) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			// The hash is just the count, so count 3 hashes to 3, and instances with equal counts
			// always share a hash.
			_h_ += count;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints the value followed by a trailing comma, so count 3 gives "(3,)".
			_sb_.Append(count).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
