/*
 * Defines a request message carrying a single int teamid, registered under type 131229 by its
 * static constructor. marshal writes teamid and unmarshal reads it back in the same form. Clone,
 * Equals and GetHashCode all reduce to that one field.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestTeamMemberRank : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int teamid;
		
		public RequestTeamMemberRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.teamid = 0;
		}
		
		public RequestTeamMemberRank(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.teamid = _teamid_;
		}
		
		static RequestTeamMemberRank()
		{
			// These must be assigned before the instance below is built, because its constructor
			// passes them to the base. Built first, the instance would carry zeros.
			PROTOCOL_TYPE = 131229;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestTeamMemberRank instance = new RequestTeamMemberRank();
			Protocol.Register(PROTOCOL_TYPE, instance);
		}
		
		public override void Process(Manager manager, Session session)
		{
		}
		
		public override int getType()
		{
			return PROTOCOL_TYPE;
		}
		
		public override object Clone()
		{
			return new RequestTeamMemberRank(this.teamid);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.teamid);
			return _os_;
		}
		
		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.teamid = _os_.unmarshal_int();
			return _os_;
		}
		
		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestTeamMemberRank)))
			{
				RequestTeamMemberRank _o_ = (RequestTeamMemberRank)_o1_;
				if (this.teamid != _o_.teamid)
				{
					return false;
				}
				
				return true;
			}
			return false;
		}
		
		public override int GetHashCode()
		{
			int __h__ = 0;
			// The hash is teamid itself; for example, teamid 42 hashes to 42.
			__h__ += this.teamid;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			// Prints "(42,)" for teamid 42; the comma after the last field is always present.
			__sb__.Append(this.teamid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
