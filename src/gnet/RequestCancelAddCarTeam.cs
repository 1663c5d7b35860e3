/*
 * Carries one integer teamid as a protocol message: marshal writes it to an OctetsStream, and
 * unmarshal reads it back into this instance. Clone, Equals and GetHashCode copy, compare and hash
 * only that field. The static constructor registers a default instance under PROTOCOL_TYPE when
 * the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestCancelAddCarTeam : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131215;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int teamid;

		public RequestCancelAddCarTeam() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			teamid = 0;
		}

		public RequestCancelAddCarTeam(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			teamid = _teamid_;
		}

		static RequestCancelAddCarTeam()
		{
			// Made by the parameterless constructor, so the registered instance has teamid 0.
			global::gnet.RequestCancelAddCarTeam _inst = new global::gnet.RequestCancelAddCarTeam();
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
			return new global::gnet.RequestCancelAddCarTeam(teamid);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(teamid);
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// Overwrites teamid on this instance in place and returns the same stream for
			// chaining.
			teamid = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestCancelAddCarTeam)))
			{
				global::gnet.RequestCancelAddCarTeam _o_ = (global::gnet.RequestCancelAddCarTeam)_o1_;
				if (teamid != _o_.teamid) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += teamid;
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// Each value is followed by a comma, so teamid 12 prints as "(12,)".
			_sb_.Append(teamid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
