/*
 * Defines a request message carrying one int teamid, registered under type 131227 by its static
 * constructor. It has the same layout as RequestTeamMemberRank but a different type code. marshal
 * and unmarshal write and read the single int, and Clone, Equals and GetHashCode depend only on
 * teamid.
 */
namespace gnet
{
	using System.Text;
	using GNET.Common;
	using GNET.IO;
	
	public class RequestTeamRank : Protocol
	{
		public static readonly new int PROTOCOL_TYPE;
		public static readonly int PROTOCOL_SIZE;
		public static readonly int PROTOCOL_PRIO;
		public int teamid;
		
		public RequestTeamRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.teamid = 0;
		}
		
		public RequestTeamRank(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
		{
			this.teamid = _teamid_;
		}
		
		static RequestTeamRank()
		{
			PROTOCOL_TYPE = 131227;
			PROTOCOL_SIZE = (int)65535;
			PROTOCOL_PRIO = 1;
			RequestTeamRank instance = new RequestTeamRank();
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
			return new RequestTeamRank(this.teamid);
		}
		
		public override OctetsStream marshal(OctetsStream _os_)
		{
			// teamid is the only payload written, so unmarshal must read exactly one int to match.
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
			
			// Exact runtime types are compared, so a RequestTeamMemberRank with the same teamid is
			// not equal to this one.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestTeamRank)))
			{
				RequestTeamRank _o_ = (RequestTeamRank)_o1_;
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
			// Equal objects hash alike because the hash is just teamid.
			__h__ += this.teamid;
			return __h__;
		}
		
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append("(");
			__sb__.Append(this.teamid).Append(",");
			__sb__.Append(")");
			return __sb__.ToString();
		}
	}
}
