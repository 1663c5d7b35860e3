/*
 * Protocol message whose only payload is a short, flag, with PROTOCOL_SIZE set to 128. The static
 * constructor registers a prototype under PROTOCOL_TYPE. marshal writes flag and unmarshal reads
 * it back with unmarshal_short. Clone, equality, hashing and ToString are all derived from flag.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestRoleInfo : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131073; //协议类型
        public static readonly int PROTOCOL_SIZE = 128; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public short flag; //标记位

        public RequestRoleInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            flag = 0;
        }

        public RequestRoleInfo(short _flag_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.flag = _flag_;
        }

        /// <summary>
        /// Runs once, on first initialization, and hands a default instance to Protocol.Register.
        /// </summary>
        static RequestRoleInfo() {
            RequestRoleInfo _proto = new RequestRoleInfo();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestRoleInfo(this.flag);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            // The reader uses unmarshal_short for this field, so writer and reader must agree on
            // the short width. Changing flag's type means changing both lines.
            _os_.marshal(flag);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            flag = _os_.unmarshal_short();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Equal only to an object of exactly this type with the same flag.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestRoleInfo))) {
                RequestRoleInfo _o_ = (RequestRoleInfo)_o1_;
                if (!this.flag.Equals(_o_.flag)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // The short widens to int and is added as is. For example, flag = -1 gives a hash of
            // -1.
            _h_ += flag;
            return _h_;
        }

        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // For example, flag 3 prints as "(3,)".
            _sb_.Append(flag).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
