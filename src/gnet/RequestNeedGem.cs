/*
 * Fieldless protocol message: it adds nothing to the stream in either direction, and a default
 * instance is registered under PROTOCOL_TYPE from the static constructor.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestNeedGem : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 917517;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;


		public RequestNeedGem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		static RequestNeedGem()
		{
			RequestNeedGem p = new RequestNeedGem();
			Register(PROTOCOL_TYPE, p);
		}

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// With no state to copy, Clone returns a fresh instance, which Equals treats as equal to
		/// this one.
		/// </summary>
		public override object Clone()
		{
			return new RequestNeedGem();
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

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestNeedGem)))
			{
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Zero hash for all instances, matching Equals.
			int _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// Prints as () since there are no fields.
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
