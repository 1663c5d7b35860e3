/*
 * Carries a single int result. Its PROTOCOL_SIZE is 256, where the other replies here use 65535.
 * Process has an empty body, so a received message changes no client state. Marshal and unmarshal
 * move the one int.
 */
namespace gnet
{
    public class ReturnVersionInfo : GNET.IO.Protocol
	{
        public static readonly int PROTOCOL_TYPE = 65572;
        /// <summary>
        /// This value reaches the base class through the constructor, like the other two constants.
        /// </summary>
        public static readonly int PROTOCOL_SIZE = 256;
        public static readonly int PROTOCOL_PRIO = 1;

        static ReturnVersionInfo()
        {
            ReturnVersionInfo p = new ReturnVersionInfo();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, p);
        }

        public int result;
        public ReturnVersionInfo() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
        }

        public ReturnVersionInfo( int _result_ ) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
        }

		public override void Process(GNET.IO.Manager manager, GNET.IO.Session session)
        {

        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // The copy carries only the one field.
            return new ReturnVersionInfo(result);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // One int is written, and unmarshal reads one int back.
            _os_.marshal(result);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            if (_o1_ == this)
                return true;
            if (_o1_ == null)
                return false;
            if (System.Object.ReferenceEquals(_o1_.GetType(), typeof(ReturnVersionInfo)))
            {
                ReturnVersionInfo _o_ = (ReturnVersionInfo)_o1_;
                if (result != _o_.result) return false;
                return true;
            }
            return false; 
        }

        public override int GetHashCode() 
        {
            int _h_ = 0;
            // The hash is simply the result, so result 7 hashes to 7.
            _h_ += result;
            return _h_;
        }

        public override System.String ToString()
        {
            System.Text.StringBuilder _s_ = new System.Text.StringBuilder();
            _s_.Append("(");
            // A result of 7 prints as "(7,)", with the trailing comma that all these ToString
            // methods produce.
            _s_.Append(result).Append(",");
            _s_.Append(")");
            return _s_.ToString();
        }
    }
}
