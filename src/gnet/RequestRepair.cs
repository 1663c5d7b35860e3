/*
 * Protocol message with two int fields, vid and aid, that travel in that order. The static
 * constructor registers a prototype under PROTOCOL_TYPE. marshal and unmarshal mirror each other
 * field for field. Clone rebuilds the message through the two-argument constructor. Equality,
 * hashing and ToString use both fields.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestRepair : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131174; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int vid;
        public int aid;

        // 构造函数

        public RequestRepair() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            vid = 0;
            aid = 0;
        }

        /// <summary>
        /// The parameter order matches both the field order and the wire order, and Clone relies on
        /// it.
        /// </summary>
        public RequestRepair(int _vid_, int _aid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.vid = _vid_;
            this.aid = _aid_;
        }

        static RequestRepair() {
            RequestRepair _proto = new RequestRepair();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestRepair(this.vid, this.aid);
        }

        /// <summary>
        /// Writes vid before aid. unmarshal reads them in the same order, so swapping either side
        /// alone would exchange the two values after a round trip.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(vid);
            _os_.marshal(aid);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            vid = _os_.unmarshal_int();
            aid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Compares vid first and then aid, returning false at the first mismatch. The object
            // must be exactly this type.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestRepair))) {
                RequestRepair _o_ = (RequestRepair)_o1_;
                if (!this.vid.Equals(_o_.vid)) {
                    return false;
                }
                if (!this.aid.Equals(_o_.aid)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // The hash is the plain sum of the two ints. For example, vid 3 and aid 5 give 8, the
            // same hash as vid 5 and aid 3, although Equals tells those two apart. In the default
            // unchecked context the sum wraps on overflow.
            _h_ += vid.GetHashCode();
            _h_ += aid.GetHashCode();
            return _h_;
        }

        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // For example, vid 3 and aid 5 print as "(3,5,)".
            _sb_.Append(vid).Append(",");
            _sb_.Append(aid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
