/*
 * Carries an id, the ints money1, gem1, money2 and gem2, and two time strings as a serializable
 * value object. marshal writes the five ints and then the two UTF-8 strings, and unmarshal must
 * read them back in that same sequence. Clone, Equals and GetHashCode each cover all seven fields.
 * Equals and GetHashCode both read the two strings without a null check, so the strings are
 * expected to stay non-null, as both constructors leave them.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class EggsInfos : ICloneable, Marshal
    {
        public int id;
        public int money1;
        public int gem1;
        public int money2;
        public int gem2;
        /// <summary>
        /// The times are kept as plain strings, and nothing in this class parses or checks their
        /// format. Both default to the empty string.
        /// </summary>
        public string time_start;
        public string time_end;

        public EggsInfos() {
            id = 0;
            money1 = 0;
            gem1 = 0;
            money2 = 0;
            gem2 = 0;
            time_start = String.Empty;
            time_end = String.Empty;
        }

        /// <summary>
        /// String.Copy throws ArgumentNullException, so time_start and time_end must not be null.
        /// The int arguments are stored as given, with no range check.
        /// </summary>
        public EggsInfos(int _id_, int _money1_, int _gem1_, int _money2_, int _gem2_, string _time_start_, string _time_end_) {
            id = _id_;
            money1 = _money1_;
            gem1 = _gem1_;
            money2 = _money2_;
            gem2 = _gem2_;
            time_start = String.Copy(_time_start_);
            time_end = String.Copy(_time_end_);
        }

        public object Clone() {
            return new EggsInfos(id, money1, gem1, money2, gem2, time_start, time_end);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(id);
            _os_.marshal(money1);
            _os_.marshal(gem1);
            _os_.marshal(money2);
            _os_.marshal(gem2);
            _os_.marshal(time_start, "UTF-8");
            _os_.marshal(time_end, "UTF-8");
            return _os_;
        }

        /// <summary>
        /// Five ints come first, then two strings, mirroring marshal. Any change of order or type
        /// here must match marshal exactly.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            id = _os_.unmarshal_int();
            money1 = _os_.unmarshal_int();
            gem1 = _os_.unmarshal_int();
            money2 = _os_.unmarshal_int();
            gem2 = _os_.unmarshal_int();
            time_start = _os_.unmarshal_String("UTF-8");
            time_end = _os_.unmarshal_String("UTF-8");
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Only an object whose runtime type is exactly EggsInfos can compare equal. The fields
            // are then checked in declaration order, and the first mismatch ends the check.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(EggsInfos))) {
                EggsInfos _o2_ = (EggsInfos)_o1_;
                if (id != _o2_.id) return false;
                if (money1 != _o2_.money1) return false;
                if (gem1 != _o2_.gem1) return false;
                if (money2 != _o2_.money2) return false;
                if (gem2 != _o2_.gem2) return false;
                if (!time_start.Equals(_o2_.time_start)) return false;
                if (!time_end.Equals(_o2_.time_end)) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is a plain wrapping sum, so moving a value between fields can keep the hash. For
        /// example, money1=1, money2=2 and money1=2, money2=1 both add 3.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += id;
            _h_ += money1;
            _h_ += gem1;
            _h_ += money2;
            _h_ += gem2;
            _h_ += time_start.GetHashCode();
            _h_ += time_end.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// The two time strings are shown only by length, as T followed by the count. Their content
        /// does not appear in the output.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(id).Append(",");
            _s_.Append(money1).Append(",");
            _s_.Append(gem1).Append(",");
            _s_.Append(money2).Append(",");
            _s_.Append(gem2).Append(",");
            _s_.Append("T").Append(time_start.Length).Append(",");
            _s_.Append("T").Append(time_end.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
