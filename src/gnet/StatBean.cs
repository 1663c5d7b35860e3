/*
 * Wraps a map from short keys to strings and serializes it as an int count followed by pairs of a
 * short key and a UTF-8 string. unmarshal reads that layout and adds the pairs to the existing
 * map. Clone copies the entries into a new dictionary, and Equals and GetHashCode hand the
 * comparison and hashing to Beans.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet {
	public class StatBean : ICloneable, Marshal {
		public Dictionary<short, string> stats; // 统计
		public StatBean() {
			stats = new Dictionary<short, string>();
		}
		public StatBean(Dictionary<short, string> _stats_) {
			stats = new Dictionary<short, string>(_stats_);
		}
		public object Clone() {
			return new StatBean(stats);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(stats.Count);
			foreach (KeyValuePair<short, string> _e1_ in stats) {
				// The key is a short, so it has to be read back with unmarshal_short, as unmarshal
				// does.
				_os_.marshal(_e1_.Key);
				_os_.marshal(_e1_.Value, "UTF-8");
			}
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			// A count of zero or less adds nothing; a key already in stats makes Dictionary.Add
			// throw, so read into an empty instance.
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				short _v1_;
				_v1_ = _os_.unmarshal_short();
				string _v2_;
				_v2_ = _os_.unmarshal_String("UTF-8");
				stats.Add(_v1_, _v2_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(StatBean))) {
				StatBean _o_ = (StatBean)_o1_;
				if (!Beans.Same(stats, _o_.stats)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += Beans.Hash(stats);
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The dictionary prints only its type name, not its entries.
			_sb_.Append(stats).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
