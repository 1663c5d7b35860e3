/*
 * Wraps one UTF-8 string, nickname, as a registered protocol message. The static constructor
 * registers a default prototype; marshal writes nickname, and unmarshal replaces it with the
 * decoded string. The default constructor uses string.Empty and the other copies its argument, so
 * neither leaves nickname null. Equals, GetHashCode and ToString depend on that, since they call
 * members on it without a null check.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestDelFriend : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 786453;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public String nickname;

		public RequestDelFriend() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			nickname = string.Empty;
		}

		public RequestDelFriend(String _nickname_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			nickname = string.Copy(_nickname_);
		}

		static RequestDelFriend() 
		{ 
			RequestDelFriend instance = new RequestDelFriend(); 
			Protocol.Register(PROTOCOL_TYPE, instance); 
		} 

		public override void Process(Manager manager, Session session) 
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		public override Object Clone()
		{
			return new RequestDelFriend(nickname);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(nickname, "UTF-8");
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			nickname = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestDelFriend))
			{
				RequestDelFriend _o_ = (RequestDelFriend) _o1_;
				// This string comparison is ordinal and case-sensitive, so "Ann" and "ann" differ.
				if (!nickname.Equals(_o_.nickname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			_hc_ += nickname.GetHashCode();
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// A 6-character nickname prints as "(T6,)".
			_sb_.Append("T").Append(nickname.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
