/*
 * Defines a protocol message that carries no fields. It serializes to nothing, so only its type
 * number identifies it, and the static constructor registers an empty prototype under that number.
 */
namespace gnet
{
	public class RequestUserMatchRate : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917505;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public RequestUserMatchRate()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestUserMatchRate()
		{
			RequestUserMatchRate proto = new RequestUserMatchRate();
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
			return new RequestUserMatchRate();
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			return _os_;
		}
		
		/// <summary>
		/// Reads nothing, so this method consumes no bytes from the stream before returning it.
		/// </summary>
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
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUserMatchRate)))
			{
				return true;
			}else{
				return false;
			}
		}
		
		/// <summary>
		/// Every instance hashes to 0, consistent with Equals treating all instances of this exact
		/// type as equal.
		/// </summary>
		public override int GetHashCode()
		{
			var _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			// With no fields to list, the result is always "()".
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
