/*
 * Protocol message with two int fields, teamid and uid. They are marshalled in that order and read
 * back in the same order. The static constructor registers a prototype under PROTOCOL_TYPE. Clone,
 * Equals and GetHashCode all use both fields, so two messages count as equal exactly when they
 * have the same type and both values match.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestReplaceLead : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131233; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int teamid;
        public int uid;

        //构造函数
        public RequestReplaceLead() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            teamid = 0;
            uid = 0;
        }

        /// <summary>
        /// The parameters follow the wire order, teamid then uid. Clone passes the current values
        /// through this constructor.
        /// </summary>
        public RequestReplaceLead(int _teamid_, int _uid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.teamid = _teamid_;
            this.uid = _uid_;
        }

        /// <summary>
        /// Runs once, on first initialization of the class, and registers a default instance keyed
        /// by PROTOCOL_TYPE.
        /// </summary>
        static RequestReplaceLead() {
            RequestReplaceLead _proto = new RequestReplaceLead();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestReplaceLead(this.teamid, this.uid);
        }

        /// <summary>
        /// teamid has to be written first, because unmarshal reads teamid before uid.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(teamid);
            _os_.marshal(uid);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            teamid = _os_.unmarshal_int();
            uid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // An exact runtime type match is required. After that, teamid and uid must both be
            // equal.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestReplaceLead))) {
                RequestReplaceLead _o_ = (RequestReplaceLead)_o1_;
                if (!this.teamid.Equals(_o_.teamid)) {
                    return false;
                }
                if (!this.uid.Equals(_o_.uid)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            // The hash sums the two values. For example, teamid 10 and uid 7 give 17, and the sum
            // wraps silently on int overflow.
            int _h_ = 0;
            _h_ += teamid.GetHashCode();
            _h_ += uid.GetHashCode();
            return _h_;
        }

        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            // For example, teamid 10 and uid 7 print as "(10,7,)".
            _sb_.Append(teamid).Append(",");
            _sb_.Append(uid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
