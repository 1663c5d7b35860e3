/*
 * Holds a result code, a 64-bit timestamp and a user id. Writing and reading both use the order
 * int, long, int. Equality, hashing and text output all cover the same three fields.
 */
using GNET.Common;
using GNET.IO;
namespace gnet
{
	public class ReturnGtokenLogin : Protocol
	{
		public static readonly int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int result;
		/// <summary>
		/// The timestamp is the only 64-bit field and is written with the long overload of marshal.
		/// </summary>
		public long timestamp;
		public int userid;
		public ReturnGtokenLogin() : base(ReturnGtokenLogin.PROTOCOL_TYPE, ReturnGtokenLogin.PROTOCOL_SIZE, ReturnGtokenLogin.PROTOCOL_PRIO)
		{
			this.result = 0;
			// The defaults are all zero, so a default instance prints as "(0,0,0,)".
			this.timestamp = 0L;
			this.userid = 0;
		}
		public ReturnGtokenLogin(int _result_, long _timestamp_, int _userid_) : base(ReturnGtokenLogin.PROTOCOL_TYPE, ReturnGtokenLogin.PROTOCOL_SIZE, ReturnGtokenLogin.PROTOCOL_PRIO)
		{
			this.result = _result_;
			this.timestamp = _timestamp_;
			this.userid = _userid_;
		}
		static ReturnGtokenLogin()
		{
			ReturnGtokenLogin.PROTOCOL_TYPE = 917606;
			ReturnGtokenLogin.PROTOCOL_SIZE = 65535;
			ReturnGtokenLogin.PROTOCOL_PRIO = 1;
			ReturnGtokenLogin returnGtokenLogin = new ReturnGtokenLogin();
			Protocol.Register(ReturnGtokenLogin.PROTOCOL_TYPE, returnGtokenLogin);
		}
		public override void Process(Manager manager, Session session)
		{
		}
		public override int getType()
		{
			return ReturnGtokenLogin.PROTOCOL_TYPE;
		}
		public override object Clone()
		{
			// Clone passes the three fields by value.
			return new ReturnGtokenLogin(this.result, this.timestamp, this.userid);
		}
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.result);
			_os_.marshal(this.timestamp);
			_os_.marshal(this.userid);
			return _os_;
		}
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.result = _os_.unmarshal_int();
			// The timestamp must be read with unmarshal_long to stay aligned with the long written
			// by marshal; reading an int here would misread userid.
			this.timestamp = _os_.unmarshal_long();
			this.userid = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGtokenLogin)))
			{
				ReturnGtokenLogin returnGtokenLogin = (ReturnGtokenLogin)_o1_;
				// Two replies are equal only when all three fields match.
				return this.result == returnGtokenLogin.result && this.timestamp == returnGtokenLogin.timestamp && this.userid == returnGtokenLogin.userid;
			}
			return false;
		}
		public override int GetHashCode()
		{
			int num = 0;
			num += this.result;
			// Casting to int keeps only the low 32 bits in the default unchecked context. For
			// example, 4294967297L becomes 1, so timestamps that differ by a multiple of 2^32 add
			// the same amount to the hash.
			num += (int)this.timestamp;
			return num + this.userid;
		}
		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.Append("(");
			stringBuilder.Append(this.result).Append(",");
			// The fields are printed in wire order, each followed by a comma.
			stringBuilder.Append(this.timestamp).Append(",");
			stringBuilder.Append(this.userid).Append(",");
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
