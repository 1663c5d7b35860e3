/*
 * Holds an int day and a map from int to float. It is serialized as day, then an int count, then
 * pairs of an int key and a float value. unmarshal reads the same layout and adds the pairs to the
 * existing map. Clone copies the entries into a new map, and Equals and GetHashCode compare and
 * hash the map through Beans.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet {
	public class Weekly : ICloneable, Marshal {
		public int day; // 索引
		public Dictionary<int, float> records; // 作答记录
		public Weekly() {
			day = (int)0;
			records = new Dictionary<int, float>();
		}
		public Weekly(int _day_, Dictionary<int, float> _records_) {
			day = _day_;
			records = new Dictionary<int, float>(_records_);
		}
		public object Clone() {
			return new Weekly(day, records);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(day);
			_os_.marshal(records.Count);
			foreach (KeyValuePair<int, float> _e1_ in records) {
				_os_.marshal(_e1_.Key);
				// Each value is written as a float and read back with unmarshal_float.
				_os_.marshal(_e1_.Value);
			}
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			day = _os_.unmarshal_int();
			// A count of zero or less adds nothing; a key already in records makes Dictionary.Add
			// throw, so read into a fresh instance.
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				float _v2_;
				_v2_ = _os_.unmarshal_float();
				records.Add(_v1_, _v2_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(Weekly))) {
				Weekly _o_ = (Weekly)_o1_;
				if (day != _o_.day) return false;
				if (!Beans.Same(records, _o_.records)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += day;
			_h_ += Beans.Hash(records);
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(day).Append(",");
			// The map prints as its type name, not its entries.
			_sb_.Append(records).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
