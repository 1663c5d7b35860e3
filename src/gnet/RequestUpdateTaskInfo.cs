/*
 * Defines a protocol message with no fields, so its type number is all that sets it apart on the
 * wire. The static constructor registers an empty prototype under that number before first use.
 */
namespace gnet
{
	public class RequestUpdateTaskInfo : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917515;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public RequestUpdateTaskInfo()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestUpdateTaskInfo()
		{
			RequestUpdateTaskInfo proto = new RequestUpdateTaskInfo();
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
			return new RequestUpdateTaskInfo();
		}

		/// <summary>
		/// Returns the stream unchanged, so this message adds no payload bytes.
		/// </summary>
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
			if (_o1_ == this)
			{
				return true;
			}
			// With no fields to compare, any two instances of exactly this type are equal, which
			// matches the constant hash of 0 below.
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUpdateTaskInfo)))
			{
				return true;
			}else{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			var _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
