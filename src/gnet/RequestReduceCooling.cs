/*
 * Defines a network protocol message whose only payload is one int, time, written to and read from
 * an OctetsStream. The static constructor registers a default instance under PROTOCOL_TYPE with
 * the base Protocol class. marshal and unmarshal must handle the field in the same way. Clone,
 * Equals, GetHashCode and ToString all work from that single field.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestReduceCooling : GNET.IO.Protocol {

        /// <summary>
        /// The new modifier hides a base member with the same name. getType returns this value, and
        /// the static constructor registers the prototype under it.
        /// </summary>
        public static readonly new int PROTOCOL_TYPE = 851977; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int time; //减少时间

        //构造函数
        public RequestReduceCooling() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            time = 0;
        }

        public RequestReduceCooling(int _time_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.time = _time_;
        }

        /// <summary>
        /// Runs once, when the runtime first initializes this class. The static field initializers
        /// above run before this body, so the prototype passed to Register is built with the real
        /// type, size and priority values.
        /// </summary>
        static RequestReduceCooling() {
            RequestReduceCooling _proto = new RequestReduceCooling();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestReduceCooling(this.time);
        }

        /// <summary>
        /// Returns the same stream it was given, so callers can chain further marshal calls.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(time);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            time = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // The check requires an exact type match, so an instance of a subclass never compares
            // equal to an instance of this class.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestReduceCooling))) {
                RequestReduceCooling _o_ = (RequestReduceCooling)_o1_;
                if (!this.time.Equals(_o_.time)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// int.GetHashCode returns the value itself, so the hash equals time; for example, time =
        /// 30 gives 30.
        /// </summary>
        public override int GetHashCode() {
            int _h_ = 0;
            _h_ += time.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// A trailing comma follows each value; for example, time = 30 prints as "(30,)".
        /// </summary>
        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(time).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
