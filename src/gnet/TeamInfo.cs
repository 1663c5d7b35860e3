/*
 * Carries a team record made of an int teamid, two strings and three ints, and serializes it to an
 * OctetsStream in declared order with the strings as UTF-8. unmarshal reads the fields back in the
 * same order and overwrites every one. Clone passes the fields through the full constructor, and
 * Equals, GetHashCode and ToString cover all six fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet {
	public class TeamInfo : ICloneable, Marshal {
		public int teamid; // 队伍ID
		public string teamname; // 队伍名称
		public string teamimage; // 队伍头像
		public int teamlevel; // 队伍等级
		public int teammember; // 队伍人数
		public int teammax; // 队伍总人数
		public TeamInfo() {
			teamid = (int)0;
			teamname = string.Empty;
			teamimage = string.Empty;
			teamlevel = (int)0;
			teammember = (int)0;
			teammax = (int)0;
		}
		public TeamInfo(int _teamid_, string _teamname_, string _teamimage_, int _teamlevel_, int _teammember_, int _teammax_) {
			teamid = _teamid_;
			// string.Copy throws ArgumentNullException on null, so both teamname and teamimage
			// must be non-null; Equals, GetHashCode and ToString dereference them too.
			teamname = string.Copy(_teamname_);
			teamimage = string.Copy(_teamimage_);
			teamlevel = _teamlevel_;
			teammember = _teammember_;
			teammax = _teammax_;
		}
		public object Clone() {
			return new TeamInfo(teamid, teamname, teamimage, teamlevel, teammember, teammax);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(teamid);
			// The two strings sit next to each other on the wire, so unmarshal must read teamname
			// before teamimage or the two values swap.
			_os_.marshal(teamname, "UTF-8");
			_os_.marshal(teamimage, "UTF-8");
			_os_.marshal(teamlevel);
			_os_.marshal(teammember);
			_os_.marshal(teammax);
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			teamid = _os_.unmarshal_int();
			teamname = _os_.unmarshal_String("UTF-8");
			teamimage = _os_.unmarshal_String("UTF-8");
			teamlevel = _os_.unmarshal_int();
			teammember = _os_.unmarshal_int();
			teammax = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(TeamInfo))) {
				TeamInfo _o_ = (TeamInfo)_o1_;
				if (teamid != _o_.teamid) return false;
				// string.Equals is ordinal and case-sensitive, so "Team" and "team" count as
				// different.
				if (!teamname.Equals(_o_.teamname)) return false;
				if (!teamimage.Equals(_o_.teamimage)) return false;
				if (teamlevel != _o_.teamlevel) return false;
				if (teammember != _o_.teammember) return false;
				if (teammax != _o_.teammax) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			// The hash is a plain sum; for example, teammember 2 with teammax 5 and teammember 5
			// with teammax 2 add the same amount, and Equals separates them.
			_h_ += teamid;
			_h_ += teamname.GetHashCode();
			_h_ += teamimage.GetHashCode();
			_h_ += teamlevel;
			_h_ += teammember;
			_h_ += teammax;
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(teamid).Append(",");
			// Strings print only as "T" plus their length; for example, a 10-character teamimage
			// prints T10.
			_sb_.Append("T").Append(teamname.Length).Append(",");
			_sb_.Append("T").Append(teamimage.Length).Append(",");
			_sb_.Append(teamlevel).Append(",");
			_sb_.Append(teammember).Append(",");
			_sb_.Append(teammax).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
