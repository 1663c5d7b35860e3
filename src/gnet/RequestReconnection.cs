/*
 * Protocol message carrying a float version, a short platform, an int logintype and five UTF-8
 * strings: username, password, fbid, token and uuid. marshal writes these eight fields in
 * declaration order and unmarshal reads them in exactly that order. A field that is added, removed
 * or moved must therefore change both methods, along with Equals, GetHashCode, Clone and the
 * argument order of the eight-parameter constructor. The static constructor registers a default
 * instance under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestReconnection : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 65568;

		public static readonly int PROTOCOL_SIZE = 128;

		public static readonly int PROTOCOL_PRIO = 1;

		public float version;

		public short platform;

		public int logintype;

		public string username;

		public string password;

		public string fbid;

		public string token;

		public string uuid;


		public RequestReconnection() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = 0f;
			platform = 0;
			logintype = 0;
			// Every string starts empty rather than null, so a default instance can be compared,
			// hashed and printed.
			username = string.Empty;
			password = string.Empty;
			fbid = string.Empty;
			token = string.Empty;
			uuid = string.Empty;
		}

		public RequestReconnection(float _version_, short _platform_, int _logintype_, string _username_, string _password_, string _fbid_, string _token_, string _uuid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = _version_;
			platform = _platform_;
			logintype = _logintype_;
			// Each string.Copy throws ArgumentNullException for a null argument, so all five
			// strings must be non-null.
			username = string.Copy(_username_);
			password = string.Copy(_password_);
			fbid = string.Copy(_fbid_);
			token = string.Copy(_token_);
			uuid = string.Copy(_uuid_);
		}

		static RequestReconnection()
		{
			RequestReconnection p = new RequestReconnection();
			Register(PROTOCOL_TYPE, p);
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
			// The arguments follow the constructor's parameter order; a mismatch here would
			// silently put values in the wrong fields, e.g. password into username.
			return new RequestReconnection(version, platform, logintype, username, password, fbid, token, uuid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.version);
			_os_.marshal(this.platform);
			_os_.marshal(this.logintype);
			_os_.marshal(this.username, "UTF-8");
			_os_.marshal(this.password, "UTF-8");
			_os_.marshal(this.fbid, "UTF-8");
			_os_.marshal(this.token, "UTF-8");
			_os_.marshal(this.uuid, "UTF-8");
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.version = _os_.unmarshal_float();
			this.platform = _os_.unmarshal_short();
			this.logintype = _os_.unmarshal_int();
			this.username = _os_.unmarshal_String("UTF-8");
			this.password = _os_.unmarshal_String("UTF-8");
			this.fbid = _os_.unmarshal_String("UTF-8");
			this.token = _os_.unmarshal_String("UTF-8");
			this.uuid = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestReconnection)))
			{
				RequestReconnection _o_ = (RequestReconnection)_o1_;
				// version is compared with !=, so a NaN version is unequal to everything except
				// this very instance.
				if (version != _o_.version) return false;
				if (platform != _o_.platform) return false;
				if (logintype != _o_.logintype) return false;
				// String Equals is ordinal and case-sensitive, so "Abc" and "abc" differ.
				if (!username.Equals(_o_.username)) return false;
				if (!password.Equals(_o_.password)) return false;
				if (!fbid.Equals(_o_.fbid)) return false;
				if (!token.Equals(_o_.token)) return false;
				if (!uuid.Equals(_o_.uuid)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// The float contributes its bit pattern as an int, e.g. 1.0f adds 1065353216; the
			// other fields are summed directly.
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(version), 0);
			_h_ += (int)platform;
			_h_ += logintype;
			_h_ += username.GetHashCode();
			_h_ += password.GetHashCode();
			_h_ += fbid.GetHashCode();
			_h_ += token.GetHashCode();
			_h_ += uuid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(version).Append(",");
			_s_.Append(platform).Append(",");
			_s_.Append(logintype).Append(",");
			// Strings appear only as T plus their length, so a password "secret" prints as T6 and
			// a full value looks like (1,2,0,T5,T6,T0,T0,T0,).
			_s_.Append("T").Append(username.Length).Append(",");
			_s_.Append("T").Append(password.Length).Append(",");
			_s_.Append("T").Append(fbid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			_s_.Append("T").Append(uuid.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
