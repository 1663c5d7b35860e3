/*
 * Defines a payload-free request message: marshal and unmarshal return the stream without reading
 * or writing, and all instances of exactly this type compare equal and hash to 0. The static
 * constructor registers a default instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestBuySweepTime : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 917509;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public RequestBuySweepTime() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
		}

		static RequestBuySweepTime()
		{
			global::gnet.RequestBuySweepTime _inst = new global::gnet.RequestBuySweepTime();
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
			// With no fields, a clone is just a fresh instance.
			return new global::gnet.RequestBuySweepTime();
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			// Exact type match only, so subclasses never compare equal.
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestBuySweepTime)))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			// Always prints "()", since there are no fields.
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
