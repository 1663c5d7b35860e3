/*
 * Protocol message with no payload, identified only by its registered type number. marshal and
 * unmarshal leave the stream untouched. Any two instances of exactly this class are equal, all of
 * them hash to 0, and each prints as "()".
 */
using GNET.Common;
using GNET.IO;
using System.Text;
using GNET;

namespace gnet {
    public class RequestSignIn : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131152; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public RequestSignIn() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
        }

        /// <summary>
        /// Registers a default instance under PROTOCOL_TYPE when the class is first initialized.
        /// </summary>
        static RequestSignIn() {
            RequestSignIn _proto = new RequestSignIn();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        /// <summary>
        /// With no fields there is nothing to copy, so a new default instance is returned.
        /// </summary>
        public override object Clone() {
            return new RequestSignIn();
        }

        /// <summary>
        /// The body is empty, so nothing is written.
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
            // A matching runtime type is enough for equality because there are no fields.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestSignIn))) {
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
