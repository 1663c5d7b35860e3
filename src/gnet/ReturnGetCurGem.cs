/*
 * Carries the server's reply with a gem total and a cp_txid string, decoded from an OctetsStream.
 * When result is 50000, Process refreshes the gem count and follows up with two requests. The
 * static constructor registers a default instance under PROTOCOL_TYPE, and Process reads result
 * and curgem after unmarshal has filled them. Wire order is result, curgem, then cp_txid encoded
 * as UTF-8. For any other result, Process only clears the loading indicator.
 */
using System;
using GNET.Common;
using GNET.IO;

namespace gnet
{

    // 协议ID   >=   14 * 65536 = 917504
    // 消息大小 <=   65536
    public class ReturnGetCurGem : GNET.IO.Protocol
    {
        /// <summary>
        /// 917530 is 26 above the 917504 lower bound noted above.
        /// </summary>
        public static readonly int PROTOCOL_TYPE = 917530;
        public static readonly int PROTOCOL_SIZE = 65535;
        public static readonly int PROTOCOL_PRIO = 1;

        public int result;// TYPE_INT
        public int curgem;// TYPE_INT
        public System.String cp_txid;// TYPE_STRING
        public ReturnGetCurGem()
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = 0;
            curgem = 0;
            cp_txid = System.String.Empty;
        }
        public ReturnGetCurGem(int _result_, int _curgem_, System.String _cp_txid_)
            : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            result = _result_;
            curgem = _curgem_;
            // String.Copy makes a new string instance and throws on a null argument, so callers
            // must pass a string, with String.Empty for none.
            cp_txid = System.String.Copy(_cp_txid_);
        }
        static ReturnGetCurGem()
        {
            // ==============static{}===============
            // BEGIN STATIC
            ReturnGetCurGem psm_ReturnGetCurGem = new ReturnGetCurGem();
            GNET.IO.Protocol.Register(PROTOCOL_TYPE, psm_ReturnGetCurGem);
            // END STATIC
            // ==============static{}===============
        }

        public override void Process(Manager manager, Session session)
        {
            // ----------协议处理----------
            MainStart.Loading(false,0);
            if (result == 50000)
            {
                // The success path runs in this order: store curgem via FlushGem, clear
                // PlayTools.cp_txid, show the text for code 111, close the label on chongzhiPanel
                // if present, then send RequestGetVipLevel followed by RequestUserMatchRate.
                Singleton<GameUser>.Instance.FlushGem(curgem);
                PlayTools.cp_txid = "";
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(111));
                chongzhipanelEvent cz = GameStart.chongzhiPanel.GetComponent<chongzhipanelEvent>();
                // GetComponent returns null when chongzhiPanel has no chongzhipanelEvent, and the
                // label close is then skipped.
                if(cz != null)
                    cz.closeLabel();
                MainStart.manager.SendProtocol(new RequestGetVipLevel());
				MainStart.manager.SendProtocol(new RequestUserMatchRate());
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override System.Object Clone()
        {
            // ----------克隆复制----------
            return new ReturnGetCurGem(result, curgem, cp_txid);
        }

        public override OctetsStream marshal(OctetsStream _os_)
        {
            // ----------打包----------
            // ==============STANDARD_MARSHAL===============
            _os_.marshal(result);
            _os_.marshal(curgem);
            // This encoding name must match the one unmarshal reads with, or the text decodes to
            // different characters.
            _os_.marshal(cp_txid, "UTF-8");
            // ==============STANDARD_MARSHAL===============
            return _os_;
        }

        public override OctetsStream unmarshal(OctetsStream _os_)
        {
            // ----------解包----------
            // ==============STANDARD_UNMARSHAL===============
            result = _os_.unmarshal_int();
            curgem = _os_.unmarshal_int();
            cp_txid = _os_.unmarshal_String("UTF-8");
            // ==============STANDARD_UNMARSHAL===============
            return _os_;
        }

        public override bool Equals(System.Object _o1_)
        {
            // ----------_equals方法----------
            // ==============STANDARD_EQUALS===============
            if (_o1_ == this)
                return true;
            else if (_o1_ != null && object.ReferenceEquals(_o1_.GetType(), typeof(ReturnGetCurGem)))
            {
                ReturnGetCurGem _o_ = (ReturnGetCurGem)_o1_;
                if (result != _o_.result)
                    return false;
                if (curgem != _o_.curgem)
                    return false;
                // String.Equals compares contents ordinally, so two separate instances with the
                // same characters match.
                if (!cp_txid.Equals(_o_.cp_txid))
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
            _h_ += result;
            _h_ += curgem;
            _h_ += cp_txid.GetHashCode();
            return _h_;
        }

        public override System.String ToString()
        {
            // ----------toString___方法----------
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("(");
            sb.Append(result).Append(",");
            sb.Append(curgem).Append(",");
            // Writes T followed by the id's length rather than its text. An id of 12 characters
            // shows as T12.
            sb.Append("T").Append(cp_txid.Length).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}
