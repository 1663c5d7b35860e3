/*
 * Holds two int ids, a sender name, a long time, two int fields (mailtype and flag) and two text
 * strings as a serializable value object. marshal and unmarshal walk these eight fields in one
 * shared order, which defines the stream layout. Clone copies through the full constructor.
 * Equals, GetHashCode and ToString cover every field and dereference all three strings, so those
 * must stay non-null.
 */
using GNET.Common;
using System;
using System.Text;

namespace gnet
{
    public class MH : ICloneable, Marshal
    {
        public int id;
        public int receiver;
        public string sendername;
        /// <summary>
        /// The only 64-bit field, so the stream uses unmarshal_long here and unmarshal_int for the
        /// other numbers.
        /// </summary>
        public long time;
        public int mailtype;
        public int flag;
        public string title;
        public string content;

        public MH() {
            id = 0;
            receiver = 0;
            sendername = String.Empty;
            time = 0L;
            mailtype = 0;
            flag = 0;
            title = String.Empty;
            content = String.Empty;
        }

        /// <summary>
        /// sendername, title and content are each copied with String.Copy, which throws
        /// ArgumentNullException on null.
        /// </summary>
        public MH(int _id_, int _receiver_, string _sendername_, long _time_, int _mailtype_, int _flag_, string _title_, string _content_) {
            id = _id_;
            receiver = _receiver_;
            sendername = String.Copy(_sendername_);
            time = _time_;
            mailtype = _mailtype_;
            flag = _flag_;
            title = String.Copy(_title_);
            content = String.Copy(_content_);
        }

        public object Clone() {
            return new MH(id, receiver, sendername, time, mailtype, flag, title, content);
        }

        /// <summary>
        /// Writes two ints, sendername, the long time, two ints, then title and content. unmarshal
        /// depends on exactly this sequence.
        /// </summary>
        public GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(id);
            _os_.marshal(receiver);
            _os_.marshal(sendername, "UTF-8");
            _os_.marshal(time);
            _os_.marshal(mailtype);
            _os_.marshal(flag);
            _os_.marshal(title, "UTF-8");
            _os_.marshal(content, "UTF-8");
            return _os_;
        }

        /// <summary>
        /// Reads the same eight fields in the order marshal wrote them. time must be read as a
        /// long, or every later field is misaligned.
        /// </summary>
        public GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            id = _os_.unmarshal_int();
            receiver = _os_.unmarshal_int();
            sendername = _os_.unmarshal_String("UTF-8");
            time = _os_.unmarshal_long();
            mailtype = _os_.unmarshal_int();
            flag = _os_.unmarshal_int();
            title = _os_.unmarshal_String("UTF-8");
            content = _os_.unmarshal_String("UTF-8");
            return _os_;
        }


        public override bool Equals(object _o1_) {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // An exact type match is required before any field is compared. Strings are compared
            // ordinally and the long time is compared exactly.
            if (Object.ReferenceEquals(_o1_.GetType(), typeof(MH))) {
                MH _o2_ = (MH)_o1_;
                if (id != _o2_.id) return false;
                if (receiver != _o2_.receiver) return false;
                if (!sendername.Equals(_o2_.sendername)) return false;
                if (time != _o2_.time) return false;
                if (mailtype != _o2_.mailtype) return false;
                if (flag != _o2_.flag) return false;
                if (!title.Equals(_o2_.title)) return false;
                if (!content.Equals(_o2_.content)) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += id;
            _h_ += receiver;
            _h_ += sendername.GetHashCode();
            // The cast keeps only the low 32 bits of time in the default unchecked context. For
            // example, 4294967297 (2^32 + 1) contributes 1.
            _h_ += (int)time;
            _h_ += mailtype;
            _h_ += flag;
            _h_ += title.GetHashCode();
            _h_ += content.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// The three strings appear only as T and their length. time is printed in full as a long.
        /// </summary>
        public override String ToString() {
            StringBuilder _s_ = new StringBuilder();
            _s_.Append("(");
            _s_.Append(id).Append(",");
            _s_.Append(receiver).Append(",");
            _s_.Append("T").Append(sendername.Length).Append(",");
            _s_.Append(time).Append(",");
            _s_.Append(mailtype).Append(",");
            _s_.Append(flag).Append(",");
            _s_.Append("T").Append(title.Length).Append(",");
            _s_.Append("T").Append(content.Length).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
