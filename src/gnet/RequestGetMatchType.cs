/*
 * Defines a message without fields, registered with the Protocol registry under its type code. It
 * adds nothing to a stream and reads nothing back.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetMatchType : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 131241;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		/// <summary>
		/// Creates one default instance and registers it under PROTOCOL_TYPE. This happens once,
		/// when the class is first used, because a static constructor runs at most once per type.
		/// </summary>
		static RequestGetMatchType()
		{
			RequestGetMatchType obj = new RequestGetMatchType();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetMatchType() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetMatchType();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		/// <summary>
		/// Any two instances of exactly this type are equal, and GetHashCode returns 0 for each,
		/// which keeps the two consistent.
		/// </summary>
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetMatchType)))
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
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
