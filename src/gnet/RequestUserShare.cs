/*
 * Defines a protocol message without fields. marshal and unmarshal return the stream untouched, so
 * only its type number identifies it, and the static constructor registers an empty prototype
 * under that number.
 */
namespace gnet
{
	public class RequestUserShare : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 786457;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public RequestUserShare()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestUserShare()
		{
			RequestUserShare proto = new RequestUserShare();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, proto);
		}
		
		/// <summary>
		/// The body is empty, so handing this message to Process has no effect on the manager or
		/// session.
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new RequestUserShare();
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
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUserShare)))
			{
				return true;
			}else{
				return false;
			}
		}
		
		/// <summary>
		/// Returns 0 for every instance, consistent with Equals treating all instances of this
		/// exact type as equal.
		/// </summary>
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
