/*
 * Protocol message with no fields, registered under PROTOCOL_TYPE by its static constructor when
 * the class is first used; its marshal and unmarshal hand the stream back without writing or
 * reading anything.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestKeyExchange : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 65566;

		public static readonly int PROTOCOL_SIZE = 128;

		public static readonly int PROTOCOL_PRIO = 1;


		public RequestKeyExchange() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		static RequestKeyExchange()
		{
			RequestKeyExchange p = new RequestKeyExchange();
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
			return new RequestKeyExchange();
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

			// Compares Type objects by reference, so only instances of exactly this class match,
			// never subclasses.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestKeyExchange)))
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Zero for every instance, consistent with Equals accepting any two of them.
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
