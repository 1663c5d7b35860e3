/*
 * Sends two strings and an int as one protocol message: marshal writes thirdpartyid and token as
 * UTF-8 followed by thirdpartytype, and unmarshal reads the three back in that order. A static
 * constructor registers an empty prototype under PROTOCOL_TYPE. Clone, Equals and GetHashCode all
 * use the same three fields.
 */
namespace gnet
{
	public class RequestThirdPartyLogin : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 786433;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public string thirdpartyid;
		public string token;
		public int thirdpartytype;
		public RequestThirdPartyLogin()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid = string.Empty;
			token = string.Empty;
			thirdpartytype = 0;
		}
		
		
		/// <summary>
		/// Both strings go through string.Copy, which throws on null, while thirdpartytype is
		/// stored as given with no range check.
		/// </summary>
		public RequestThirdPartyLogin(string _thirdpartyid_, string _token_, int _thirdpartytype_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid = string.Copy(_thirdpartyid_);
			token = string.Copy(_token_);
			thirdpartytype = _thirdpartytype_;
		}
		
		static RequestThirdPartyLogin()
		{
			RequestThirdPartyLogin proto = new RequestThirdPartyLogin();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, proto);
		}
		
		/// <summary>
		/// The body is empty, so calling Process on this message leaves the manager and session
		/// untouched.
		/// </summary>
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override object Clone()
		{
			return new RequestThirdPartyLogin(thirdpartyid, token, thirdpartytype);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(thirdpartyid, "UTF-8");
			_os_.marshal(token, "UTF-8");
			_os_.marshal(thirdpartytype);
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			thirdpartyid = _os_.unmarshal_String("UTF-8");
			token = _os_.unmarshal_String("UTF-8");
			thirdpartytype = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestThirdPartyLogin)))
			{
				RequestThirdPartyLogin target = (RequestThirdPartyLogin)_o1_;
				if (!thirdpartyid.Equals(target.thirdpartyid))
				{
					return false;
				}
				if (!token.Equals(target.token))
				{
					return false;
				}
				if (thirdpartytype != target.thirdpartytype)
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
			// Adds both string hashes and the raw int, so an instance with thirdpartytype 5 hashes
			// 5 higher than an otherwise identical one with 0, barring wrap-around.
			_h_ += thirdpartyid.GetHashCode();
			_h_ += token.GetHashCode();
			_h_ += thirdpartytype;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Output such as "(T10,T32,2,)" shows the lengths of the two strings and the type
			// number itself.
			_s_.Append("T").Append(thirdpartyid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			_s_.Append(thirdpartytype).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
