/*
 * Carries the user's team points. On result 50000 it stores them in GameUser and calls FlushTp(0);
 * any other result shows the code's text from ServerCodeDB. The loading call runs first on both
 * paths. result then tp is the wire order for marshal and unmarshal.
 */
using System;
using UnityEngine;
using GNET.IO;

namespace gnet
{
    public class ReturnGetUserTP : GNET.IO.Protocol
    {
        public readonly static int PROTOCOL_TYPE = 131258;
        public readonly static int PROTOCOL_SIZE = 65535;

        public readonly static int PROTOCOL_PRIO = 1;

        public int result;
        public int tp;

        public ReturnGetUserTP() : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = (int)0;
            this.tp = (int)0;
        }

        public ReturnGetUserTP(int _result_, int _tp_) : base(PROTOCOL_TYPE, PROTOCOL_SIZE, PROTOCOL_PRIO)
        {
            this.result = _result_;
            this.tp = _tp_;
        }

        static ReturnGetUserTP()
        {
            ReturnGetUserTP instance = new ReturnGetUserTP();
            Register(PROTOCOL_TYPE, instance);
        }

        public override void Process(Manager manager, Session session)
        {
            MainStart.Loading(false);
			if(result == 50000)
            {                
                // tp is assigned before FlushTp runs, so the flush sees the new value.
                GameUser.Instance.tp = tp;
                GameUser.Instance.FlushTp(0);
            }
            else
            {
                // On failure GameUser.Instance.tp keeps its previous value.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(result));
            }
        }

        public override int getType()
        {
            return PROTOCOL_TYPE;
        }

        public override object Clone()
        {
            return new ReturnGetUserTP(result, tp);
        }

        public override GNET.Common.OctetsStream marshal(GNET.Common.OctetsStream _os_)
        {
            // This order must match unmarshal, or result and tp would swap.
            _os_.marshal(result);
            _os_.marshal(tp);
            return _os_;
        }

        public override GNET.Common.OctetsStream unmarshal(GNET.Common.OctetsStream _os_)
        {
            result = _os_.unmarshal_int();
            tp = _os_.unmarshal_int();
            return _os_;
        }

        public override bool Equals(object _o1_)
        {
            if (_o1_ == this) return true;
            if (_o1_ == null) return false;
            // Requires an exact type match, so an instance of a subclass never compares equal.
            if (_o1_.GetType().Equals(typeof(ReturnGetUserTP)))
            {
                ReturnGetUserTP _o_ = (ReturnGetUserTP)_o1_;
                if (result != _o_.result) return false;
                if (tp != _o_.tp) return false;
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // A plain sum: result 50000 with tp 12 hashes to 50012.
            int _h_ = 0;
            _h_ += (int)result;
            _h_ += (int)tp;
            return _h_;
        }

        public override String ToString()
        {
            // result 50000 and tp 12 print as "(50000,12,)".
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append("(");
            _sb_.Append(result).Append(",");
            _sb_.Append(tp).Append(",");
            _sb_.Append(")");
            return _sb_.ToString();
        }

    }
}
