/*
 * Carries five fields (uid, name, score, float time, teamname) and converts them to and from an
 * OctetsStream, with the strings encoded as UTF-8. marshal writes the fields in declared order and
 * unmarshal reads them back in that same order, so the two methods must always change together.
 * Clone, Equals, GetHashCode and ToString each cover all five fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet {
	public class Rank : ICloneable, Marshal {
		public int uid; // 索引
		public string name; // 玩家名字
		public int score; // 得分
		public float time; // 游戏作答时间
		public string teamname; // 队伍名
		public Rank() {
			uid = (int)0;
			name = string.Empty;
			score = (int)0;
			time = (float)0.0;
			teamname = string.Empty;
		}
		public Rank(int _uid_, string _name_, int _score_, float _time_, string _teamname_) {
			uid = _uid_;
			// string.Copy throws ArgumentNullException on null, so both name and teamname must be
			// non-null here; Equals, GetHashCode and ToString also dereference them.
			name = string.Copy(_name_);
			score = _score_;
			time = _time_;
			teamname = string.Copy(_teamname_);
		}
		public object Clone() {
			return new Rank(uid, name, score, time, teamname);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(uid);
			_os_.marshal(name, "UTF-8");
			_os_.marshal(score);
			_os_.marshal(time);
			_os_.marshal(teamname, "UTF-8");
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			// Every field is overwritten, so an existing instance can be reused for another read.
			uid = _os_.unmarshal_int();
			name = _os_.unmarshal_String("UTF-8");
			score = _os_.unmarshal_int();
			time = _os_.unmarshal_float();
			teamname = _os_.unmarshal_String("UTF-8");
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			// The type match is exact, so an instance of a subclass never equals a Rank, even with
			// identical fields.
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(Rank))) {
				Rank _o_ = (Rank)_o1_;
				if (uid != _o_.uid) return false;
				if (!name.Equals(_o_.name)) return false;
				if (score != _o_.score) return false;
				if (time != _o_.time) return false;
				if (!teamname.Equals(_o_.teamname)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += uid;
			_h_ += name.GetHashCode();
			_h_ += score;
			// Reinterprets the float's four IEEE 754 bytes as an int; for example, time 1.0f has
			// bits 0x3F800000 and adds 1065353216.
			_h_ += BitConverter.ToInt32(BitConverter.GetBytes(time), 0);
			_h_ += teamname.GetHashCode();
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(uid).Append(",");
			// Strings print only as "T" plus their length, and a comma follows every field; for
			// example, uid 7, name "abc", score 90, time 1 and an empty teamname print
			// "(7,T3,90,1,T0,)".
			_sb_.Append("T").Append(name.Length).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(time).Append(",");
			_sb_.Append("T").Append(teamname.Length).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
