/*
 * Protocol message that carries a single int, num, with PROTOCOL_SIZE set to 32. The static
 * constructor registers a prototype under PROTOCOL_TYPE. marshal writes num and unmarshal reads it
 * back with unmarshal_int. Cloning, equality, hashing and the text form all depend only on num.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestRefreshUser : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131247; //协议类型
        public static readonly int PROTOCOL_SIZE = 32; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int num; //玩家个数

        //构造函数
        public RequestRefreshUser() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            num = 0;
        }

        public RequestRefreshUser(int _num_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.num = _num_;
        }

        /// <summary>
        /// Runs when the class is first initialized. It hands a default instance to
        /// Protocol.Register, keyed by PROTOCOL_TYPE.
        /// </summary>
        static RequestRefreshUser() {
            RequestRefreshUser _proto = new RequestRefreshUser();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestRefreshUser(this.num);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(num);
            return _os_;
        }

        /// <summary>
        /// Overwrites num with the next int read from the stream and returns that stream for
        /// chaining.
        /// </summary>
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            num = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Only an object whose runtime type is exactly RequestRefreshUser can be equal. It is
            // then equal when num matches.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestRefreshUser))) {
                RequestRefreshUser _o_ = (RequestRefreshUser)_o1_;
                if (!this.num.Equals(_o_.num)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // The hash equals num because int.GetHashCode returns the value itself; for example,
            // num = 4 gives 4. Equals also compares only num.
            _h_ += num.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// For example, num = 4 prints as "(4,)", with a trailing comma before the closing
        /// parenthesis.
        /// </summary>
        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(num).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
