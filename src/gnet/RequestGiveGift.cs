/*
 * Message that carries one int, frienduid, to and from a GNET.Common.OctetsStream. The static
 * constructor registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE, and Clone
 * builds a new instance with the same frienduid. marshal writes the int and unmarshal reads it at
 * the same position. Equals, GetHashCode and ToString all depend on frienduid alone.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGiveGift : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 786441;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
        public int frienduid;
        public RequestGiveGift() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            frienduid = 0;
        }
        public RequestGiveGift(int _frienduid_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            frienduid = _frienduid_;
        }
        /// <summary>
        /// Runs once, on the first use of the type. That is when the instance is registered under
        /// PROTOCOL_TYPE.
        /// </summary>
        static RequestGiveGift()
        {
            RequestGiveGift bean = new RequestGiveGift();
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
            return new RequestGiveGift(frienduid);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // frienduid is the single int on the wire.
            _os_.marshal(frienduid);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Reads the int that marshal wrote. Added fields must keep the same order in both
            // methods.
            frienduid = _os_.unmarshal_int();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Exact type match only.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGiveGift)))
            {
                RequestGiveGift _o_ = (RequestGiveGift)_o1_;
                if (frienduid != _o_.frienduid) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The hash is frienduid itself. For example, 1001 hashes to 1001, which is consistent
            // with Equals.
            _h_ += frienduid;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // frienduid 1001 prints as "(1001,)".
            _sb_.Append(frienduid).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
