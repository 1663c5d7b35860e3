/*
 * Carries an integer gettype and a UTF-8 teamname string as a protocol message: marshal writes
 * gettype then teamname to an OctetsStream, and unmarshal reads them back in the same order.
 * Equals, GetHashCode, Clone and ToString cover both fields. The static constructor registers a
 * default instance under PROTOCOL_TYPE when the class is first used.
 */
using System;
using System.Text;
using GNET.Common;

namespace gnet
{
	public class RequestCarTeamList : GNET.IO.Protocol
	{
		public static readonly int PROTOCOL_TYPE = 131211;
		public static readonly int PROTOCOL_SIZE = 65535;
		public static readonly int PROTOCOL_PRIO = 1;
		public int gettype;
		public string teamname;

		public RequestCarTeamList() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			gettype = 0;
			teamname = string.Empty;
		}

		public RequestCarTeamList(int _gettype_, string _teamname_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) 
		{
			gettype = _gettype_;
			// string.Copy throws ArgumentNullException on null, so pass string.Empty rather than
			// null when no name is wanted.
			teamname = string.Copy(_teamname_);
		}

		static RequestCarTeamList()
		{
			global::gnet.RequestCarTeamList _inst = new global::gnet.RequestCarTeamList();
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
			return new global::gnet.RequestCarTeamList(gettype, teamname);
		}

		public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) 
		{
			_os_.marshal(gettype);
			_os_.marshal(teamname, "UTF-8");
			return _os_;
		}

		public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) 
		{
			// The int must be read before the string, matching marshal, or the string read would
			// start at the wrong place.
			gettype = _os_.unmarshal_int();
			teamname = _os_.unmarshal_String("UTF-8");
			return _os_;
		}

		public override bool Equals(object _o1_) 
		{
			if (_o1_ == this) return true;
			if (_o1_ == null) return false;
			if (_o1_.GetType().Equals(typeof(global::gnet.RequestCarTeamList)))
			{
				global::gnet.RequestCarTeamList _o_ = (global::gnet.RequestCarTeamList)_o1_;
				if (gettype != _o_.gettype) return false;
				if (!teamname.Equals(_o_.teamname)) return false;
				return true;
			}
			return false;
		}

		public override int GetHashCode() 
		{
			int _h_ = 0;
			_h_ += gettype;
			_h_ += teamname.GetHashCode();
			return _h_;
		}

		public override string ToString() 
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(gettype).Append(",");
			// The team name shows only as its length: gettype 1 with "abc" prints "(1,T3,)".
			_sb_.Append("T").Append(teamname.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
