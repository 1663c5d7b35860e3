/*
 * Defines a registered protocol message with no fields; its static constructor registers a default
 * prototype under PROTOCOL_TYPE. marshal and unmarshal leave the stream untouched, so the
 * message's content is just its type code. With no state, every instance is equal to any other
 * RequestCreateBill, and all hash to 0.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestCreateBill : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 917527;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;

		public RequestCreateBill() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
		}

		static RequestCreateBill() 
		{ 
			RequestCreateBill instance = new RequestCreateBill(); 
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
			return new RequestCreateBill();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			// Nothing is written; the same stream is returned so calls can still be chained.
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestCreateBill))
			{
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			return _hc_;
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
