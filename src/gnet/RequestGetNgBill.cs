/*
 * Defines a message with no fields, registered with the Protocol registry under its type code. It
 * has nothing to marshal, unmarshal, compare or print.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetNgBill : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 917531;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		static RequestGetNgBill()
		{
			RequestGetNgBill obj = new RequestGetNgBill();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		/// <summary>
		/// The only state is what the base constructor receives: the type code, size and priority.
		/// </summary>
		public RequestGetNgBill() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			// Returns a new default instance; with no fields, nothing else is carried over.
			return new RequestGetNgBill();
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetNgBill)))
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// Returns 0 for all instances, matching Equals, which treats all of them as equal.
		/// </summary>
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
