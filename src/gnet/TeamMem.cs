/*
 * Carries one member record (an int uid, a UTF-8 nickname, three ints and a long logintime) and
 * serializes it to an OctetsStream in declared order. unmarshal reads the fields back in the same
 * order. Clone, Equals, GetHashCode and ToString each go through all six fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet {
	public class TeamMem : ICloneable, Marshal {
		public int uid; // 玩家ID
		public string nickname; // 玩家昵称
		public int office; // Office等级
		public int tp; // 车队战绩
		public int vip; // VIP等级
		public long logintime; // 登录时间
		public TeamMem() {
			uid = (int)0;
			nickname = string.Empty;
			office = (int)0;
			tp = (int)0;
			vip = (int)0;
			logintime = (long)0;
		}
		public TeamMem(int _uid_, string _nickname_, int _office_, int _tp_, int _vip_, long _logintime_) {
			uid = _uid_;
			// string.Copy throws ArgumentNullException on null, so nickname must be non-null.
			nickname = string.Copy(_nickname_);
			office = _office_;
			tp = _tp_;
			vip = _vip_;
			logintime = _logintime_;
		}
		public object Clone() {
			return new TeamMem(uid, nickname, office, tp, vip, logintime);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(uid);
			_os_.marshal(nickname, "UTF-8");
			_os_.marshal(office);
			_os_.marshal(tp);
			_os_.marshal(vip);
			// logintime is written last as a long and read back with unmarshal_long, so changing
			// its type means changing both sides.
			_os_.marshal(logintime);
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			uid = _os_.unmarshal_int();
			nickname = _os_.unmarshal_String("UTF-8");
			office = _os_.unmarshal_int();
			tp = _os_.unmarshal_int();
			vip = _os_.unmarshal_int();
			logintime = _os_.unmarshal_long();
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(TeamMem))) {
				TeamMem _o_ = (TeamMem)_o1_;
				if (uid != _o_.uid) return false;
				// An ordinal, case-sensitive comparison of nickname.
				if (!nickname.Equals(_o_.nickname)) return false;
				if (office != _o_.office) return false;
				if (tp != _o_.tp) return false;
				if (vip != _o_.vip) return false;
				if (logintime != _o_.logintime) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += uid;
			_h_ += nickname.GetHashCode();
			_h_ += office;
			_h_ += tp;
			_h_ += vip;
			// The cast keeps only the low 32 bits of the long; for example, logintime 4294967297
			// (2^32 + 1) contributes 1, so times exactly 2^32 apart hash the same.
			_h_ += (int)logintime;
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(uid).Append(",");
			// Only the nickname's length prints, as "T" plus the count, while logintime prints as
			// its full number.
			_sb_.Append("T").Append(nickname.Length).Append(",");
			_sb_.Append(office).Append(",");
			_sb_.Append(tp).Append(",");
			_sb_.Append(vip).Append(",");
			_sb_.Append(logintime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
