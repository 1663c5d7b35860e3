/*
 * Message with no fields. marshal and unmarshal do not touch the stream. The static constructor
 * registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE. Clone makes a new
 * instance, and Process has an empty body.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGetUserTP : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131257;
        public static readonly int PROTOCOL_SIZE = 64;
        public static readonly int PROTOCOL_PRIO = 1;

        public RequestGetUserTP() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
        }

        /// <summary>
        /// Runs once, when the type is first used; only then is the instance registered.
        /// </summary>
        static RequestGetUserTP()
        {
            RequestGetUserTP bean = new RequestGetUserTP();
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
            return new RequestGetUserTP();
        }
        /// <summary>
        /// Nothing is written; returning the same stream lets calls on it chain.
        /// </summary>
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            // The same reference short-circuits to true.
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // All instances of exactly this type compare equal, consistent with the hash of 0.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetUserTP)))
            {
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // The result is always "()" with no fields.
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
