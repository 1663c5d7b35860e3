/*
 * Carries two UTF-8 strings as a protocol message that the static constructor registers under
 * PROTOCOL_TYPE. marshal and unmarshal move username and then password through an OctetsStream in
 * that order.
 */
namespace gnet
{
	public class RequestThaiRegister : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917537;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public string username;
		public string password;
		public RequestThaiRegister()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			username = string.Empty;
			password = string.Empty;
		}
		
		
		/// <summary>
		/// Copies both arguments with string.Copy, so a null argument throws ArgumentNullException
		/// here rather than later in Equals or GetHashCode.
		/// </summary>
		public RequestThaiRegister(string _username_, string _password_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			username = string.Copy(_username_);
			password = string.Copy(_password_);
		}
		
		static RequestThaiRegister()
		{
			RequestThaiRegister proto = new RequestThaiRegister();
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
			return new RequestThaiRegister(username, password);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(username, "UTF-8");
			_os_.marshal(password, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			username = _os_.unmarshal_String("UTF-8");
			password = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			// Requires the exact runtime type, so an instance of a subclass never equals a
			// RequestThaiRegister, even with the same strings.
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestThaiRegister)))
			{
				RequestThaiRegister target = (RequestThaiRegister)_o1_;
				if (!username.Equals(target.username))
				{
					return false;
				}
				if (!password.Equals(target.password))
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
			// Adds the two string hashes, so swapping username and password gives the same hash;
			// Equals still tells such instances apart.
			_h_ += username.GetHashCode();
			_h_ += password.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Only lengths are written: username "ann" and password "secret" give "(T3,T6,)".
			_s_.Append("T").Append(username.Length).Append(",");
			_s_.Append("T").Append(password.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
