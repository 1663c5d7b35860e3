/*
 * Message that carries one int, commoditytype, to and from a GNET.Common.OctetsStream. The static
 * constructor registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE, and Clone
 * builds a new instance from the current field value. marshal writes the int and unmarshal reads
 * it back at the same position, so a written message reads back with an equal value. Equals,
 * GetHashCode and ToString all depend on that one field.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGetSpecialCommodity : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131253;
        public static readonly int PROTOCOL_SIZE = 64;
        public static readonly int PROTOCOL_PRIO = 1;
        public int commoditytype;
        public RequestGetSpecialCommodity() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            commoditytype = 0;
        }
        public RequestGetSpecialCommodity(int _commoditytype_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            commoditytype = _commoditytype_;
        }
        /// <summary>
        /// Runs once, when the type is first used, either by creating an instance or by reading a
        /// static member, so the registration does not exist before then.
        /// </summary>
        static RequestGetSpecialCommodity()
        {
            RequestGetSpecialCommodity bean = new RequestGetSpecialCommodity();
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
            return new RequestGetSpecialCommodity(commoditytype);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // The only field is written as one int; unmarshal must read it at the same position.
            _os_.marshal(commoditytype);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Reads one int, mirroring the single write in marshal. A new field must be added in
            // the same order to both methods.
            commoditytype = _os_.unmarshal_int();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Only the exact type matches, never a subclass.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGetSpecialCommodity)))
            {
                RequestGetSpecialCommodity _o_ = (RequestGetSpecialCommodity)_o1_;
                if (commoditytype != _o_.commoditytype) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The hash is the value itself. For example, commoditytype 7 hashes to 7, so equal
            // instances always hash equal.
            _h_ += commoditytype;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // commoditytype 7 prints as "(7,)".
            _sb_.Append(commoditytype).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
