/*
 * Wraps a dictionary from int keys to int values and serializes it as a count followed by
 * key/value pairs. Clone and the copying constructor give each instance its own dictionary.
 * unmarshal adds entries into the existing dictionary rather than replacing it.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet
{
    public class GiftBean : ICloneable, Marshal
    {
        public Dictionary<int, int> gifts;

        public GiftBean() {
            gifts = new Dictionary<int, int>();
        }

        public GiftBean(Dictionary<int, int> _gifts_) {
            // The Dictionary copy constructor throws ArgumentNullException on null. The copy is
            // fully independent because keys and values are ints.
            gifts = new Dictionary<int, int>(_gifts_);
        }

        public object Clone() {
            return new GiftBean(gifts);
        }

        /// <summary>
        /// Writes the entry count, then each key and its value. Pairs come in the dictionary's
        /// enumeration order, which is not sorted by key.
        /// </summary>
        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(gifts.Count);
            foreach (KeyValuePair<int, int> _d_ in gifts) {
                _os_.marshal(_d_.Key);
                _os_.marshal(_d_.Value);
            }
            return _os_;
        }

        /// <summary>
        /// A count of zero or less reads nothing further. Entries are added onto whatever gifts
        /// already holds, and a key already present makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            for (int _c_ = _os_.unmarshal_int(); _c_ > 0; --_c_) {
                int _k_ = _os_.unmarshal_int();
                int _v_ = _os_.unmarshal_int();
                gifts.Add(_k_, _v_);
            }
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(GiftBean))) {
                GiftBean _o2_ = (GiftBean)_o1_;
                if (!Beans.Same(gifts, _o2_.gifts)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += Beans.Hash(gifts);
            return _h_;
        }

        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            // Appends the dictionary's own ToString, which is its type name, not its entries.
            _s_.Append(gifts).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
