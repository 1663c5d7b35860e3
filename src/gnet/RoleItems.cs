/*
 * Holds an int id and two int-to-int maps, and serializes them to an OctetsStream. The id is
 * written first, then each map as an int count followed by key/value int pairs, chips before
 * designs. unmarshal reads that layout back into the existing maps, and Clone copies the entries
 * into new dictionaries. Equals and GetHashCode hand the map comparison and hashing to Beans.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet {
	public class RoleItems : ICloneable, Marshal {
		public int id; // 主键/角色ID
		public Dictionary<int, int> chips; // 芯片/芯片ID/数量
		public Dictionary<int, int> designs; // 车外观/ID/数量
		public RoleItems() {
			id = (int)0;
			chips = new Dictionary<int, int>();
			designs = new Dictionary<int, int>();
		}
		public RoleItems(int _id_, Dictionary<int, int> _chips_, Dictionary<int, int> _designs_) {
			id = _id_;
			// The entries are copied into new dictionaries, so later adds or removes on the
			// caller's maps do not reach this object.
			chips = new Dictionary<int, int>(_chips_);
			designs = new Dictionary<int, int>(_designs_);
		}
		public object Clone() {
			return new RoleItems(id, chips, designs);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(id);
			_os_.marshal(chips.Count);
			foreach (KeyValuePair<int, int> _e1_ in chips) {
				_os_.marshal(_e1_.Key);
				_os_.marshal(_e1_.Value);
			}
			_os_.marshal(designs.Count);
			foreach (KeyValuePair<int, int> _e1_ in designs) {
				_os_.marshal(_e1_.Key);
				_os_.marshal(_e1_.Value);
			}
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			id = _os_.unmarshal_int();
			// A count of zero or less reads no pairs. Entries are added to whatever the maps
			// already hold, so unmarshal into an object with empty maps, such as one from the
			// default constructor; a key that is already present makes Dictionary.Add throw
			// ArgumentException.
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				int _v2_;
				_v2_ = _os_.unmarshal_int();
				chips.Add(_v1_, _v2_);
			}
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				int _v2_;
				_v2_ = _os_.unmarshal_int();
				designs.Add(_v1_, _v2_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RoleItems))) {
				RoleItems _o_ = (RoleItems)_o1_;
				if (id != _o_.id) return false;
				if (!Beans.Same(chips, _o_.chips)) return false;
				if (!Beans.Same(designs, _o_.designs)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += id;
			_h_ += Beans.Hash(chips);
			_h_ += Beans.Hash(designs);
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(id).Append(",");
			// Appending a Dictionary uses its ToString, which gives the type name rather than the
			// entries.
			_sb_.Append(chips).Append(",");
			_sb_.Append(designs).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
