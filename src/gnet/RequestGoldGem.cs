/*
 * Message that carries one int, gem, to and from a GNET.Common.OctetsStream. The static
 * constructor registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE, and Clone
 * builds a new instance with the same gem. marshal writes the int and unmarshal reads it back at
 * the same position. Equals, GetHashCode and ToString use gem only.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGoldGem : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131128;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
        public int gem;
        public RequestGoldGem() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            gem = 0;
        }
        public RequestGoldGem(int _gem_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            gem = _gem_;
        }
        /// <summary>
        /// Runs once, on the first use of the type, and that is when registration happens.
        /// </summary>
        static RequestGoldGem()
        {
            RequestGoldGem bean = new RequestGoldGem();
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
            return new RequestGoldGem(gem);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // gem is the only value written, as one int.
            _os_.marshal(gem);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Reads the single int that marshal wrote. Field order must stay identical in both
            // methods.
            gem = _os_.unmarshal_int();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Exact type match only.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGoldGem)))
            {
                RequestGoldGem _o_ = (RequestGoldGem)_o1_;
                if (gem != _o_.gem) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The hash is gem itself. For example, gem 30 hashes to 30, so equal instances hash
            // equal.
            _h_ += gem;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // gem 30 prints as "(30,)".
            _sb_.Append(gem).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
