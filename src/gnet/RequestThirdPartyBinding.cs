/*
 * Packs four UTF-8 strings and two ints into one protocol message, in the interleaved order
 * thirdpartyid, token, thirdpartytype, bindingtype, account, password, and reads them back in that
 * order. The static constructor registers an empty prototype under PROTOCOL_TYPE before first use.
 * Clone rebuilds through the value constructor, and Equals, GetHashCode and ToString walk the same
 * six fields.
 */
namespace gnet
{
	public class RequestThirdPartyBinding : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 786435;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public string thirdpartyid;
		public string token;
		public int thirdpartytype;
		public int bindingtype;
		public string account;
		public string password;
		/// <summary>
		/// Strings start as string.Empty and the two ints as 0, so a fresh instance marshals as
		/// four empty strings and two zeros.
		/// </summary>
		public RequestThirdPartyBinding()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid = string.Empty;
			token = string.Empty;
			thirdpartytype = 0;
			bindingtype = 0;
			account = string.Empty;
			password = string.Empty;
		}
		
		
		public RequestThirdPartyBinding(string _thirdpartyid_, string _token_, int _thirdpartytype_, int _bindingtype_, string _account_, string _password_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			thirdpartyid = string.Copy(_thirdpartyid_);
			token = string.Copy(_token_);
			thirdpartytype = _thirdpartytype_;
			bindingtype = _bindingtype_;
			account = string.Copy(_account_);
			password = string.Copy(_password_);
		}
		
		static RequestThirdPartyBinding()
		{
			RequestThirdPartyBinding proto = new RequestThirdPartyBinding();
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
			return new RequestThirdPartyBinding(thirdpartyid, token, thirdpartytype, bindingtype, account, password);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(thirdpartyid, "UTF-8");
			_os_.marshal(token, "UTF-8");
			// The two ints sit between the token and account strings on the wire. unmarshal must
			// call unmarshal_int at the same point, or account and password would be read from the
			// integer bytes.
			_os_.marshal(thirdpartytype);
			_os_.marshal(bindingtype);
			_os_.marshal(account, "UTF-8");
			_os_.marshal(password, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			thirdpartyid = _os_.unmarshal_String("UTF-8");
			token = _os_.unmarshal_String("UTF-8");
			thirdpartytype = _os_.unmarshal_int();
			bindingtype = _os_.unmarshal_int();
			account = _os_.unmarshal_String("UTF-8");
			password = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			// Only an object whose runtime type is exactly RequestThirdPartyBinding can match.
			// Fields are then checked in marshal order, and the first difference returns false.
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestThirdPartyBinding)))
			{
				RequestThirdPartyBinding target = (RequestThirdPartyBinding)_o1_;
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
				if (bindingtype != target.bindingtype)
				{
					return false;
				}
				if (!account.Equals(target.account))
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
			_h_ += thirdpartyid.GetHashCode();
			_h_ += token.GetHashCode();
			// The ints are added directly, so thirdpartytype 1 with bindingtype 2 contributes 3,
			// the same as 2 with 1. The total wraps on overflow in unchecked arithmetic.
			_h_ += thirdpartytype;
			_h_ += bindingtype;
			_h_ += account.GetHashCode();
			_h_ += password.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append("T").Append(thirdpartyid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			// Ints print as values and strings as "T" plus their length, giving output such as
			// "(T5,T0,1,2,T4,T0,)".
			_s_.Append(thirdpartytype).Append(",");
			_s_.Append(bindingtype).Append(",");
			_s_.Append("T").Append(account.Length).Append(",");
			_s_.Append("T").Append(password.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
