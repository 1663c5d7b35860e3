/*
 * Defines a message holding a single string id, registered with the Protocol registry under its
 * type code and carried on an OctetsStream as a UTF-8 string. Construction copies the argument,
 * and equality and hashing compare the string by value.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetBindingStatus : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 786439;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public string thirdpartyid;

		static RequestGetBindingStatus()
		{
			RequestGetBindingStatus obj = new RequestGetBindingStatus();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetBindingStatus() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid	= System.String.Empty;
		}

		/// <summary>
		/// String.Copy throws ArgumentNullException on null, so a null id fails here. The default
		/// constructor starts from an empty string instead.
		/// </summary>
		public RequestGetBindingStatus(string _thirdpartyid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid	= System.String.Copy(_thirdpartyid_);
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetBindingStatus(this.thirdpartyid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(thirdpartyid, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			thirdpartyid				= _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetBindingStatus)))
			{
				RequestGetBindingStatus _o_ = (RequestGetBindingStatus)_o1_;
				// thirdpartyid must not be null here, because it is dereferenced. Two ids are
				// equal only if they hold identical characters.
				if (!thirdpartyid.Equals(_o_.thirdpartyid)) return false;
				return true;
			}

			return false;
		}
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += thirdpartyid.GetHashCode();
			return _h_;
        }
		/// <summary>
		/// Shows only the string's length, not its text: an id of "abc" prints as (T3,).
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("T").Append(thirdpartyid.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
