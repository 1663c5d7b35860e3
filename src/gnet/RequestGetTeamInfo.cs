/*
 * Message that carries one int, teamid, to and from a GNET.Common.OctetsStream. The static
 * constructor registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE, and Clone
 * builds a new instance with the same teamid. marshal writes the int and unmarshal reads it back
 * at the same position. Equals, GetHashCode and ToString compare or show teamid only.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGetTeamInfo : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131217;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
        public int teamid;
        public RequestGetTeamInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            teamid = 0;
        }
        public RequestGetTeamInfo(int _teamid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            teamid = _teamid_;
        }
        /// <summary>
        /// Runs once, on the first use of the type, before any instance exists; that is when
        /// registration happens.
        /// </summary>
        static RequestGetTeamInfo()
        {
            RequestGetTeamInfo bean = new RequestGetTeamInfo();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, bean);
        }

        #region Protocol members
        /// <summary>
        /// Process has an empty body, so calling it changes no state.
        /// </summary>
        public override void Process(GNET.IO.Manager manager, GNET.IO.Session session) { }
        public override int getType() { return PROTOCOL_TYPE; }
        public override System.Object Clone()
        {
            return new RequestGetTeamInfo(teamid);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // teamid is the only value on the wire, written as one int.
            _os_.marshal(teamid);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Reads the one int that marshal wrote. Both methods must keep the same field order if
            // fields are added.
            teamid = _os_.unmarshal_int();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Exact type match only.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetTeamInfo)))
            {
                RequestGetTeamInfo _o_ = (RequestGetTeamInfo)_o1_;
                if (teamid != _o_.teamid) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The hash equals teamid. For example, teamid 42 hashes to 42, which keeps it
            // consistent with Equals.
            _h_ += teamid;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // teamid 42 prints as "(42,)".
            _sb_.Append(teamid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
