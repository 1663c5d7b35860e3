/*
 * Protocol message without fields: serializing it writes no bytes and deserializing reads none,
 * and the static constructor registers a default instance under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestOpenBoss : GNET.IO.Protocol
	{

		/// <summary>
		/// Declared with new to hide the base class member of the same name; getType returns it.
		/// </summary>
		public static readonly new int PROTOCOL_TYPE = 851969;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;


		public RequestOpenBoss() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		static RequestOpenBoss()
		{
			RequestOpenBoss p = new RequestOpenBoss();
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
			return new RequestOpenBoss();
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

			// Any other object of exactly this type is equal, since there is nothing to compare;
			// subclasses are not.
			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestOpenBoss)))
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
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			// The output is always ().
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
