/*
 * Defines a message carrying two strings, thirdpartyid and token, and registers a prototype under
 * its type code with the Protocol registry. Both strings are marshalled as UTF-8 in declaration
 * order and read back in that same order, and the constructor copies each argument. Equality,
 * hashing and printing use both strings and require them to be non-null.
 */
namespace gnet
{
	using Protocol		= GNET.IO.Protocol;
	using Manager		= GNET.IO.Manager;
	using Session		= GNET.IO.Session;
	using OctetsStream	= GNET.Common.OctetsStream;
	using System;

    public class RequestGetFriendList : Protocol
    {
		public static readonly int PROTOCOL_TYPE = 786437;

		public static readonly int PROTOCOL_SIZE = 65535;

		public static readonly int PROTOCOL_PRIO = 1;

		public string thirdpartyid;
		public string token;

		static RequestGetFriendList()
		{
			RequestGetFriendList obj = new RequestGetFriendList();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, obj);
		}

		public RequestGetFriendList() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid	= System.String.Empty;
			token	= System.String.Empty;
		}

		public RequestGetFriendList(string _thirdpartyid_, string _token_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid	= System.String.Copy(_thirdpartyid_);
			token	= System.String.Copy(_token_);
		}

		public override void Process(Manager manager, Session session)				
		{
			// Do Nothing
		}

        public override int getType() { return PROTOCOL_TYPE; }

		public override System.Object Clone()
		{
			return new RequestGetFriendList(this.thirdpartyid, this.token);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(thirdpartyid, "UTF-8");
			_os_.marshal(token, "UTF-8");
			return _os_;
		}

		/// <summary>
		/// The read order must mirror marshal; swapping these two lines would put the token into
		/// thirdpartyid.
		/// </summary>
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			thirdpartyid				= _os_.unmarshal_String("UTF-8");
			token				= _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(System.Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetFriendList)))
			{
				RequestGetFriendList _o_ = (RequestGetFriendList)_o1_;
				if (!thirdpartyid.Equals(_o_.thirdpartyid)) return false;
				if (!token.Equals(_o_.token)) return false;
				return true;
			}

			return false;
		}
		/// <summary>
		/// Sums the two string hashes. Addition is commutative, so swapping the values between the
		/// two fields gives the same hash.
		/// </summary>
		public override int GetHashCode()
        {
			int _h_ = 0;
			_h_ += thirdpartyid.GetHashCode();
			_h_ += token.GetHashCode();
			return _h_;
        }
		/// <summary>
		/// Only lengths appear, so the token text never reaches the output: a 5-character id and a
		/// 32-character token print as (T5,T32,).
		/// </summary>
		public override string ToString()
        {
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("T").Append(thirdpartyid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
        }
	}
}
