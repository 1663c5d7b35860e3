/*
 * Protocol message whose whole payload is one int, teamid. The static constructor registers a
 * prototype under PROTOCOL_TYPE. marshal writes teamid and unmarshal replaces it with the next int
 * from the stream. Clone, equality, hashing and text output derive from teamid alone.
 */
using GNET.Common;
using GNET.IO;
using System;
using System.Text;
using GNET;

namespace gnet {
    public class RequestResourceMemberRank : GNET.IO.Protocol {

        public static readonly new int PROTOCOL_TYPE = 131239; //协议类型
        public static readonly int PROTOCOL_SIZE = 65535; //协议的最大尺寸
        public static readonly int PROTOCOL_PRIO = 1; //协议的优先级

        /// <summary>
        /// This is the only field carried on the wire.
        /// </summary>
        public int teamid;

        //构造函数
        public RequestResourceMemberRank() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            teamid = 0;
        }

        public RequestResourceMemberRank(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO) {
            this.teamid = _teamid_;
        }

        /// <summary>
        /// Runs when the class is first initialized. The static readonly fields are already set by
        /// then, so the registered prototype has the real type number.
        /// </summary>
        static RequestResourceMemberRank() {
            RequestResourceMemberRank _proto = new RequestResourceMemberRank();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, _proto); //登记外部协议
        }

        public override void Process(Manager manager, Session session) {
        }

        public override int getType() {
            return PROTOCOL_TYPE;
        }

        public override object Clone() {
            return new RequestResourceMemberRank(this.teamid);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_) {
            _os_.marshal(teamid);
            return _os_;
        }

        /// <summary>
        /// Overwrites teamid with the next int and returns the same stream so further reads can be
        /// chained.
        /// </summary>
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_) {
            teamid = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_) {
            if (_o1_ == this) {
                return true;
            }
            // Instances are equal only when the runtime type is exactly this class and teamid
            // matches.
            if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(RequestResourceMemberRank))) {
                RequestResourceMemberRank _o_ = (RequestResourceMemberRank)_o1_;
                if (!this.teamid.Equals(_o_.teamid)) {
                    return false;
                }
                return true;
            }
            return false;
        }

        public override int GetHashCode() {
            int _h_ = 0;
            // int.GetHashCode returns the value itself, so teamid 12 hashes to 12.
            _h_ += teamid.GetHashCode();
            return _h_;
        }

        /// <summary>
        /// For example, teamid 12 prints as "(12,)".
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
