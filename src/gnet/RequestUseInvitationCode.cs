/*
 * Carries one UTF-8 string, use_code, as a protocol message with a PROTOCOL_SIZE of 64 passed to
 * the base constructor. The static constructor registers an empty prototype under PROTOCOL_TYPE
 * before first use.
 */
namespace gnet
{
	public class RequestUseInvitationCode : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 131170;
		public static new readonly int PROTOCOL_SIZE = 64;
		public static new readonly int PROTOCOL_PRIO = 1;
		public string use_code;
		public RequestUseInvitationCode()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			use_code = string.Empty;
		}
		
		
		/// <summary>
		/// string.Copy throws ArgumentNullException for null, so an absent code must be passed as
		/// string.Empty.
		/// </summary>
		public RequestUseInvitationCode(string _use_code_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			use_code = string.Copy(_use_code_);
		}
		
		static RequestUseInvitationCode()
		{
			RequestUseInvitationCode proto = new RequestUseInvitationCode();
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
			return new RequestUseInvitationCode(use_code);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// The code goes out as UTF-8, and unmarshal reads it back with the same encoding name;
			// the two calls must agree, or non-ASCII characters would decode differently.
			_os_.marshal(use_code, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			use_code = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUseInvitationCode)))
			{
				RequestUseInvitationCode target = (RequestUseInvitationCode)_o1_;
				if (!use_code.Equals(target.use_code))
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
			_h_ += use_code.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Prints only the code's length, so "ABC123" shows as "(T6,)".
			_s_.Append("T").Append(use_code.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
