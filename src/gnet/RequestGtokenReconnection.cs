/*
 * Network protocol message carrying a float version, a short platform, an int uid and two UTF-8
 * strings, session and uuid. The static constructor registers a default instance under
 * PROTOCOL_TYPE. marshal writes the five fields in declaration order and unmarshal reads them back
 * in that same order, so the two lists must change together. Equals, GetHashCode and Clone all
 * cover the same five fields.
 */
namespace gnet {
	using System;
	using System.Text;

	public class RequestGtokenReconnection : GNET.IO.Protocol
	{

		/// <summary>
		/// The new modifier hides a base member of the same name; getType returns this value.
		/// </summary>
		public static readonly new int PROTOCOL_TYPE = 917611;

		public static readonly int PROTOCOL_SIZE = 128;

		public static readonly int PROTOCOL_PRIO = 1;

		public float version;

		public short platform;

		public int uid;

		public string session;

		public string uuid;


		public RequestGtokenReconnection() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = 0f;
			platform = 0;
			uid = 0;
			// Defaulting the strings to empty lets a fresh instance be compared, hashed and
			// printed without a null dereference.
			session = string.Empty;
			uuid = string.Empty;
		}

		public RequestGtokenReconnection(float _version_, short _platform_, int _uid_, string _session_, string _uuid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			version = _version_;
			platform = _platform_;
			uid = _uid_;
			// string.Copy throws on a null argument, so both strings passed here must be non-null.
			session = string.Copy(_session_);
			uuid = string.Copy(_uuid_);
		}

		static RequestGtokenReconnection()
		{
			RequestGtokenReconnection p = new RequestGtokenReconnection();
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
			return new RequestGtokenReconnection(version, platform, uid, session, uuid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			_os_.marshal(this.version);
			_os_.marshal(this.platform);
			_os_.marshal(this.uid);
			_os_.marshal(this.session, "UTF-8");
			_os_.marshal(this.uuid, "UTF-8");
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			this.version = _os_.unmarshal_float();
			this.platform = _os_.unmarshal_short();
			this.uid = _os_.unmarshal_int();
			this.session = _os_.unmarshal_String("UTF-8");
			this.uuid = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGtokenReconnection)))
			{
				RequestGtokenReconnection _o_ = (RequestGtokenReconnection)_o1_;
				if (version != _o_.version) return false;
				if (platform != _o_.platform) return false;
				if (uid != _o_.uid) return false;
				if (!session.Equals(_o_.session)) return false;
				if (!uuid.Equals(_o_.uuid)) return false;
				return true;
			}

			return false;
		}

		public override int GetHashCode()
		{
			int _h_ = 0;
			// Adds the float's raw bit pattern read as an int, e.g. version 1.0f contributes
			// 1065353216 (0x3F800000).
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(version), 0);
			_h_ += (int)platform;
			_h_ += uid;
			_h_ += session.GetHashCode();
			_h_ += uuid.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			StringBuilder _s_ = new StringBuilder();
			_s_.Append("(");
			_s_.Append(version).Append(",");
			_s_.Append(platform).Append(",");
			_s_.Append(uid).Append(",");
			// Only string lengths are printed, each prefixed with T, so session "abc" appears as
			// T3 and a whole value looks like (1,2,7,T3,T5,).
			_s_.Append("T").Append(session.Length).Append(",");
			_s_.Append("T").Append(uuid.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}

	}
}
