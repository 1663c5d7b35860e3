/*
 * Carries the server's luck-value reply. When result is 50000, Process stores luck on the shared
 * GameUser singleton; any other code is shown as an error. The static constructor registers a
 * default instance under PROTOCOL_TYPE. unmarshal reads result then luck, the same order marshal
 * writes them. Process never touches the loading indicator.
 */
using System;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 消息大小 <=   65536
    public class ReturnGetLuck : GNET.IO.Protocol
    {
        public static readonly int PROTOCOL_TYPE = 131189;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public int luck;// TYPE_INT
        public ReturnGetLuck()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            luck = 0;
        }
        /// <summary>
        /// Both fields are plain ints, so Clone, which goes through this constructor, yields a full
        /// copy.
        /// </summary>
        public ReturnGetLuck(int _result_, int _luck_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            luck = _luck_;
        }
        /// <summary>
        /// Runs once, before the type is first used, and registers a default instance under
        /// PROTOCOL_TYPE.
        /// </summary>
        static ReturnGetLuck()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetLuck psm_ReturnGetLuck = new ReturnGetLuck();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetLuck);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            if (result == 50000)
                Singleton<GameUser>.Instance.SetLuckly(luck);
            else
            {
                // Codes other than 50000 are looked up with ServerCodeDB.GetCodeInfo and shown by
                // MainStart.ShowError. luck is not used on this path.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetLuck(result, luck);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            _os_.marshal(luck);
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            // luck is read second because marshal writes it after result. Reading them in the
            // other order would put each value into the wrong field.
            luck = _os_.unmarshal_int();
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetLuck)))
            {
                // Reached only when the runtime type is exactly ReturnGetLuck, and then both ints
                // must match.
                ReturnGetLuck _o_ = (ReturnGetLuck)_o1_;
                if (result != _o_.result)
                    return false;
                if (luck != _o_.luck)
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
            // Adds result and luck, wrapping on overflow. For example, result 50000 and luck 7
            // hash to 50007, the same as result 50001 with luck 6.
            _h_ += result;
            _h_ += luck;
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            // The output has the shape (50000,7,).
            sb.Append(luck).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
