/*
 * Message that carries uid, two strings (account and session) and a float version to and from a
 * GNET.Common.OctetsStream. marshal writes them as int, UTF-8 string, UTF-8 string and float, and
 * unmarshal reads them back in the same order. The argument constructor copies the strings with
 * string.Copy and Clone goes through it. The static constructor registers a default instance with
 * GNET.IO.Protocol under PROTOCOL_TYPE. Equals and GetHashCode cover all four fields; ToString
 * shows string lengths instead of text.
 */
using GNET.IO;
using System;
namespace gnet
{
    public class RequestGtokenLogin : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 917605;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;
        public int uid;
        public string account;
        /// <summary>
        /// This field has the same name as Process's session parameter. Inside Process, plain
        /// session means the parameter, and the field needs this.session.
        /// </summary>
        public string session;
        public float version;
        public RequestGtokenLogin() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            uid = 0;
            // Empty strings rather than null let Equals, GetHashCode and ToString run on a default
            // instance.
            account = string.Empty;
            session = string.Empty;
            version = 0f;
        }
        public RequestGtokenLogin(int _uid_, string _account_, string _session_, float _version_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            uid = _uid_;
            // string.Copy throws ArgumentNullException on null, so account and session must be
            // non-null here and in Clone.
            account = string.Copy(_account_);
            session = string.Copy(_session_);
            version = _version_;
        }
        static RequestGtokenLogin()
        {
            RequestGtokenLogin bean = new RequestGtokenLogin();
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
            return new RequestGtokenLogin(uid, account, session, version);
        }
        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // Wire order is uid, account, session, then version. unmarshal must read in this same
            // order.
            _os_.marshal(uid);
            _os_.marshal(account, "UTF-8");
            _os_.marshal(session, "UTF-8");
            _os_.marshal(version);
            return _os_;
        }
        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            uid = _os_.unmarshal_int();
            // Both strings are decoded as UTF-8, matching marshal.
            account = _os_.unmarshal_String("UTF-8");
            session = _os_.unmarshal_String("UTF-8");
            version = _os_.unmarshal_float();
            return _os_;
        }
        #endregion

        #region Object members
        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == (System.Object)this) return true;
            if (_o1_ == null) return false;
            // Only the exact type matches. Fields are then compared in declaration order, and the
            // first difference returns false.
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(RequestGtokenLogin)))
            {
                RequestGtokenLogin _o_ = (RequestGtokenLogin)_o1_;
                if (uid != _o_.uid) return false;
                if (!account.Equals(_o_.account)) return false;
                if (!session.Equals(_o_.session)) return false;
                // version is compared with the float != operator, not bit by bit.
                if (version != _o_.version) return false;
                return true;
            }
            return false;
        }
        public override System.Int32 GetHashCode()
        {
            var _h_ = 0;
            // The parts are summed in the default unchecked context, so overflow wraps around.
            _h_ += uid;
            _h_ += account.GetHashCode();
            _h_ += session.GetHashCode();
            // The float's bits are read as an int. For example, version 1.0f adds 1065353216.
            _h_ += BitConverter.ToInt32(BitConverter.GetBytes(version), 0);
            return _h_;
        }
        public override System.String ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(uid).Append(",");
            // account is shown only as "T" plus its length; for example, "abc" becomes "T3".
            _sb_.Append("T").Append(account.Length).Append(",");
            _sb_.Append("T").Append(session.Length).Append(",");
            // StringBuilder formats the float using the current culture, so 1.5 may print as "1,5"
            // under some cultures.
            _sb_.Append(version).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }
        #endregion
    }
}
