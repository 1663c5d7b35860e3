/*
 * Protocol message carrying only a float version, written to and read from the stream as a single
 * float; the static constructor registers a default instance under PROTOCOL_TYPE.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestLogin : GNET.IO.Protocol
	{

		public static readonly new int PROTOCOL_TYPE = 65541;

		public static readonly int PROTOCOL_SIZE = 256;

		public static readonly int PROTOCOL_PRIO = 1;

		public float version;


		public RequestLogin() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = 0f;
		}

		public RequestLogin(float _version_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = _version_;
		}

		/// <summary>
		/// A static constructor runs once, before the class is first used, so this registration
		/// exists only after something touches the type.
		/// </summary>
		static RequestLogin()
		{
			RequestLogin p = new RequestLogin();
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
			return new RequestLogin(version);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.version);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.version = _os_.unmarshal_float();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestLogin)))
			{
				RequestLogin _o_ = (RequestLogin)_o1_;
				// Compared with !=, so a NaN version makes an instance unequal to any other, even
				// its own Clone.
				if (version != _o_.version) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Hashes the float's four bytes read as an int: 2.5f gives 0x40200000, that is
			// 1075838976.
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(version), 0);
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(version).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
