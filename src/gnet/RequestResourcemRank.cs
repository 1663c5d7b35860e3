/*
 * Protocol message with a single int field, teamid, which is the whole wire payload. It has the
 * same layout as RequestResourceMemberRank but is registered under a different PROTOCOL_TYPE.
 * marshal writes teamid and unmarshal overwrites it. Clone, Equals, GetHashCode and ToString
 * depend on teamid only.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestResourcemRank : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131237; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        public int teamid;

        //构造函数

        public RequestResourcemRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            teamid = 0;
        }

        public RequestResourcemRank(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.teamid = _teamid_;
        }

        /// <summary>
        /// Runs on first initialization of the class and registers a prototype keyed by this
        /// class's PROTOCOL_TYPE.
        /// </summary>
        static RequestResourcemRank() {
            RequestResourcemRank _proto = new RequestResourcemRank();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestResourcemRank(this.teamid);
        }

        /// <summary>
        /// Writes one int, which unmarshal reads back with unmarshal_int.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(teamid);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            teamid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Requires exactly this runtime type, so a message of another type carrying the same
            // teamid is not equal.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestResourcemRank))) {
                RequestResourcemRank _o_ = (RequestResourcemRank)_o1_;
                if (!this.teamid.Equals(_o_.teamid)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // The hash equals teamid itself; for example, teamid 5 gives 5.
            _h_ += teamid.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// For example, teamid 5 prints as "(5,)".
        /// </summary>
        public override string ToString() {
            StringBuilder _sb_ = new StringBuilder();
            _sb_.Append("(");
            _sb_.Append(teamid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
    }
}
