/*
 * Carries an int id and exp, short level and stat, a list of int skills and a map from int to Acc,
 * and serializes them to an OctetsStream. The four scalars are written first, then the list as an
 * int count plus ints, then the map as a count plus int key and Acc pairs. unmarshal reads the
 * same layout, fills each Acc through its own unmarshal on the shared stream, and appends to the
 * existing collections. Clone copies both collections' entries into new containers.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet {
	public class Vehicle : ICloneable, Marshal {
		public int id; // 索引
		public int exp; // 经验
		public short level; // 等级
		public short stat; // 状态
		public List<int> skills; // 已领悟技能
		public Dictionary<int, Acc> accs; // 配件池
		public Vehicle() {
			id = (int)0;
			exp = (int)0;
			level = (short)0;
			stat = (short)0;
			skills = new List<int>();
			accs = new Dictionary<int, Acc>();
		}
		public Vehicle(int _id_, int _exp_, short _level_, short _stat_, List<int> _skills_, Dictionary<int, Acc> _accs_) {
			id = _id_;
			exp = _exp_;
			level = _level_;
			stat = _stat_;
			// New containers hold the caller's elements, so adding or removing entries on either
			// side does not affect the other.
			skills = new List<int>(_skills_);
			accs = new Dictionary<int, Acc>(_accs_);
		}
		public object Clone() {
			return new Vehicle(id, exp, level, stat, skills, accs);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(exp);
			// level and stat are shorts and are read back with unmarshal_short at the same
			// position.
			_os_.marshal(level);
			_os_.marshal(stat);
			_os_.marshal(skills.Count);
			foreach (int _v_ in skills) {
				_os_.marshal(_v_);
			}
			_os_.marshal(accs.Count);
			foreach (KeyValuePair<int, Acc> _e1_ in accs) {
				_os_.marshal(_e1_.Key);
				// The Acc value follows its key directly, and unmarshal reads the entry in the
				// same key-then-value order.
				_os_.marshal(_e1_.Value);
			}
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			id = _os_.unmarshal_int();
			exp = _os_.unmarshal_int();
			level = _os_.unmarshal_short();
			stat = _os_.unmarshal_short();
			// A count of zero or less reads nothing. Items are appended to the current list and
			// map, so start from empty collections; a repeated accs key makes Dictionary.Add
			// throw.
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				skills.Add(_v1_);
			}
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				// A fresh Acc is made for each entry, and its unmarshal has to consume exactly its
				// own bytes so that the next key is read from the right position.
				Acc _v2_ = new Acc();
				_v2_.unmarshal(_os_);
				accs.Add(_v1_, _v2_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(Vehicle))) {
				Vehicle _o_ = (Vehicle)_o1_;
				if (id != _o_.id) return false;
				if (exp != _o_.exp) return false;
				if (level != _o_.level) return false;
				if (stat != _o_.stat) return false;
				if (!Beans.Same(skills, _o_.skills)) return false;
				if (!Beans.Same(accs, _o_.accs)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += id;
			_h_ += exp;
			// level and stat widen from short to int before they are added.
			_h_ += level;
			_h_ += stat;
			_h_ += Beans.Hash(skills);
			_h_ += Beans.Hash(accs);
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			_sb_.Append(exp).Append(",");
			_sb_.Append(level).Append(",");
			_sb_.Append(stat).Append(",");
			// The List and the Dictionary print their type names, not their elements.
			_sb_.Append(skills).Append(",");
			_sb_.Append(accs).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
