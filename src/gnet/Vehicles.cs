/*
 * Aggregates an int-keyed map of Vehicle objects, a map of Acc values, three scalars and a map
 * from int to short, and serializes them to an OctetsStream in declared order, with each map
 * written as an int count followed by key and value. unmarshal reads the same layout and builds
 * each Vehicle and Acc through its own unmarshal, so the nested reads advance the shared stream.
 * Clone copies the three maps into new dictionaries, but the Vehicle objects in cars are the same
 * instances in both copies.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet {
	public class Vehicles : ICloneable, Marshal {
		public Dictionary<int, Vehicle> cars; // 车
		public Dictionary<int, Acc> accs; // 配件池
		public int defaultcar; // 默认车
		public int maxid; // 最大ID
		public short carslot; // 车槽
		public Dictionary<int, short> accslot; // 配件槽
		public Vehicles() {
			cars = new Dictionary<int, Vehicle>();
			accs = new Dictionary<int, Acc>();
			defaultcar = (int)0;
			maxid = (int)0;
			carslot = (short)0;
			accslot = new Dictionary<int, short>();
		}
		public Vehicles(Dictionary<int, Vehicle> _cars_, Dictionary<int, Acc> _accs_, int _defaultcar_, int _maxid_, short _carslot_, Dictionary<int, short> _accslot_) {
			// The new dictionaries hold the same Vehicle references, so a change to a car through
			// one copy shows in the other; only adding or removing keys stays separate.
			cars = new Dictionary<int, Vehicle>(_cars_);
			accs = new Dictionary<int, Acc>(_accs_);
			defaultcar = _defaultcar_;
			maxid = _maxid_;
			carslot = _carslot_;
			accslot = new Dictionary<int, short>(_accslot_);
		}
		public object Clone() {
			return new Vehicles(cars, accs, defaultcar, maxid, carslot, accslot);
		}
		public OctetsStream marshal(OctetsStream _os_) {
			_os_.marshal(cars.Count);
			foreach (KeyValuePair<int, Vehicle> _e1_ in cars) {
				_os_.marshal(_e1_.Key);
				// Each Vehicle follows its key, and Vehicle.unmarshal reads its scalars and both
				// of its collections; it has to end exactly where this entry ends so that the next
				// key lines up.
				_os_.marshal(_e1_.Value);
			}
			_os_.marshal(accs.Count);
			foreach (KeyValuePair<int, Acc> _e1_ in accs) {
				_os_.marshal(_e1_.Key);
				_os_.marshal(_e1_.Value);
			}
			// The three scalars sit between the accs map and the accslot map, and unmarshal reads
			// them at that same point.
			_os_.marshal(defaultcar);
			_os_.marshal(maxid);
			_os_.marshal(carslot);
			_os_.marshal(accslot.Count);
			foreach (KeyValuePair<int, short> _e1_ in accslot) {
				_os_.marshal(_e1_.Key);
				_os_.marshal(_e1_.Value);
			}
			return _os_;
		}
		public OctetsStream unmarshal(OctetsStream _os_)  {
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				// A nested Vehicle starts with empty collections from its default constructor, and
				// its unmarshal then appends to them.
				Vehicle _v2_ = new Vehicle();
				_v2_.unmarshal(_os_);
				cars.Add(_v1_, _v2_);
			}
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				Acc _v2_ = new Acc();
				_v2_.unmarshal(_os_);
				accs.Add(_v1_, _v2_);
			}
			defaultcar = _os_.unmarshal_int();
			maxid = _os_.unmarshal_int();
			carslot = _os_.unmarshal_short();
			// A count of zero or less reads nothing. Every map is appended to, so a reused
			// instance keeps its old entries, and a repeated key throws from Dictionary.Add.
			for (int _j1_ = _os_.unmarshal_int(); _j1_ > 0; _j1_--) {
				int _v1_;
				_v1_ = _os_.unmarshal_int();
				short _v2_;
				_v2_ = _os_.unmarshal_short();
				accslot.Add(_v1_, _v2_);
			}
			return _os_;
		}
		public override bool Equals(object _o1_) {
			if (_o1_ == this) return true;
			if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(Vehicles))) {
				Vehicles _o_ = (Vehicles)_o1_;
				if (!Beans.Same(cars, _o_.cars)) return false;
				if (!Beans.Same(accs, _o_.accs)) return false;
				if (defaultcar != _o_.defaultcar) return false;
				if (maxid != _o_.maxid) return false;
				if (carslot != _o_.carslot) return false;
				if (!Beans.Same(accslot, _o_.accslot)) return false;
				return true;
			}
			return false;
		}
		public override int GetHashCode() {
			int _h_ = 0;
			_h_ += Beans.Hash(cars);
			_h_ += Beans.Hash(accs);
			_h_ += defaultcar;
			_h_ += maxid;
			// carslot widens from short to int before it is added.
			_h_ += carslot;
			_h_ += Beans.Hash(accslot);
			return _h_;
		}
		public override string ToString() {
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			// The three dictionaries print only their type names.
			_sb_.Append(cars).Append(",");
			_sb_.Append(accs).Append(",");
			_sb_.Append(defaultcar).Append(",");
			_sb_.Append(maxid).Append(",");
			_sb_.Append(carslot).Append(",");
			_sb_.Append(accslot).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}
