/*
 * Message that carries four strings and a long, purchasetime, to and from a
 * GNET.Common.OctetsStream. marshal writes the strings as UTF-8 and then the long, and unmarshal
 * reads them back in that order. The argument constructor copies each string with string.Copy, and
 * Clone goes through that constructor, so a clone holds new string instances with the same text.
 * The static constructor registers a default instance with GNET.IO.Protocol under PROTOCOL_TYPE.
 * Equals and GetHashCode cover all five fields, while ToString shows only the string lengths.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGooglePlayVerify : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131184;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
        public string token;
        public string sku;
        public string packagename;
        public string orderid;
        public long purchasetime;
        /// <summary>
        /// Fields start as empty strings, not null. That lets Equals, GetHashCode and ToString call
        /// members on a default instance.
        /// </summary>
        public RequestGooglePlayVerify() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            token = string.Empty;
            sku = string.Empty;
            packagename = string.Empty;
            orderid = string.Empty;
            purchasetime = 0;
        }
        public RequestGooglePlayVerify(string _token_, string _sku_, string _packagename_, string _orderid_, long _purchasetime_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            // string.Copy throws ArgumentNullException for null, so this constructor, and Clone
            // through it, needs all four strings to be non-null.
            token = string.Copy(_token_);
            sku = string.Copy(_sku_);
            packagename = string.Copy(_packagename_);
            orderid = string.Copy(_orderid_);
            purchasetime = _purchasetime_;
        }
        /// <summary>
        /// Runs once, on the first use of the type, and registers a default instance built by the
        /// constructor above.
        /// </summary>
        static RequestGooglePlayVerify()
        {
            RequestGooglePlayVerify bean = new RequestGooglePlayVerify();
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
            return new RequestGooglePlayVerify(token, sku, packagename, orderid, purchasetime);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // Wire order is token, sku, packagename, orderid, then purchasetime. unmarshal must
            // read in exactly this order, or each later value lands in the wrong field.
            _os_.marshal(token, "UTF-8");
            _os_.marshal(sku, "UTF-8");
            _os_.marshal(packagename, "UTF-8");
            _os_.marshal(orderid, "UTF-8");
            _os_.marshal(purchasetime);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            // Each string is decoded as UTF-8, matching the encoding marshal used.
            token = _os_.unmarshal_String("UTF-8");
            sku = _os_.unmarshal_String("UTF-8");
            packagename = _os_.unmarshal_String("UTF-8");
            orderid = _os_.unmarshal_String("UTF-8");
            // purchasetime is read last, as a long, matching the final write in marshal.
            purchasetime = _os_.unmarshal_long();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Exact type match only. The fields are compared in order, and the strings with
            // ordinal Equals.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGooglePlayVerify)))
            {
                RequestGooglePlayVerify _o_ = (RequestGooglePlayVerify)_o1_;
                // Each comparison returns false at the first differing field.
                if (!token.Equals(_o_.token)) return false;
                if (!sku.Equals(_o_.sku)) return false;
                if (!packagename.Equals(_o_.packagename)) return false;
                if (!orderid.Equals(_o_.orderid)) return false;
                if (purchasetime != _o_.purchasetime) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The parts are added in C#'s default unchecked context, so the sum wraps on overflow
            // instead of throwing.
            _h_ += token.GetHashCode();
            _h_ += sku.GetHashCode();
            _h_ += packagename.GetHashCode();
            _h_ += orderid.GetHashCode();
            // The cast keeps only the low 32 bits. For example, purchasetime 4294967297 adds 1 to
            // the hash.
            _h_ += (int)purchasetime;
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            // Only "T" and the length are printed, so a token "abcd" shows as "T4" and its text
            // never appears.
            _sb_.Append("T").Append(token.Length).Append(",");
            _sb_.Append("T").Append(sku.Length).Append(",");
            _sb_.Append("T").Append(packagename.Length).Append(",");
            _sb_.Append("T").Append(orderid.Length).Append(",");
            // purchasetime is printed as its full number.
            _sb_.Append(purchasetime).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
