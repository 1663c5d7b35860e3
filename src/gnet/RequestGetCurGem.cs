/*
 * Defines a message with one string field, cp_txid, registered under its type code with the
 * Protocol registry. The string is written and read as UTF-8 through an OctetsStream, and
 * equality, hashing and the text form all depend on it.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetCurGem : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 917529;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public string cp_txid;

		static RequestGetCurGem()
		{
			RequestGetCurGem obj = new RequestGetCurGem();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		/// <summary>
		/// Starts from an empty string rather than null, so a prototype or a not-yet-unmarshalled
		/// instance can still be compared, hashed and printed.
		/// </summary>
		public RequestGetCurGem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			cp_txid	= System.String.Empty;
		}

		public RequestGetCurGem(string _cp_txid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			cp_txid	= System.String.Copy(_cp_txid_);
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetCurGem(this.cp_txid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(cp_txid, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			cp_txid						= _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetCurGem)))
			{
				RequestGetCurGem _o_ = (RequestGetCurGem)_o1_;
				if (!cp_txid.Equals(_o_.cp_txid)) return false;
				return true;
			}

			return false;
		}
		/// <summary>
		/// Uses the string's own hash, so equal values hash alike. A null cp_txid, possible because
		/// the field is public, would throw here.
		/// </summary>
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += cp_txid.GetHashCode();
			return _h_;
        }
		/// <summary>
		/// Shows the length only, for example (T0,) for the empty default.
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("T").Append(cp_txid.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
