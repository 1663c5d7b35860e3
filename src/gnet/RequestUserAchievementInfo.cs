/*
 * Defines a protocol message without fields, whose marshal and unmarshal hand the stream back
 * untouched, so only its type number identifies it. The static constructor registers an empty
 * prototype under that number before first use.
 */
namespace gnet
{
	public class RequestUserAchievementInfo : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 917533;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public RequestUserAchievementInfo()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
		}
		
		static RequestUserAchievementInfo()
		{
			RequestUserAchievementInfo proto = new RequestUserAchievementInfo();
			GNET.IO.Protocol.Register(PROTOCOL_TYPE, proto);
		}
		
		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
		{
		}

		public override int getType()
		{
			return PROTOCOL_TYPE;
		}

		/// <summary>
		/// Returns a fresh empty instance, since there is no state to copy.
		/// </summary>
		public override object Clone()
		{
			return new RequestUserAchievementInfo();
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			// Any object whose runtime type is exactly this class is equal, and GetHashCode
			// returns 0 for all of them, so equal instances always share a hash.
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUserAchievementInfo)))
			{
				return true;
			}else{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			var _h_ = 0;
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
