/*
 * Carries an int team_id and a UTF-8 team_notice string as one protocol message, written and read
 * in that order through an OctetsStream. A static constructor registers an empty prototype under
 * PROTOCOL_TYPE.
 */
namespace gnet
{
	public class RequestUpDateTeamNotice : GNET.IO.Protocol
	{
		public static new readonly int PROTOCOL_TYPE = 131261;
		public static new readonly int PROTOCOL_SIZE = 65535;
		public static new readonly int PROTOCOL_PRIO = 1;
		public int team_id;
		public string team_notice;
		public RequestUpDateTeamNotice()
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			team_id = 0;
			team_notice = string.Empty;
		}
		
		
		/// <summary>
		/// team_notice is copied with string.Copy, so passing null throws here; team_id is stored
		/// as given, including 0 or negative values.
		/// </summary>
		public RequestUpDateTeamNotice(int _team_id_, string _team_notice_)
			: base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			team_id = _team_id_;
			team_notice = string.Copy(_team_notice_);
		}
		
		static RequestUpDateTeamNotice()
		{
			RequestUpDateTeamNotice proto = new RequestUpDateTeamNotice();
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
			return new RequestUpDateTeamNotice(team_id, team_notice);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
		{
			// The int comes before the string, and unmarshal reads unmarshal_int first and then
			// the string; swapping either side alone would misread both fields.
			_os_.marshal(team_id);
			_os_.marshal(team_notice, "UTF-8");
			return _os_;
		}
		
		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
		{
			team_id = _os_.unmarshal_int();
			team_notice = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if(_o1_ != null && _o1_.GetType().Equals(typeof(RequestUpDateTeamNotice)))
			{
				RequestUpDateTeamNotice target = (RequestUpDateTeamNotice)_o1_;
				if (team_id != target.team_id)
				{
					return false;
				}
				if (!team_notice.Equals(target.team_notice))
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
			// The int is added as is to the notice's hash, wrapping on overflow in unchecked
			// arithmetic.
			_h_ += team_id;
			_h_ += team_notice.GetHashCode();
			return _h_;
		}

		public override string ToString()
		{
			System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
			_s_.Append("(");
			// team_id 7 with notice "hello" prints as "(7,T5,)".
			_s_.Append(team_id).Append(",");
			_s_.Append("T").Append(team_notice.Length).Append(",");
			_s_.Append(")");
			return _s_.ToString();
		}
	}
}
