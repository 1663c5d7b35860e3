/*
 * Protocol message with no payload fields, so only its registered type number sets it apart.
 * marshal and unmarshal return the stream without touching it. Any two instances of exactly this
 * class are equal, every instance hashes to 0, and each prints as "()".
 */
using GNET.Common;
using GNET.IO;
using System.Text;
using GNET;

namespace gnet {
    public class RequestResourceRank : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131274; //协议类型
        public static readonly int PROTOCOL_SIZE = 64; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public RequestResourceRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
        }

        /// <summary>
        /// Registers a default instance under PROTOCOL_TYPE when the class is first initialized.
        /// </summary>
        static RequestResourceRank() {
            RequestResourceRank _proto = new RequestResourceRank();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// There is no state to copy, so a fresh default instance serves as the clone.
        /// </summary>
        public override object Clone() {
            return new RequestResourceRank();
        }

        /// <summary>
        /// Nothing is written, because the message body is empty.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // With no fields to compare, a matching runtime type is enough for equality.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestResourceRank))) {
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            return _h_;
        }

        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
