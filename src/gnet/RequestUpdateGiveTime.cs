/*
 * Wraps a single int, frienduid, as a protocol message that marshals and unmarshals that one
 * value. Its static constructor registers it under PROTOCOL_TYPE.
 */
namespace gnet
{
	public class RequestUpdateGiveTime : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 786447;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public int frienduid;
		public RequestUpdateGiveTime()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			frienduid = 0;
		}
		
		
		/// <summary>
		/// No check runs on the value, so 0 and negative values are stored as given; 0 is also what
		/// the parameterless constructor sets.
		/// </summary>
		public RequestUpdateGiveTime(int _frienduid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			frienduid = _frienduid_;
		}
		
		static RequestUpdateGiveTime()
		{
			RequestUpdateGiveTime proto = new RequestUpdateGiveTime();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, proto);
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
			return new RequestUpdateGiveTime(frienduid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(frienduid);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			// Replaces frienduid with the next int from the stream and returns the same stream
			// object to the caller.
			frienduid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUpdateGiveTime)))
			{
				RequestUpdateGiveTime target = (RequestUpdateGiveTime)_o1_;
				// Once the exact runtime type matches, equality comes down to this one comparison.
				if (frienduid != target.frienduid)
				{
					return false;
				}
				
				return true;
			}else{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			var _h_ = 0;
			// The hash is simply frienduid, so 42 hashes to 42.
			_h_ += frienduid;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// frienduid 42 prints as "(42,)".
			_s_.Append(frienduid).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
