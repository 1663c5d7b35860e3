/*
 * Holds a title, a description, two floats and an int as a value object that can be written to an
 * OctetsStream, read back, cloned, compared and hashed. marshal and unmarshal visit the same five
 * fields in the same order, and that order is the byte layout. A field added to one method must be
 * added at the same position in the other.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class DailyInfo : ICloneable, Marshal
    {
        public string title;
        public string desc;
        public float value;
        public float limit;
        public int active;

        public DailyInfo() {
            title = String.Empty;
            desc = String.Empty;
            value = 0.0f;
            limit = 0.0f;
            active = 0;
        }

        /// <summary>
        /// String.Copy throws ArgumentNullException on null, so both strings must be non-null here.
        /// The parameterless constructor uses empty strings instead.
        /// </summary>
        public DailyInfo(string _title_, string _desc_, float _value_, float _limit_, int _active_) {
            title = String.Copy(_title_);
            desc = String.Copy(_desc_);
            value = _value_;
            limit = _limit_;
            active = _active_;
        }

        public object Clone() {
            return new DailyInfo(title, desc, value, limit, active);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(title, "UTF-8");
            _os_.marshal(desc, "UTF-8");
            _os_.marshal(value);
            _os_.marshal(limit);
            _os_.marshal(active);
            return _os_;
        }

        /// <summary>
        /// Reads in exactly the order marshal wrote: two UTF-8 strings, two floats, then an int.
        /// Swapping any two reads shifts every later field.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            title = _os_.unmarshal_String("UTF-8");
            desc = _os_.unmarshal_String("UTF-8");
            value = _os_.unmarshal_float();
            limit = _os_.unmarshal_float();
            active = _os_.unmarshal_int();
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires the exact runtime type, so a subclass instance never equals a DailyInfo
            // even when all fields match.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(DailyInfo))) {
                DailyInfo _o2_ = (DailyInfo)_o1_;
                if (!title.Equals(_o2_.title)) return false;
                if (!desc.Equals(_o2_.desc)) return false;
                if (value != _o2_.value) return false;
                if (limit != _o2_.limit) return false;
                if (active != _o2_.active) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += title.GetHashCode();
            _h_ += desc.GetHashCode();
            // Reinterprets the float's four IEEE 754 bytes as an int rather than rounding it. For
            // example, 1.0f adds 1065353216. The sum wraps on overflow in the default unchecked
            // context.
            _h_ += BitConverter.ToInt32(BitConverter.GetBytes(value), 0);
            _h_ += BitConverter.ToInt32(BitConverter.GetBytes(limit), 0);
            _h_ += active;
            return _h_;
        }

        /// <summary>
        /// Strings appear only as T plus their length, so a title of "abc" prints as T3. Every
        /// field, including the last, is followed by a comma before the closing parenthesis.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append("T").Append(title.Length).Append(",");
            _s_.Append("T").Append(desc.Length).Append(",");
            _s_.Append(value).Append(",");
            _s_.Append(limit).Append(",");
            _s_.Append(active).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
