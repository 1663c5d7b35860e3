/*
 * Defines a protocol message of three strings that are written to and read from an OctetsStream as
 * UTF-8 text in a fixed order. The class registers itself with GNET.IO.Protocol under its type
 * number when first used. Instances start empty, are filled by unmarshal or built from values, and
 * Clone, Equals and GetHashCode all work over the same three fields.
 */
namespace gnet
{
	public class RequestThaiMergeFb : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917545;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public string fbid;
		public string token;
		public string fbemail;
		/// <summary>
		/// Starts every field at string.Empty rather than null, so Equals, GetHashCode, ToString
		/// and marshal can call into the fields on an instance that was never filled.
		/// </summary>
		public RequestThaiMergeFb()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			fbid = string.Empty;
			token = string.Empty;
			fbemail = string.Empty;
		}
		
		
		public RequestThaiMergeFb(string _fbid_, string _token_, string _fbemail_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			fbid = string.Copy(_fbid_);
			token = string.Copy(_token_);
			fbemail = string.Copy(_fbemail_);
		}
		
		/// <summary>
		/// The runtime runs this once, before the class is first used, and it registers a blank
		/// instance as the prototype for PROTOCOL_TYPE.
		/// </summary>
		static RequestThaiMergeFb()
		{
			RequestThaiMergeFb proto = new RequestThaiMergeFb();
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
			return new RequestThaiMergeFb(fbid, token, fbemail);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// The fields go out in the order fbid, token, fbemail, and unmarshal reads them back
			// in that same order; reordering one side alone would put each value into the wrong
			// field.
			_os_.marshal(fbid, "UTF-8");
			_os_.marshal(token, "UTF-8");
			_os_.marshal(fbemail, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			fbid = _os_.unmarshal_String("UTF-8");
			token = _os_.unmarshal_String("UTF-8");
			fbemail = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestThaiMergeFb)))
			{
				RequestThaiMergeFb target = (RequestThaiMergeFb)_o1_;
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
				
				return true;
			}else{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			var _h_ = 0;
			_h_ += fbid.GetHashCode();
			_h_ += token.GetHashCode();
			_h_ += fbemail.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// Writes only the lengths, so fbid "abc", an empty token and fbemail "x@y" print as
			// "(T3,T0,T3,)".
			_s_.Append("T").Append(fbid.Length).Append(",");
			_s_.Append("T").Append(token.Length).Append(",");
			_s_.Append("T").Append(fbemail.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
