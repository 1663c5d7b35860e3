/*
 * Defines a registered protocol message with no payload, passing a size value of 32 to the base
 * constructor. The static constructor registers a default prototype. marshal and unmarshal return
 * the stream untouched, so only the type code identifies the message. All instances compare equal,
 * hash to 0 and print as "()".
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestDailyRankInfo : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131158;
		public static readonly int PROTOCOL_SIZE = 32;
		public static readonly int PROTOCOL_PRIO = 1;

		public RequestDailyRankInfo() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
		}

		static RequestDailyRankInfo() 
		{ 
			RequestDailyRankInfo instance = new RequestDailyRankInfo(); 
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
			return new RequestDailyRankInfo();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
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

			// Only the exact runtime type is checked, because there are no fields to compare.
			if (_o1_.GetType() == typeof(RequestDailyRankInfo))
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
