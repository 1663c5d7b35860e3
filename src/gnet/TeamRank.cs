/*
 * Carries eight fields (uid, name, score, float time, teamname, teamimage, teammember, teammax)
 * and serializes them to an OctetsStream in that order, with the strings as UTF-8. unmarshal reads
 * them back in the same order and overwrites every field. The first five fields and their wire
 * order are the same as Rank's. Clone, Equals, GetHashCode and ToString each cover all eight
 * fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet {
	public class TeamRank : ICloneable, Marshal {
		public int uid; // 索引
		public string name; // 玩家名字
		public int score; // 得分
		public float time; // 游戏作答时间
		public string teamname; // 队伍名
		public string teamimage; // 队伍图像
		public int teammember; // 队伍现有人数
		public int teammax; // 队伍总人数
		public TeamRank() {
			uid = (int)0;
			name = string.Empty;
			score = (int)0;
			time = (float)0.0;
			teamname = string.Empty;
			teamimage = string.Empty;
			teammember = (int)0;
			teammax = (int)0;
		}
		public TeamRank(int _uid_, string _name_, int _score_, float _time_, string _teamname_, string _teamimage_, int _teammember_, int _teammax_) {
			uid = _uid_;
			// string.Copy throws ArgumentNullException on null, so name, teamname and teamimage
			// must all be non-null.
			name = string.Copy(_name_);
			score = _score_;
			time = _time_;
			teamname = string.Copy(_teamname_);
			teamimage = string.Copy(_teamimage_);
			teammember = _teammember_;
			teammax = _teammax_;
		}
		public object Clone() {
			return new TeamRank(uid, name, score, time, teamname, teamimage, teammember, teammax);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(uid);
			_os_.marshal(name, "UTF-8");
			_os_.marshal(score);
			// time is written as a float and read back with unmarshal_float; if the widths differ,
			// every field after it is misread.
			_os_.marshal(time);
			_os_.marshal(teamname, "UTF-8");
			// The three strings cannot be told apart on the wire, so their order here and in
			// unmarshal must match exactly.
			_os_.marshal(teamimage, "UTF-8");
			_os_.marshal(teammember);
			_os_.marshal(teammax);
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			uid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("UTF-8");
			score = _os_.unmarshal_int();
			time = _os_.unmarshal_float();
			teamname = _os_.unmarshal_String("UTF-8");
			teamimage = _os_.unmarshal_String("UTF-8");
			teammember = _os_.unmarshal_int();
			teammax = _os_.unmarshal_int();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(TeamRank))) {
				TeamRank _o_ = (TeamRank)_o1_;
				if (uid != _o_.uid) return false;
				if (!name.Equals(_o_.name)) return false;
				if (score != _o_.score) return false;
				// The floats are compared exactly, with no tolerance.
				if (time != _o_.time) return false;
				if (!teamname.Equals(_o_.teamname)) return false;
				if (!teamimage.Equals(_o_.teamimage)) return false;
				if (teammember != _o_.teammember) return false;
				if (teammax != _o_.teammax) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += uid;
			_h_ += name.GetHashCode();
			_h_ += score;
			// Reinterprets the float's four bytes as an int; for example, time 2.0f has bits
			// 0x40000000 and adds 1073741824.
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(time), 0);
			_h_ += teamname.GetHashCode();
			_h_ += teamimage.GetHashCode();
			_h_ += teammember;
			_h_ += teammax;
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(uid).Append(",");
			// For example, name "Ann", an empty teamname and teamimage "a.png" print as T3, T0 and
			// T5.
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(time).Append(",");
			_sb_.Append("T").Append(teamname.Length).Append(",");
			_sb_.Append("T").Append(teamimage.Length).Append(",");
			_sb_.Append(teammember).Append(",");
			_sb_.Append(teammax).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
