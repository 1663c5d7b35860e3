/*
 * Carries a single result code from the server and passes the whole decoded message to the YongCan
 * component under huoDongPanel. Process checks neither result nor the loading indicator, so
 * interpreting result is left to responseEat. The static constructor registers a default instance
 * under PROTOCOL_TYPE, and marshal and unmarshal move only the one int.
 */
using System;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 协议ID   >=   14 * 65536 = 917504
    // 消息大小 <=   65536
    public class ReturnGetEnergy : GNET.IO.Protocol
    {
        /// <summary>
        /// 917512 is 8 above the 917504 lower bound noted above.
        /// </summary>
        public static readonly int PROTOCOL_TYPE = 917512;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public ReturnGetEnergy()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
        }
        public ReturnGetEnergy(int _result_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
        }
        /// <summary>
        /// Runs once, before the type is first used, and registers a default instance under
        /// PROTOCOL_TYPE.
        /// </summary>
        static ReturnGetEnergy()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetEnergy psm_ReturnGetEnergy = new ReturnGetEnergy();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetEnergy);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            YongCan yc = FuckUtils.FetchControl<YongCan>(GameStart.huoDongPanel.gameObject, "yongcan");
            yc.responseEat(this);
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetEnergy(result);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        /// <summary>
        /// Equal only to itself, or to another instance of exactly this runtime type with the same
        /// result.
        /// </summary>
        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetEnergy)))
            {
                ReturnGetEnergy _o_ = (ReturnGetEnergy)_o1_;
                if (result != _o_.result)
                    return false;
                return true;
            }
            // ==============STANDARD_EQUALS===============
            return false;
        }

        public override int GetHashCode()
        {
            // ----------_Code___方法----------
            int _h_ = 0;
            // The hash is result itself, so instances equal by Equals hash alike. For example,
            // result 50000 hashes to 50000.
            _h_ += result;
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The output has the shape (50000,) for result 50000.
            sb.Append("(");
            sb.Append(result).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
