/*
 * Bundles ten fields into a value object serialized to and from an OctetsStream: the strings
 * thirdpartyid and nickname plus eight ints. marshal and unmarshal share one field order (a
 * string, three ints, a string, then five ints), and that order is the whole wire contract. Clone
 * rebuilds the object through the full constructor. Equals and GetHashCode cover every field and
 * call methods on both strings, so the strings must stay non-null.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class FriendInfo : ICloneable, Marshal
    {
        public string thirdpartyid;
        public int frienduid;
        public int friendtype;
        public int score;
        public string nickname;
        public int friendpoint;
        public int lastsendday;
        public int receivetime;
        public int givetime;
        public int vip;

        public FriendInfo() {
            thirdpartyid = String.Empty;
            frienduid = 0;
            friendtype = 0;
            score = 0;
            nickname = String.Empty;
            friendpoint = 0;
            lastsendday = 0;
            receivetime = 0;
            givetime = 0;
            vip = 0;
        }

        /// <summary>
        /// Both strings go through String.Copy, which throws ArgumentNullException on null. The
        /// eight int arguments are stored unchanged.
        /// </summary>
        public FriendInfo(string _thirdpartyid_, int _frienduid_, int _friendtype_, int _score_, string _nickname_, int _friendpoint_, int _lastsendday_, int _receivetime_, int _givetime_, int _vip_) {
            thirdpartyid = String.Copy(_thirdpartyid_);
            frienduid = _frienduid_;
            friendtype = _friendtype_;
            score = _score_;
            nickname = String.Copy(_nickname_);
            friendpoint = _friendpoint_;
            lastsendday = _lastsendday_;
            receivetime = _receivetime_;
            givetime = _givetime_;
            vip = _vip_;
        }

        public object Clone() {
            return new FriendInfo(thirdpartyid, frienduid, friendtype, score, nickname, friendpoint, lastsendday, receivetime, givetime, vip);
        }

        /// <summary>
        /// Writes thirdpartyid, three ints, nickname, and then the remaining five ints. Strings are
        /// passed with the UTF-8 charset name.
        /// </summary>
        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(thirdpartyid, "UTF-8");
            _os_.marshal(frienduid);
            _os_.marshal(friendtype);
            _os_.marshal(score);
            _os_.marshal(nickname, "UTF-8");
            _os_.marshal(friendpoint);
            _os_.marshal(lastsendday);
            _os_.marshal(receivetime);
            _os_.marshal(givetime);
            _os_.marshal(vip);
            return _os_;
        }

        /// <summary>
        /// Mirrors marshal field for field. Inserting a new field anywhere other than the same
        /// position in both methods misreads every field after it.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            thirdpartyid = _os_.unmarshal_String("UTF-8");
            frienduid = _os_.unmarshal_int();
            friendtype = _os_.unmarshal_int();
            score = _os_.unmarshal_int();
            nickname = _os_.unmarshal_String("UTF-8");
            friendpoint = _os_.unmarshal_int();
            lastsendday = _os_.unmarshal_int();
            receivetime = _os_.unmarshal_int();
            givetime = _os_.unmarshal_int();
            vip = _os_.unmarshal_int();
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // The comparison is by exact type, so a derived type never matches. String fields use
            // String.Equals, an ordinal, case-sensitive comparison.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(FriendInfo))) {
                FriendInfo _o2_ = (FriendInfo)_o1_;
                if (!thirdpartyid.Equals(_o2_.thirdpartyid)) return false;
                if (frienduid != _o2_.frienduid) return false;
                if (friendtype != _o2_.friendtype) return false;
                if (score != _o2_.score) return false;
                if (!nickname.Equals(_o2_.nickname)) return false;
                if (friendpoint != _o2_.friendpoint) return false;
                if (lastsendday != _o2_.lastsendday) return false;
                if (receivetime != _o2_.receivetime) return false;
                if (givetime != _o2_.givetime) return false;
                if (vip != _o2_.vip) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the eight ints directly and the two string hashes, wrapping on overflow in the
        /// default unchecked context. Because it is a sum, equal totals collide: score=5, vip=0
        /// hashes the same as score=0, vip=5.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += thirdpartyid.GetHashCode();
            _h_ += frienduid;
            _h_ += friendtype;
            _h_ += score;
            _h_ += nickname.GetHashCode();
            _h_ += friendpoint;
            _h_ += lastsendday;
            _h_ += receivetime;
            _h_ += givetime;
            _h_ += vip;
            return _h_;
        }

        /// <summary>
        /// thirdpartyid and nickname appear only as T plus their length. For example, a nickname
        /// "Bob" prints as T3.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append("T").Append(thirdpartyid.Length).Append(",");
            _s_.Append(frienduid).Append(",");
            _s_.Append(friendtype).Append(",");
            _s_.Append(score).Append(",");
            _s_.Append("T").Append(nickname.Length).Append(",");
            _s_.Append(friendpoint).Append(",");
            _s_.Append(lastsendday).Append(",");
            _s_.Append(receivetime).Append(",");
            _s_.Append(givetime).Append(",");
            _s_.Append(vip).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
