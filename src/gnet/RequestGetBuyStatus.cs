/*
 * Defines a message with no fields, registered under its type code with the Protocol registry when
 * the class is first used. Marshal and unmarshal return the stream untouched in both directions.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetBuyStatus : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 131190;

		public static readonly int PROTOCOL_SIZE = 32;

		public static readonly int PROTOCOL_PRIO = 1;

		static RequestGetBuyStatus()
		{
			RequestGetBuyStatus obj = new RequestGetBuyStatus();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetBuyStatus() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetBuyStatus();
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
		/// With no fields, any two instances of exactly this type are equal. GetHashCode returns 0
		/// for all of them, which keeps equal objects on equal hashes.
		/// </summary>
		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetBuyStatus)))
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
