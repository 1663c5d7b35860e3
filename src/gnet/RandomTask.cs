/*
 * Holds three short values, day, hour and count, as a small serializable value object. marshal and
 * unmarshal each move exactly three 16-bit values in that order. Clone, Equals and GetHashCode
 * cover all three.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class RandomTask : ICloneable, Marshal
    {
        /// <summary>
        /// All three fields are short, so the stream reads them with unmarshal_short. Changing the
        /// type requires changing both methods.
        /// </summary>
        public short day;
        public short hour;
        public short count;

        public RandomTask() {
            day = 0;
            hour = 0;
            count = 0;
        }

        public RandomTask(short _day_, short _hour_, short _count_) {
            day = _day_;
            hour = _hour_;
            count = _count_;
        }

        public object Clone() {
            return new RandomTask(day, hour, count);
        }

        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(day);
            _os_.marshal(hour);
            _os_.marshal(count);
            return _os_;
        }

        /// <summary>
        /// Reads day, hour and count in the order marshal wrote them.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            day = _os_.unmarshal_short();
            hour = _os_.unmarshal_short();
            count = _os_.unmarshal_short();
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(RandomTask))) {
                RandomTask _o2_ = (RandomTask)_o1_;
                if (day != _o2_.day) return false;
                if (hour != _o2_.hour) return false;
                if (count != _o2_.count) return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The shorts are promoted to int before adding, and the largest possible sum, 3 × 32767 =
        /// 98301, fits in an int. Order is lost: (3,5,2) and (5,3,2) both hash to 10.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += day;
            _h_ += hour;
            _h_ += count;
            return _h_;
        }

        /// <summary>
        /// Prints the three numbers separated by commas, with a comma after the last one, such as
        /// (3,5,2,).
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(day).Append(",");
            _s_.Append(hour).Append(",");
            _s_.Append(count).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
