/*
 * Protocol message carrying one int, racer, with PROTOCOL_SIZE set to 64. The static constructor
 * registers a prototype keyed by PROTOCOL_TYPE. marshal writes racer and unmarshal reads it back
 * as an int. The copy, equality, hash and text form all depend on racer alone.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestSetRacer : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131267; //协议类型
        public static readonly int PROTOCOL_SIZE = 64; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int racer; //赛车Tid

        public RequestSetRacer() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            racer = 0;
        }

        public RequestSetRacer(int _racer_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.racer = _racer_;
        }

        /// <summary>
        /// Runs when the class is first initialized. The static fields above are set first, so the
        /// prototype carries the correct type, size and priority.
        /// </summary>
        static RequestSetRacer() {
            RequestSetRacer _proto = new RequestSetRacer();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestSetRacer(this.racer);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(racer);
            return _os_;
        }

        /// <summary>
        /// Replaces racer with the next int from the stream and returns that stream.
        /// </summary>
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            racer = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Only an exact type match with an equal racer value counts as equal.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestSetRacer))) {
                RequestSetRacer _o_ = (RequestSetRacer)_o1_;
                if (!this.racer.Equals(_o_.racer)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // int.GetHashCode returns the value, so racer 1001 hashes to 1001.
            _h_ += racer.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// For example, racer 1001 prints as "(1001,)".
        /// </summary>
        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(racer).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
