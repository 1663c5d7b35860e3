/*
 * Holds an award_type, an id, a nested Acc and a num as a serializable value object. marshal
 * writes award_type, id, acc and num in that order. unmarshal reads the two ints, has acc read
 * itself in place, then reads num. Clone builds a new instance through the constructor, which
 * clones acc, so no Acc instance is shared between copies.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class TelsavanHuaiDeLWYAward : ICloneable, Marshal
    {
        public int award_type;
        public int id;
        /// <summary>
        /// Each instance owns its own Acc. The copying constructor clones it, and unmarshal
        /// overwrites it in place instead of replacing it.
        /// </summary>
        public Acc acc;
        public int num;

        public TelsavanHuaiDeLWYAward() {
            award_type = 0;
            id = 0;
            acc = new Acc();
            num = 0;
        }

        /// <summary>
        /// _acc_ is cloned, so a null argument throws NullReferenceException, and later changes to
        /// the caller's Acc do not reach this instance.
        /// </summary>
        public TelsavanHuaiDeLWYAward(int _award_type_, int _id_, Acc _acc_, int _num_) {
            award_type = _award_type_;
            id = _id_;
            acc = (Acc)_acc_.Clone();
            num = _num_;
        }

        public object Clone() {
            return new TelsavanHuaiDeLWYAward(award_type, id, acc, num);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(award_type);
            _os_.marshal(id);
            _os_.marshal(acc);
            _os_.marshal(num);
            return _os_;
        }

        /// <summary>
        /// acc is read between id and num. It must consume exactly what marshal wrote for it, or
        /// num is read from the wrong bytes.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            award_type = _os_.unmarshal_int();
            id = _os_.unmarshal_int();
            acc.unmarshal(_os_);
            num = _os_.unmarshal_int();
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            // Folds the null check and the exact-type check into a single condition. A null
            // argument or any other type returns false.
            if (_o1_ != null && Object.ReferenceEquals(_o1_.GetType(), typeof(TelsavanHuaiDeLWYAward))) {
                TelsavanHuaiDeLWYAward _o2_ = (TelsavanHuaiDeLWYAward)_o1_;
                if (award_type != _o2_.award_type) return false;
                if (id != _o2_.id) return false;
                if (!acc.Equals(_o2_.acc)) return false;
                if (num != _o2_.num) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += award_type;
            _h_ += id;
            // acc contributes its own GetHashCode to a wrapping sum with the three ints.
            _h_ += acc.GetHashCode();
            _h_ += num;
            return _h_;
        }

        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(award_type).Append(",");
            _s_.Append(id).Append(",");
            _s_.Append(acc).Append(",");
            _s_.Append(num).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
