/*
 * Wraps a single nickname as a protocol message: marshal writes it to an OctetsStream as UTF-8 and
 * unmarshal reads it back into this instance. The static constructor registers a default instance
 * under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestAddFriend : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 786449;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public string nickname;

		public RequestAddFriend() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			nickname = string.Empty;
		}

		public RequestAddFriend(string _nickname_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			// string.Copy throws ArgumentNullException on null, so callers must pass a string; an
			// empty one is allowed.
			nickname = string.Copy(_nickname_);
		}

		static RequestAddFriend()
		{
			// Built with the parameterless constructor, so the registered instance carries an
			// empty nickname.
			global::gnet.RequestAddFriend _inst = new global::gnet.RequestAddFriend();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, _inst);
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
			return new global::gnet.RequestAddFriend(nickname);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(nickname, "UTF-8");
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// Must read with the same encoding that marshal writes with.
			nickname = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestAddFriend)))
			{
				global::gnet.RequestAddFriend _o_ = (global::gnet.RequestAddFriend)_o1_;
				if (!nickname.Equals(_o_.nickname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += nickname.GetHashCode();
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Prints only the length, not the text: a nickname of "abc" gives "(T3,)".
			_sb_.Append("T").Append(nickname.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
