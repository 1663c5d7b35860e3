/*
 * Tracks four sets of int ids together with three nested objects, Daily, RandomTask and Weekly.
 * Serialization writes each set as a count followed by its elements, in the order task_untag,
 * task_tag, task_tagfail, task_finish, then the three nested objects. unmarshal reads the same
 * order, filling the existing sets and letting each nested object read itself in place. Clone goes
 * through the copying constructor, so the copy shares no set or nested object with the source.
 */
using GNET.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace gnet
{
    public class QuestsBean : ICloneable, Marshal
    {
        public HashSet<int> task_untag;
        public HashSet<int> task_tag;
        public HashSet<int> task_tagfail;
        public HashSet<int> task_finish;
        public Daily daily;
        public RandomTask random;
        public Weekly weekly;

        public QuestsBean() {
            task_untag = new HashSet<int>();
            task_tag = new HashSet<int>();
            task_tagfail = new HashSet<int>();
            task_finish = new HashSet<int>();
            daily = new Daily();
            random = new RandomTask();
            weekly = new Weekly();
        }

        /// <summary>
        /// Each set is copied into a new HashSet and each nested object is cloned. Mutating the
        /// copy leaves the source untouched. A null argument throws: ArgumentNullException from
        /// HashSet, or NullReferenceException from Clone.
        /// </summary>
        public QuestsBean(HashSet<int> _task_untag_, HashSet<int> _task_tag_, HashSet<int> _task_tagfail_, HashSet<int> _task_finish_, Daily _daily_, RandomTask _random_, Weekly _weekly_) {
            task_untag = new HashSet<int>(_task_untag_);
            task_tag = new HashSet<int>(_task_tag_);
            task_tagfail = new HashSet<int>(_task_tagfail_);
            task_finish = new HashSet<int>(_task_finish_);
            daily = (Daily)_daily_.Clone();
            random = (RandomTask)_random_.Clone();
            weekly = (Weekly)_weekly_.Clone();
        }

        public object Clone() {
            return new QuestsBean(task_untag, task_tag, task_tagfail, task_finish, daily, random, weekly);
        }

        /// <summary>
        /// Every set is prefixed by its Count, and elements follow in HashSet enumeration order,
        /// which is not sorted.
        /// </summary>
        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(task_untag.Count);
            foreach (int _v_ in task_untag) {
                _os_.marshal(_v_);
            }
            _os_.marshal(task_tag.Count);
            foreach (int _v_ in task_tag) {
                _os_.marshal(_v_);
            }
            _os_.marshal(task_tagfail.Count);
            foreach (int _v_ in task_tagfail) {
                _os_.marshal(_v_);
            }
            _os_.marshal(task_finish.Count);
            foreach (int _v_ in task_finish) {
                _os_.marshal(_v_);
            }
            // The nested objects follow the four sets, in the order daily, random, weekly.
            // unmarshal relies on this order.
            _os_.marshal(daily);
            _os_.marshal(random);
            _os_.marshal(weekly);
            return _os_;
        }

        /// <summary>
        /// Each loop reads a count and stops at once when it is zero or less. Ids are added to what
        /// each set already holds, and a repeated id is absorbed because HashSet.Add ignores
        /// duplicates.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            for (int _c_ = _os_.unmarshal_int(); _c_ > 0; --_c_) {
                int _v_ = _os_.unmarshal_int();
                task_untag.Add(_v_);
            }
            for (int _c_ = _os_.unmarshal_int(); _c_ > 0; --_c_) {
                int _v_ = _os_.unmarshal_int();
                task_tag.Add(_v_);
            }
            for (int _c_ = _os_.unmarshal_int(); _c_ > 0; --_c_) {
                int _v_ = _os_.unmarshal_int();
                task_tagfail.Add(_v_);
            }
            for (int _c_ = _os_.unmarshal_int(); _c_ > 0; --_c_) {
                int _v_ = _os_.unmarshal_int();
                task_finish.Add(_v_);
            }
            // The nested objects are filled in place, which relies on the constructors having
            // created them. A null field here throws NullReferenceException.
            daily.unmarshal(_os_);
            random.unmarshal(_os_);
            weekly.unmarshal(_os_);
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Only an exact QuestsBean can be equal. The sets are checked first, then the nested
            // objects through their own Equals.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(QuestsBean))) {
                QuestsBean _o2_ = (QuestsBean)_o1_;
                if (!Beans.Same(task_untag, _o2_.task_untag)) return false;
                if (!Beans.Same(task_tag, _o2_.task_tag)) return false;
                if (!Beans.Same(task_tagfail, _o2_.task_tagfail)) return false;
                if (!Beans.Same(task_finish, _o2_.task_finish)) return false;
                if (!daily.Equals(_o2_.daily)) return false;
                if (!random.Equals(_o2_.random)) return false;
                if (!weekly.Equals(_o2_.weekly)) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the four set hashes from Beans.Hash and the nested objects' hashes by wrapping
        /// addition.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += Beans.Hash(task_untag);
            _h_ += Beans.Hash(task_tag);
            _h_ += Beans.Hash(task_tagfail);
            _h_ += Beans.Hash(task_finish);
            _h_ += daily.GetHashCode();
            _h_ += random.GetHashCode();
            _h_ += weekly.GetHashCode();
            return _h_;
        }

        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            // HashSet does not override ToString, so each set contributes its type name rather
            // than its ids. The nested objects use their own ToString.
            _s_.Append(task_untag).Append(",");
            _s_.Append(task_tag).Append(",");
            _s_.Append(task_tagfail).Append(",");
            _s_.Append(task_finish).Append(",");
            _s_.Append(daily).Append(",");
            _s_.Append(random).Append(",");
            _s_.Append(weekly).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
