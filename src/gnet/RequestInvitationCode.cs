/*
 * Protocol message with no payload: marshal and unmarshal leave the stream untouched, and the
 * static constructor registers a default instance under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestInvitationCode : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 131146;

		public static readonly int PROTOCOL_SIZE = 64;

		public static readonly int PROTOCOL_PRIO = 1;


		public RequestInvitationCode() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		static RequestInvitationCode()
		{
			RequestInvitationCode p = new RequestInvitationCode();
			Register(PROTOCOL_TYPE, p);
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
			return new RequestInvitationCode();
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

			// The exact runtime type must match, so a subclass instance is never equal; with no
			// fields, any two instances of this type compare equal.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestInvitationCode)))
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			// A constant hash of zero agrees with Equals treating every instance of the type as
			// equal.
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
