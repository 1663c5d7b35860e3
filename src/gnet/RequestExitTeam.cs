/*
 * Encodes three integers, teamid, exittype and uid, as a registered protocol message. The static
 * constructor registers a default prototype with all three at 0. marshal writes teamid, exittype
 * and uid in that order, and unmarshal reads them back in the same order, so reordering one side
 * without the other would assign values to the wrong fields. Equals requires all three to match,
 * GetHashCode sums them, and ToString lists them.
 */
using System;
using System.Text;
using GNET.Common;
using GNET.IO;

namespace gnet
{
	public class RequestExitTeam : Protocol 
	{
		public static readonly int PROTOCOL_TYPE = 131225;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int teamid;
		public int exittype;
		public int uid;

		public RequestExitTeam() 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			teamid = 0;
			exittype = 0;
			uid = 0;
		}

		public RequestExitTeam(int _teamid_, int _exittype_, int _uid_) 
			: base (PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			teamid = _teamid_;
			exittype = _exittype_;
			uid = _uid_;
		}

		static RequestExitTeam() 
		{ 
			RequestExitTeam instance = new RequestExitTeam(); 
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
			return new RequestExitTeam(teamid, exittype, uid);
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(teamid);
			_os_.marshal(exittype);
			_os_.marshal(uid);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			teamid = _os_.unmarshal_int();
			exittype = _os_.unmarshal_int();
			uid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(Object _o1_)
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;

			if (_o1_.GetType() == typeof(RequestExitTeam))
			{
				RequestExitTeam _o_ = (RequestExitTeam) _o1_;
				if (teamid != _o_.teamid) return false;
				if (exittype != _o_.exittype) return false;
				if (uid != _o_.uid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int _hc_ = 0;
			// Because the hash is a plain sum, moving values between fields does not change it:
			// teamid 3, exittype 1, uid 5 and teamid 5, exittype 1, uid 3 both give 9, though
			// Equals still tells them apart.
			_hc_ += teamid;
			_hc_ += exittype;
			_hc_ += uid;
			return _hc_;
		}

		public override string ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(teamid).Append(",");
			_sb_.Append(exittype).Append(",");
			_sb_.Append(uid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
