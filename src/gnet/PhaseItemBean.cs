/*
 * Holds an id, a name, the ints wins and scores, and a teamname as a serializable value object.
 * marshal writes int, string, int, int, string, and unmarshal reads that same sequence. Clone,
 * Equals, GetHashCode and ToString all follow the same field order.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class PhaseItemBean : ICloneable, Marshal
    {
        public int id;
        public string name;
        public int wins;
        public int scores;
        public string teamname;

        public PhaseItemBean() {
            id = 0;
            name = String.Empty;
            wins = 0;
            scores = 0;
            teamname = String.Empty;
        }

        /// <summary>
        /// name and teamname are copied with String.Copy, which throws ArgumentNullException on
        /// null.
        /// </summary>
        public PhaseItemBean(int _id_, string _name_, int _wins_, int _scores_, string _teamname_) {
            id = _id_;
            name = String.Copy(_name_);
            wins = _wins_;
            scores = _scores_;
            teamname = String.Copy(_teamname_);
        }

        public object Clone() {
            return new PhaseItemBean(id, name, wins, scores, teamname);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(id);
            _os_.marshal(name, "UTF-8");
            _os_.marshal(wins);
            _os_.marshal(scores);
            _os_.marshal(teamname, "UTF-8");
            return _os_;
        }

        /// <summary>
        /// This sequence must stay in step with marshal. Reading a string where an int was written
        /// misaligns everything after it.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            id = _os_.unmarshal_int();
            name = _os_.unmarshal_String("UTF-8");
            wins = _os_.unmarshal_int();
            scores = _os_.unmarshal_int();
            teamname = _os_.unmarshal_String("UTF-8");
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Exact type match first, then field-by-field checks that stop at the first
            // difference.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(PhaseItemBean))) {
                PhaseItemBean _o2_ = (PhaseItemBean)_o1_;
                if (id != _o2_.id) return false;
                if (!name.Equals(_o2_.name)) return false;
                if (wins != _o2_.wins) return false;
                if (scores != _o2_.scores) return false;
                if (!teamname.Equals(_o2_.teamname)) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A wrapping sum, so equal totals collide. wins=3, scores=7 hashes like wins=7, scores=3
        /// when the other fields match.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += id;
            _h_ += name.GetHashCode();
            _h_ += wins;
            _h_ += scores;
            _h_ += teamname.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// The two strings are reported only by length, such as T5 for a five-character name.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(id).Append(",");
            _s_.Append("T").Append(name.Length).Append(",");
            _s_.Append(wins).Append(",");
            _s_.Append(scores).Append(",");
            _s_.Append("T").Append(teamname.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
