/*
 * Defines a request message with no payload: marshal and unmarshal leave the stream untouched, and
 * any two instances of exactly this type compare equal with hash 0. The static constructor
 * registers a default instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestApStore : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131160;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;

		public RequestApStore() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
		}

		static RequestApStore()
		{
			global::gnet.RequestApStore _inst = new global::gnet.RequestApStore();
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
			return new global::gnet.RequestApStore();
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
			// An exact type match is required, so a subclass instance never equals this one even
			// though there are no fields to differ.
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestApStore)))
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
			_sb_.Append("(");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
