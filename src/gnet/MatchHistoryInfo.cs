/*
 * Pairs a uid and an int resource with two strings, nickname and teamname, in a serializable value
 * object. The order uid, nickname, teamname, resource is shared by marshal, unmarshal, Equals,
 * GetHashCode and ToString. The wire layout depends only on the first two of these.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class MatchHistoryInfo : ICloneable, Marshal
    {
        public int uid;
        public string nickname;
        public string teamname;
        public int resource;

        public MatchHistoryInfo() {
            uid = 0;
            nickname = String.Empty;
            teamname = String.Empty;
            resource = 0;
        }

        /// <summary>
        /// Both strings pass through String.Copy, which throws on null. The int arguments are
        /// stored as given.
        /// </summary>
        public MatchHistoryInfo(int _uid_, string _nickname_, string _teamname_, int _resource_) {
            uid = _uid_;
            nickname = String.Copy(_nickname_);
            teamname = String.Copy(_teamname_);
            resource = _resource_;
        }

        public object Clone() {
            return new MatchHistoryInfo(uid, nickname, teamname, resource);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(uid);
            _os_.marshal(nickname, "UTF-8");
            _os_.marshal(teamname, "UTF-8");
            _os_.marshal(resource);
            return _os_;
        }

        /// <summary>
        /// Reads an int, two UTF-8 strings, then an int, exactly as marshal wrote them.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            uid = _os_.unmarshal_int();
            nickname = _os_.unmarshal_String("UTF-8");
            teamname = _os_.unmarshal_String("UTF-8");
            resource = _os_.unmarshal_int();
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Only an exact MatchHistoryInfo can be equal. The string fields use ordinal
            // String.Equals.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(MatchHistoryInfo))) {
                MatchHistoryInfo _o2_ = (MatchHistoryInfo)_o1_;
                if (uid != _o2_.uid) return false;
                if (!nickname.Equals(_o2_.nickname)) return false;
                if (!teamname.Equals(_o2_.teamname)) return false;
                if (resource != _o2_.resource) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A wrapping sum of the two ints and the two string hashes. For example, uid=1, resource=2
        /// and uid=2, resource=1 give the same hash when the strings match.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += uid;
            _h_ += nickname.GetHashCode();
            _h_ += teamname.GetHashCode();
            _h_ += resource;
            return _h_;
        }

        /// <summary>
        /// nickname and teamname are shown as T plus their length, not as text.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(uid).Append(",");
            _s_.Append("T").Append(nickname.Length).Append(",");
            _s_.Append("T").Append(teamname.Length).Append(",");
            _s_.Append(resource).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
