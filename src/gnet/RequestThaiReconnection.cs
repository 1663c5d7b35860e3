/*
 * Holds a float, a short, an int and six strings as one protocol message. marshal writes them in
 * declaration order, numbers first and strings as UTF-8, and unmarshal reads them back in the same
 * order. A static constructor registers an empty prototype under PROTOCOL_TYPE. The value
 * constructor and Clone copy each field, and Equals, GetHashCode and ToString cover all nine
 * fields.
 */
namespace gnet
{
	public class RequestThaiReconnection : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917557;
		/// <summary>
		/// At 128, this differs from the 65535 used by most messages here; it goes to the base
		/// constructor along with the type and priority.
		/// </summary>
		public static new readonly int PROTOCOL_SIZE = 128;
		public static new readonly int PROTOCOL_PRIO = 1;
		public float version;
		public short platform;
		public int logintype;
		public string username;
		public string password;
		public string fbid;
		public string token;
		public string fbemail;
		public string uuid;
		public RequestThaiReconnection()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = (float)0;
			platform = (short)0;
			logintype = 0;
			username = string.Empty;
			password = string.Empty;
			fbid = string.Empty;
			token = string.Empty;
			fbemail = string.Empty;
			uuid = string.Empty;
		}
		
		
		/// <summary>
		/// Each string argument is copied with string.Copy, which throws ArgumentNullException on
		/// null, so callers pass string.Empty rather than null for unused fields.
		/// </summary>
		public RequestThaiReconnection(float _version_, short _platform_, int _logintype_, string _username_, string _password_, string _fbid_, string _token_, string _fbemail_, string _uuid_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = _version_;
			platform = _platform_;
			logintype = _logintype_;
			username = string.Copy(_username_);
			password = string.Copy(_password_);
			fbid = string.Copy(_fbid_);
			token = string.Copy(_token_);
			fbemail = string.Copy(_fbemail_);
			uuid = string.Copy(_uuid_);
		}
		
		static RequestThaiReconnection()
		{
			RequestThaiReconnection proto = new RequestThaiReconnection();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, proto);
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
			return new RequestThaiReconnection(version, platform, logintype, username, password, fbid, token, fbemail, uuid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// Order and width matter: a float, a short and an int come before the six strings.
			// unmarshal_float, unmarshal_short and unmarshal_int must be called in that same
			// sequence, or every later field is read from the wrong bytes.
			_os_.marshal(version);
			_os_.marshal(platform);
			_os_.marshal(logintype);
			_os_.marshal(username, "UTF-8");
			_os_.marshal(password, "UTF-8");
			_os_.marshal(fbid, "UTF-8");
			_os_.marshal(token, "UTF-8");
			_os_.marshal(fbemail, "UTF-8");
			_os_.marshal(uuid, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			version = _os_.unmarshal_float();
			platform = _os_.unmarshal_short();
			logintype = _os_.unmarshal_int();
			username = _os_.unmarshal_String("UTF-8");
			password = _os_.unmarshal_String("UTF-8");
			fbid = _os_.unmarshal_String("UTF-8");
			token = _os_.unmarshal_String("UTF-8");
			fbemail = _os_.unmarshal_String("UTF-8");
			uuid = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestThaiReconnection)))
			{
				RequestThaiReconnection target = (RequestThaiReconnection)_o1_;
				// Compared with !=, so two separate instances that both hold a NaN version never
				// match, while an instance still equals itself through the reference check above.
				if (version != target.version)
				{
					return false;
				}
				if (platform != target.platform)
				{
					return false;
				}
				if (logintype != target.logintype)
				{
					return false;
				}
				if (!username.Equals(target.username))
				{
					return false;
				}
				if (!password.Equals(target.password))
				{
					return false;
				}
				if (!fbid.Equals(target.fbid))
				{
					return false;
				}
				if (!token.Equals(target.token))
				{
					return false;
				}
				if (!fbemail.Equals(target.fbemail))
				{
					return false;
				}
				if (!uuid.Equals(target.uuid))
				{
					return false;
				}
				
				return true;
			}else{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			var _h_ = 0;
			// Reinterprets the float's four bytes as an int instead of converting its value, so
			// 1.0f adds 1065353216 rather than 1. The sum of all nine terms wraps past
			// int.MaxValue in C#'s default unchecked context.
			_h_ += System.BitConverter.ToInt32(System.BitConverter.GetBytes(version), 0);
			_h_ += platform;
			_h_ += logintype;
			_h_ += username.GetHashCode();
			_h_ += password.GetHashCode();
			_h_ += fbid.GetHashCode();
			_h_ += token.GetHashCode();
			_h_ += fbemail.GetHashCode();
			_h_ += uuid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Numbers print as values and strings as "T" plus their length. For example, version
			// 2, platform 1, logintype 0, username "bob" and all other strings empty print as
			// "(2,1,0,T3,T0,T0,T0,T0,T0,)".
			_s_.Append(version).Append(",");
			_s_.Append(platform).Append(",");
			_s_.Append(logintype).Append(",");
			_s_.Append("T").Append(username.Length).Append(",");
			_s_.Append("T").Append(password.Length).Append(",");
			_s_.Append("T").Append(fbid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			_s_.Append("T").Append(fbemail.Length).Append(",");
			_s_.Append("T").Append(uuid.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
