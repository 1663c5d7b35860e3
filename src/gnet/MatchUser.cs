/*
 * Holds a uid, a nickname, a float matchtime and a teamname as a serializable value object.
 * marshal and unmarshal share the order int, string, float, string, and that order is the stream
 * format. Clone, Equals and GetHashCode cover all four fields.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class MatchUser : ICloneable, Marshal
    {
        public int uid;
        public string nickname;
        public float matchtime;
        public string teamname;

        public MatchUser() {
            uid = 0;
            nickname = String.Empty;
            matchtime = 0.0f;
            teamname = String.Empty;
        }

        /// <summary>
        /// String.Copy makes both strings mandatory, because a null argument throws
        /// ArgumentNullException.
        /// </summary>
        public MatchUser(int _uid_, string _nickname_, float _matchtime_, string _teamname_) {
            uid = _uid_;
            nickname = String.Copy(_nickname_);
            matchtime = _matchtime_;
            teamname = String.Copy(_teamname_);
        }

        public object Clone() {
            return new MatchUser(uid, nickname, matchtime, teamname);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(uid);
            _os_.marshal(nickname, "UTF-8");
            _os_.marshal(matchtime);
            _os_.marshal(teamname, "UTF-8");
            return _os_;
        }

        /// <summary>
        /// The float sits between the two strings, so it must be read with unmarshal_float at
        /// exactly this point.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            uid = _os_.unmarshal_int();
            nickname = _os_.unmarshal_String("UTF-8");
            matchtime = _os_.unmarshal_float();
            teamname = _os_.unmarshal_String("UTF-8");
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(MatchUser))) {
                MatchUser _o2_ = (MatchUser)_o1_;
                if (uid != _o2_.uid) return false;
                if (!nickname.Equals(_o2_.nickname)) return false;
                // The floats are compared exactly with !=, with no tolerance. Two times that
                // differ only in the last bit are unequal.
                if (matchtime != _o2_.matchtime) return false;
                if (!teamname.Equals(_o2_.teamname)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += uid;
            _h_ += nickname.GetHashCode();
            // Adds the raw 32-bit pattern of matchtime rather than a rounded value. For example,
            // 2.0f contributes 1073741824.
            _h_ += BitConverter.ToInt32(BitConverter.GetBytes(matchtime), 0);
            _h_ += teamname.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// matchtime is printed with its default float formatting. The strings appear only as T
        /// plus their length.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(uid).Append(",");
            _s_.Append("T").Append(nickname.Length).Append(",");
            _s_.Append(matchtime).Append(",");
            _s_.Append("T").Append(teamname.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
