/*
 * Defines a request message of two strings and a float, registered under type 917539 by its static
 * constructor. marshal writes username and password as UTF-8 strings and then version as a float,
 * and unmarshal reads them back in that order. Clone rebuilds through the full constructor, and
 * Equals, GetHashCode and ToString cover all three fields.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiLogin : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public string username;
		public string password;
		public float version;
		
		public RequestThaiLogin() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.username = string.Empty;
			this.password = string.Empty;
			this.version = 0f;
		}
		
		public RequestThaiLogin(string _username_, string _password_, float _version_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// string.Copy throws ArgumentNullException on null, so both strings must be non-null
			// here and when Clone calls this constructor.
			this.username = string.Copy(_username_);
			this.password = string.Copy(_password_);
			this.version = _version_;
		}
		
		static RequestThaiLogin()
		{
			PROTOCOL_TYPE = 917539;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestThaiLogin instance = new RequestThaiLogin();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public override void Process(Manager manager, Session session)
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override object Clone()
		{
			return new RequestThaiLogin(this.username, this.password, this.version);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.username, "UTF-8");
			_os_.marshal(this.password, "UTF-8");
			_os_.marshal(this.version);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.username = _os_.unmarshal_String("UTF-8");
			this.password = _os_.unmarshal_String("UTF-8");
			this.version = _os_.unmarshal_float();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiLogin)))
			{
				RequestThaiLogin _o_ = (RequestThaiLogin)_o1_;
				if (!this.username.Equals(_o_.username))
				{
					return false;
				}
				
				if (!this.password.Equals(_o_.password))
				{
					return false;
				}
				
				if (this.version != _o_.version)
				{
					return false;
				}
				
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int __h__ = 0;
			__h__ += this.username.GetHashCode();
			__h__ += this.password.GetHashCode();
			// This adds the float's raw bits rather than its value, so version 2.0f contributes
			// 0x40000000 (1073741824).
			__h__ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.version), 0);
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Only lengths are printed, each prefixed with "T". For example, username "abc", a
			// six-character password and version 2 give "(T3,T6,2,)".
			__sb__.Append("T").Append(this.username.Length).Append(",");
			__sb__.Append("T").Append(this.password.Length).Append(",");
			__sb__.Append(this.version).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
