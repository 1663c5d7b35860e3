/*
 * Defines a request message of three strings and a float, registered under type 917541 by its
 * static constructor. marshal writes fbid, token and fbemail as UTF-8 strings and then version as
 * a float, and unmarshal reads the same four in the same order. Equals, GetHashCode and ToString
 * cover all four fields. The float is hashed through its bit pattern, and the strings are shown
 * only by length.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestThaiFbLogin : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public string fbid;
		public string token;
		public string fbemail;
		public float version;
		
		public RequestThaiFbLogin() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.fbid = string.Empty;
			this.token = string.Empty;
			this.fbemail = string.Empty;
			this.version = 0f;
		}
		
		public RequestThaiFbLogin(string _fbid_, string _token_, string _fbemail_, float _version_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			// Each string.Copy throws ArgumentNullException on null. All three strings are
			// therefore required here and in Clone, which calls this constructor.
			this.fbid = string.Copy(_fbid_);
			this.token = string.Copy(_token_);
			this.fbemail = string.Copy(_fbemail_);
			this.version = _version_;
		}
		
		static RequestThaiFbLogin()
		{
			PROTOCOL_TYPE = 917541;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestThaiFbLogin instance = new RequestThaiFbLogin();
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
			return new RequestThaiFbLogin(this.fbid, this.token, this.fbemail, this.version);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.fbid, "UTF-8");
			_os_.marshal(this.token, "UTF-8");
			_os_.marshal(this.fbemail, "UTF-8");
			_os_.marshal(this.version);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.fbid = _os_.unmarshal_String("UTF-8");
			this.token = _os_.unmarshal_String("UTF-8");
			this.fbemail = _os_.unmarshal_String("UTF-8");
			this.version = _os_.unmarshal_float();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestThaiFbLogin)))
			{
				RequestThaiFbLogin _o_ = (RequestThaiFbLogin)_o1_;
				if (!this.fbid.Equals(_o_.fbid))
				{
					return false;
				}
				
				if (!this.token.Equals(_o_.token))
				{
					return false;
				}
				
				if (!this.fbemail.Equals(_o_.fbemail))
				{
					return false;
				}
				
				// The float values are compared exactly, with no tolerance applied.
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
			__h__ += this.fbid.GetHashCode();
			__h__ += this.token.GetHashCode();
			__h__ += this.fbemail.GetHashCode();
			// This reinterprets the float's four bytes as an int instead of converting its value.
			// For example, 1.5f adds its bit pattern 0x3FC00000 (1069547520) rather than 1.
			__h__ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(this.version), 0);
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Each string appears as "T" plus its length. For example, fbid "123", an empty token
			// and fbemail "xyz" print as "T3,T0,T3," before the version.
			__sb__.Append("T").Append(this.fbid.Length).Append(",");
			__sb__.Append("T").Append(this.token.Length).Append(",");
			__sb__.Append("T").Append(this.fbemail.Length).Append(",");
			__sb__.Append(this.version).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
